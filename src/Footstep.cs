using UnityEngine;

/// <summary>
/// One surface's footstep sounds and their volume for each way of moving.
/// </summary>
[System.Serializable]
public class Footstep
{
    public float _walkingVolume;
    public float _runningVolume;
    public float _crouchingVolume;
    public AudioClip[] _localAudioClipsArray;
}
