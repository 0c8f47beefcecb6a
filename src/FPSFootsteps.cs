/*
 * Plays footstep sounds at a rate set by the movement state, taking clip and volume from a
 * per-surface table. Callers invoke footStepsProcessing, and each call starts a coroutine that
 * plays one step and then blocks further steps for the state's step length through _canPlayTrack.
 * The surface comes from a downward raycast whose collider tag is looked up in a fixed name list,
 * and any miss falls back to index 0. _footstepTypes must be ordered to match that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FPSFootsteps : MonoBehaviour
{
	[SerializeField]
	[Header("General References")]
	private FPS_Control _localFPSControl;
	[SerializeField]
	private FPSAudioManager _localAudioManager;
	/// <summary>
	/// Tag names whose list positions index _footstepTypes, so five entries are needed.
	/// </summary>
	private List <string> _surfaces = new List<string>();

	[SerializeField]
	[Header("General Footsteps Types")]
	private Footstep[] _footstepTypes;

	[SerializeField]
	[Header("General Footsteps Settings")]
	private LayerMask _footstepLayering;
	[Range(0f, 5f)]
	[SerializeField]
	private float _walkingStepLength;
	[SerializeField]
	[Range(0f, 5f)]
	private float _runningStepLength;
	[SerializeField]
	[Range(0f, 5f)]
	private float _crouchingStepLenght;

	[SerializeField]
	private bool _getSurfaceType;
	/// <summary>
	/// Gate shared by all step coroutines; false while a step's wait is running.
	/// </summary>
	private bool _canPlayTrack;

	public FPSFootsteps()
	{
		_surfaces.Add ("Generic");
		_surfaces.Add ("Concrete");
		_surfaces.Add ("Metal");
		_surfaces.Add ("Gravel");
		_surfaces.Add ("Wood");
		_canPlayTrack = true;
	}

	/// <summary>
	/// Footsteps processing.
	/// </summary>
	public void footStepsProcessing()
	{
		if (_localFPSControl._moveState == MoveStates.Walking)
		{
			StartCoroutine(playFootStepsSound(_walkingStepLength, MoveStates.Walking));
		}
		else if (_localFPSControl._moveState == MoveStates.Running)
		{
			StartCoroutine(playFootStepsSound(_runningStepLength, MoveStates.Running));
		} 
		else if (_localFPSControl._moveState == MoveStates.Crouched)
		{
			StartCoroutine(playFootStepsSound(_crouchingStepLenght, MoveStates.Crouched));
		}
	}

	/// <summary>
	/// Plays the footsteps sound.
	/// </summary>
	/// <returns>The footsteps sound.</returns>
	/// <param name="_stepLength">_step length.</param>
	/// <param name="_localState">_local state.</param>
	private IEnumerator playFootStepsSound(float _stepLength, MoveStates _localState)
	{
		// While gated, the coroutine ends at once, so repeated calls during a step play nothing.
		if (_canPlayTrack)
		{
			int _localSurfaceIndex = 0;

			if (_getSurfaceType)
			{
				_localSurfaceIndex = getSurfaceTypeIndex();
				// IndexOf returns -1 for an unlisted tag and a missed raycast also gives -1; both
				// map to index 0, "Generic".
				if (_localSurfaceIndex < 0)
				{
					_localSurfaceIndex = 0;
				}
			}

			float _localVolume = volumeLevelToUse(_localSurfaceIndex, _localState);
			AudioClip _localAudioClip =  audioClipToPlay(_localSurfaceIndex);
			_localAudioManager.playFootStepSound(_localAudioClip, _localVolume);

			_canPlayTrack = false;
			yield return new WaitForSeconds(_stepLength);
			_canPlayTrack = true;
		}
	}

	/// <summary>
	/// Get the surface index based on the ground objects tag.
	/// </summary>
	/// <returns>The surface type index.</returns>
	private int getSurfaceTypeIndex()
	{
		RaycastHit _hit;

		// The ray is cast 10 units straight down from this object and only hits layers in
		// _footstepLayering.
		if (Physics.Raycast (transform.position, -Vector3.up, out _hit, 10, _footstepLayering))
		{
			return _surfaces.IndexOf (_hit.collider.tag);
		}

		return -1;
	}

	/// <summary>
	/// Gets the volume based on surface index.
	/// </summary>
	/// <returns>The volume.</returns>
	private float volumeLevelToUse(int _surfaceIndex, MoveStates _localMovementStates)
	{
		Footstep _localStep = _footstepTypes [_surfaceIndex];
		float _localVolume = 0;

		// Any other state yields volume 0.
		if (_localMovementStates == MoveStates.Walking)
		{
			_localVolume = _localStep._walkingVolume;
		}
		else if (_localMovementStates == MoveStates.Running)
		{
			_localVolume = _localStep._runningVolume;
		}
		else if (_localMovementStates == MoveStates.Crouched)
		{
			_localVolume = _localStep._crouchingVolume;
		}

		return _localVolume;
	}

	/// <summary>
	/// Returns the audio clip to play.
	/// </summary>
	/// <returns>The clip to play.</returns>
	private AudioClip audioClipToPlay(int _surfaceIndex)
	{
		Footstep _localStep = _footstepTypes [_surfaceIndex];
		// The integer Random.Range excludes its upper bound, so any clip can be picked; the array
		// needs at least one clip.
		return _localStep._localAudioClipsArray [Random.Range (0, _localStep._localAudioClipsArray.Length)];
	}
}
