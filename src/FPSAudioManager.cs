using UnityEngine;

/// <summary>
/// The generic and reload sounds share _weaponNearSource. Play replaces whatever clip is on it, and
/// StopReload stops a generic sound too.
/// </summary>
public class FPSAudioManager : MonoBehaviour 
{
	[Header("Audio Source References")]
	[SerializeField]
	private AudioSource _footStepsAudioSource;
	[SerializeField]
	private AudioSource _breathAudioSource;
	[SerializeField]
	private AudioSource _weaponNearSource;
	[SerializeField]
	private AudioSource _weaponFarSource;
	[SerializeField]
	private AudioSource _bulletHitSource;

	/// <summary>
	/// Play a footstep sound 
	/// Leave it as is, since playing it on the Audio Source will cause you to have sudden volume changes.
	/// </summary>
	/// <param name="_localClip">_local clip.</param>
	public void playFootStepSound(AudioClip _localClip, float _volume)
	{
		// Each step keeps its own volume scale; the source volume is left as it is.
		_footStepsAudioSource.PlayOneShot (_localClip, _volume);
	}

	/// <summary>
	/// Plays a sound that is (PlayOnSwap, Pickup, WeaponSwap etc)
	/// </summary>
	/// <param name="_localClip">_local clip.</param>
	public void playGenericSound(AudioClip _localClip, float _volume)
	{
		_weaponNearSource.clip = _localClip;
		_weaponNearSource.volume = _volume;
		_weaponNearSource.Play ();
	}

	/// <summary>
	/// Plays a reload sound.
	/// </summary>
	/// <param name="_localClip">_local clip.</param>
	public void PlayReloadSound(AudioClip _localClip, float _volume)
	{
		_weaponNearSource.clip = _localClip;
		_weaponNearSource.volume = _volume;
		_weaponNearSource.Play ();
	}

	public void StopReload()
	{
		_weaponNearSource.Stop ();
	}

	/// <summary>
	/// Plays the shotting sound distant
	/// </summary>
	/// <param name="_localAudioClip">_local audio clip.</param>
	/// <param name="_localVolume">_local volume.</param>
	public void PlayShot(AudioClip _localAudioClip, float _localVolume)
	{
		// PlayOneShot lets rapid shots overlap instead of cutting each other off.
		_weaponFarSource.PlayOneShot (_localAudioClip, _localVolume);
	}

	/// <summary>
	/// Plays the bullet hit sound.
	/// </summary>
	/// <param name="_localAudioClip">_local audio clip.</param>
	/// <param name="_localVolume">_local volume.</param>
	public void PlayBulletHitSound(AudioClip _localAudioClip, float _localVolume)
	{
		_bulletHitSource.PlayOneShot (_localAudioClip, _localVolume);
	}
}
