using UnityEngine;

/// <summary>
/// Mouse look: the look input turns the player body around Y and pitches the camera, clamped
/// between the two angles.
/// </summary>
public class FPSMouseController : MonoBehaviour
{
    [Header("General References")]
    [SerializeField]
    private FPSInputManager _localInputManager;
    [SerializeField]
    private Transform _playerBody;
    [SerializeField]
    private Camera _playerCamera;
    [SerializeField]
    private Camera _weaponCamera;

    [Header("Look Settings")]
    [SerializeField]
    private float _sensitivityX = 2f;
    [SerializeField]
    private float _sensitivityY = 2f;
    public float _minimum_YAngle = -60f;
    public float _maximum_YAngle = 60f;

    private float _rotationY;

    void Update()
    {
        _playerBody.localRotation = _playerBody.localRotation * Quaternion.Euler(0f, _localInputManager.MouseX * _sensitivityX, 0f);

        // Looking up is a negative pitch, so the clamped angle is negated.
        _rotationY = Mathf.Clamp(_rotationY + _localInputManager.MouseY * _sensitivityY, _minimum_YAngle, _maximum_YAngle);
        _playerCamera.transform.localRotation = Quaternion.Euler(-_rotationY, 0f, 0f);
        UpdateWeaponCameraPosition();
    }

    /// <summary>
    /// Keeps the weapon camera where the main camera is.
    /// </summary>
    public void UpdateWeaponCameraPosition()
    {
        _weaponCamera.transform.position = _playerCamera.transform.position;
        _weaponCamera.transform.rotation = _playerCamera.transform.rotation;
    }
}
