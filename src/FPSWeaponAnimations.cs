/*
 * Wraps one legacy Animation so the weapon's clips are started, cross-faded and timed by clip
 * name, and every call skips an unassigned clip. MoveAnimations can be called repeatedly: it backs
 * off while _isReloading is set or a one-off clip plays. Otherwise it cross-fades to the clip for
 * FPS_Control's move state without restarting one already playing. Aim and empty variants fall
 * back to the plain shot or reload clip, and the time getters make the same choice, so a wait
 * matches what plays. _isReloading is set from outside, and StopReload clears it.
 */
using UnityEngine;

/// <summary>
/// Plays the weapon's clips on its Animation. Each Get...Time returns that clip's length, which
/// FPSWeapon waits out; a missing clip plays nothing and takes no time.
/// </summary>
public class FPSWeaponAnimations : MonoBehaviour
{
    /// <summary>
    /// MoveAnimations reads only _moveState from this reference, so it must be assigned before
    /// MoveAnimations runs.
    /// </summary>
    [Header("General References")]
    [SerializeField]
    private FPS_Control _localFPSControl;
    /// <summary>
    /// Clips are played by name, so each one must be on this Animation under its clip's name.
    /// </summary>
    [SerializeField]
    private Animation _weaponAnimation;

    [Header("Weapon Clips")]
    [SerializeField]
    private AnimationClip _idleAnimation;
    [SerializeField]
    private AnimationClip _walkAnimation;
    [SerializeField]
    private AnimationClip _runAnimation;
    [SerializeField]
    private AnimationClip _shootAnimation;
    [SerializeField]
    private AnimationClip _aimShootAnimation;
    [SerializeField]
    private AnimationClip _drawAnimation;
    [SerializeField]
    private AnimationClip _hideAnimation;
    [SerializeField]
    private AnimationClip _reloadAnimation;
    [SerializeField]
    private AnimationClip _emptyReloadAnimation;
    [SerializeField]
    private AnimationClip _startReloadAnimation;
    [SerializeField]
    private AnimationClip _insertReloadAnimation;
    [SerializeField]
    private AnimationClip _stopReloadAnimation;
    [SerializeField]
    private AnimationClip _vaultAnimation;

    [HideInInspector]
    public bool _isReloading;

    /// <summary>
    /// Idle, walk or run by the player's move state, unless a reload or a one-off clip (shot,
    /// draw, hide, vault) is still playing.
    /// </summary>
    public void MoveAnimations()
    {
        // The reload clips themselves are not checked here; only the _isReloading flag holds off
        // the move clips during a reload.
        if (_isReloading || IsPlaying(_shootAnimation) || IsPlaying(_aimShootAnimation) || IsPlaying(_drawAnimation) || IsPlaying(_hideAnimation) || IsPlaying(_vaultAnimation))
            return;

        // Crouched uses the walk clip, and any state other than running, walking or crouched falls
        // to idle.
        AnimationClip _clip = _idleAnimation;
        if (_localFPSControl._moveState == MoveStates.Running)
            _clip = _runAnimation;
        else if (_localFPSControl._moveState == MoveStates.Walking || _localFPSControl._moveState == MoveStates.Crouched)
            _clip = _walkAnimation;

        // The 0.2 s cross-fade uses StopAll, which ends any other clip on this Animation.
        if (_clip != null && !IsPlaying(_clip))
            _weaponAnimation.CrossFade(_clip.name, 0.2f, PlayMode.StopAll);
    }

    bool IsPlaying(AnimationClip _clip)
    {
        return _clip != null && _weaponAnimation.IsPlaying(_clip.name);
    }

    void Play(AnimationClip _clip)
    {
        // StopAll cuts whatever was playing, so a shot or draw interrupts the move clip at once.
        if (_clip != null)
            _weaponAnimation.Play(_clip.name, PlayMode.StopAll);
    }

    float Length(AnimationClip _clip)
    {
        return _clip != null ? _clip.length : 0f;
    }

    public void PlayIdleAnimation() { Play(_idleAnimation); }

    public void PlayShootingAnimation(bool _aiming)
    {
        Play(_aiming && _aimShootAnimation != null ? _aimShootAnimation : _shootAnimation);
    }

    public void PlayDrawAnimation() { Play(_drawAnimation); }
    public void PlayHideAnimation() { Play(_hideAnimation); }

    public void PlayReloadAnimation(bool _empty)
    {
        Play(_empty && _emptyReloadAnimation != null ? _emptyReloadAnimation : _reloadAnimation);
    }

    public void PlayStartReload() { Play(_startReloadAnimation); }
    public void PlayInsertReload() { Play(_insertReloadAnimation); }
    public void PlayStopReload() { Play(_stopReloadAnimation); }
    public void PlayVaultAnimation() { Play(_vaultAnimation); }

    /// <summary>
    /// Ends a reload clip that is still playing by going back to idle.
    /// </summary>
    public void StopReload()
    {
        _isReloading = false;
        // If no reload clip is playing, the current clip, such as a shot, keeps running.
        if (IsPlaying(_reloadAnimation) || IsPlaying(_emptyReloadAnimation) || IsPlaying(_startReloadAnimation) || IsPlaying(_insertReloadAnimation) || IsPlaying(_stopReloadAnimation))
            Play(_idleAnimation);
    }

    public float GetDrawTime() { return Length(_drawAnimation); }
    public float GetHideTime() { return Length(_hideAnimation); }

    public float GetReloadTime(bool _empty)
    {
        // This makes the same choice as PlayReloadAnimation. With _empty true and no empty clip,
        // it returns the plain reload length, or 0 if that clip is missing too.
        return Length(_empty && _emptyReloadAnimation != null ? _emptyReloadAnimation : _reloadAnimation);
    }

    public float GetStartReloadTime() { return Length(_startReloadAnimation); }
    public float GetInsertBulletTime() { return Length(_insertReloadAnimation); }
    public float GetStopReloadTime() { return Length(_stopReloadAnimation); }
    public float GetVaultTime() { return Length(_vaultAnimation); }
}
