using UnityEngine;

/// <summary>
/// Reads the player's controls each frame. Movement, look, run, jump and automatic fire follow
/// the controls as they are now; crouch, reload, single shot and aim latch a press and stay set
/// until the script that acts on them clears them.
/// </summary>
public class FPSInputManager : MonoBehaviour
{
    private Vector2 _movementInput;

    void Update()
    {
        _movementInput = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        MouseX = Input.GetAxis("Mouse X");
        MouseY = Input.GetAxis("Mouse Y");
        isRunning = Input.GetButton("Run");
        isJumping = Input.GetButtonDown("Jump");
        IsShootingAuto = Input.GetButton("Fire1");

        // Latched: FPS_Control clears the crouch press, FPSWeapon the reload, shot and aim ones.
        if (Input.GetButtonDown("Crouch"))
            isCrouching = true;
        if (Input.GetButtonDown("Reload"))
            IsReloaded = true;
        if (Input.GetButtonDown("Fire1"))
            IsShootingNormal = true;
        if (Input.GetButtonDown("Aim"))
            IsAiming = true;
    }

    public Vector2 GetMovementInput()
    {
        return _movementInput;
    }

    public bool isJumping { get; private set; }
    public bool isCrouching { get; set; }
    public bool isRunning { get; private set; }
    public float MouseX { get; private set; }
    public float MouseY { get; private set; }
    public bool IsReloaded { get; set; }
    public bool IsShootingNormal { get; set; }
    public bool IsAiming { get; set; }
    public bool IsShootingAuto { get; private set; }
}
