using UnityEngine;

/// <summary>
/// One procedural animation's settings: the transform it moves, the random intensity range and
/// how fast it plays.
/// </summary>
[System.Serializable]
public class FPSAnimation
{
    public Transform _targetTransform;
    public Vector2 _minIntensityRange;
    public Vector2 _maxIntensityRange;
    public float _speedFactor;
}
