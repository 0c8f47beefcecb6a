/*
 * Drives a first-person body through a Rigidbody and CapsuleCollider, reading input from an
 * FPSInputManager. Update runs each frame: it computes the target speed, resizes the collider and
 * eases the camera for crouching, classifies the movement state, adjusts stamina and turns jump
 * and crouch input into the _jump and _crouched flags. FixedUpdate then uses those flags: it
 * ground-checks with a sphere cast, pushes the body with impulses along the ground plane, sets
 * drag, jumps, adds extra fall force and sticks to slopes, clearing _jump each physics step. Speed
 * comes from the weight tier, a stamina-scaled run multiplier and an aiming penalty.
 */
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
// Rigidbody-based first person controller

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]
public class FPS_Control : MonoBehaviour
{

    #region "Variables"

    //General setup
    [Header("General References")]
    public Camera _playerCamera;
    public FPSAudioManager _playerAudioManager;
    public FPSAnimations _playerCameraAnimations;
    public FPSInputManager _localInputManager;

    [SerializeField]
    private FPSFootsteps _localFootStepsManager;
    [SerializeField]
    private FPSMouseController _localMouseController;
    public float _walkingSpeed = 5f;
    public float _crouchSpeed = 2f;
    public float _jumpForce = 10f;
    public bool _airControl = true;

    public bool _stamina = true;
    [Tooltip("The ammount of player stamina to decrement per second.")]
    public float _drainRate = 5f;
    [Tooltip("The domain in degrees for the collider to be walkable on steep elevations.")]
    public float _slopeRate = 60f;

    /// <summary>
    /// The clamp runs before each change, so the value can pass 0 or 100 by one frame's drain or
    /// recovery.
    /// </summary>
    private float _staminaAmmount = 100f;
    /// <summary>
    /// Added to the sphere-cast length in StickToGroundHelper.
    /// </summary>
    private float _stickToGroundHelperDistance = 0.5f;
    /// <summary>
    /// Extra fall force is added only while speed stays below this.
    /// </summary>
    private float _fallSpeed = 50f;
    /// <summary>
    /// Shrinks the cast sphere's radius by 10% relative to the capsule radius.
    /// </summary>
    private float _shellOffset = 0.1f;

    /// <summary>
    /// Set by GroundCheck; it is Vector3.up in the air, so movement there stays horizontal.
    /// </summary>
    private Vector3 _groundContactNormal;

    [Header("General Movement Settings")]
    public MoveStates _moveState;

    [Range(1f, 3f)]
    public float _runMultiplier;

    /// <summary>
    /// Recomputed each Update and used in FixedUpdate as both the impulse size and the velocity
    /// cap.
    /// </summary>
    private float _currentSpeed;

    public AudioClip _breathingClip;

    [HideInInspector]
    public bool _isClimbing;

    [HideInInspector]
    public bool _canVault;

    /// <summary>
    /// Tiers 0 to 5 cut walking speed by 0% to 30%; any other value walks at full speed.
    /// </summary>
    [HideInInspector]
    public int _weight;

    //Hidden variables
    private bool _previouslyGrounded;
    private bool _isGrounded;
    private bool _jump;
    private bool _jumping;
    private bool _crouched;
    private bool _running;
    private bool _aiming;

    #endregion

    #region "Methods"

    // Unity specific callbacks
    void Update()
    {
        _currentSpeed = UpdateCurrentSpeed();

        checkCrouchedState();

        setPlayerState();

        if (_stamina)
            updateStaminaAmmount();

        //Footsteps control
        if (_isGrounded)
        {
            // A jump is latched only on the ground and not while crouched, so jump input that
            // stands the player up below is latched on a later frame.
            if (_localInputManager.isJumping && !_jump && !_crouched)
                _jump = true;

            // Crouch toggles; the input flag is reset so a single press flips the state once, and
            // jump or run input also stands the player up.
            if (_localInputManager.isCrouching && !_crouched)
            {
                _crouched = true;
                _localInputManager.isCrouching = false;
            }
            else if ((_localInputManager.isCrouching || _localInputManager.isJumping || _localInputManager.isRunning) && _crouched)
            {
                _crouched = false;
                _localInputManager.isCrouching = false;
            }

            _localFootStepsManager.footStepsProcessing();
        }
        else
        {
            // In the air a pending jump is dropped and the state reads Idle; setPlayerState
            // changes nothing off the ground.
            _jump = false;
            _moveState = MoveStates.Idle;
        }
    }

    //Check the player state and update some helper variables
    void setPlayerState()
    {
        float _localSpeed = localrigidbody.velocity.magnitude;
        // With _walkingSpeed 5 and weight 0 this threshold is 4.25: a speed of 3 with move input
        // is Walking, 4.5 is Running, and with _crouchSpeed 2 a crouched speed of 1.5 is Crouched.
        // Speeds matching no branch keep the previous state.
        float _localWalkingSpeed = RealWalkingSpeed() * 0.85f;
        bool _localMovingNow = _localInputManager.GetMovementInput() != Vector2.zero;

        if (_isGrounded && !_jumping)
        {
            if (_localSpeed < _localWalkingSpeed && _localSpeed > _crouchSpeed && !CheckRunning() && _localMovingNow)
            {
                _moveState = MoveStates.Walking;
            }
            else if (_localSpeed > _localWalkingSpeed && _localMovingNow)
            {
                _moveState = MoveStates.Running;
            }
            else if (_localSpeed < _localWalkingSpeed && _localSpeed > (_crouchSpeed * 0.65f) && _crouched && _localMovingNow)
            {
                _moveState = MoveStates.Crouched;
            }
            else if (_localSpeed < (_crouchSpeed * 0.5f))
            {
                _moveState = MoveStates.Idle;
            }
        }
    }

    //Update the stamina ammount variable dynamically
    void updateStaminaAmmount()
    {
        _staminaAmmount = Mathf.Clamp(_staminaAmmount, 0f, 100f);

        if (CheckRunning())
        {
            // At the default rate of 5 per second, stamina drains from 100 to 0 in 20 seconds of
            // running and refills at the same rate.
            _staminaAmmount -= _drainRate * Time.deltaTime;
        }
        else
        {
            _staminaAmmount += _drainRate * Time.deltaTime;
        }
    }

    void checkCrouchedState()
    {
        float _smooth = 8f;

        if (_crouched)
        {
            // The crouched capsule is 1.2 tall with its centre lowered 0.4, so its bottom stays at
            // -1.0, as for the 2-tall standing capsule centred at zero.
            localcapsuleCollider.height = 1.2f;
            localcapsuleCollider.center = new Vector3(0f, -0.4f, 0f);
           
            // The camera moves 8 × frame time of the remaining distance per frame.
            _playerCamera.transform.localPosition = Vector3.Lerp(_playerCamera.transform.localPosition, new Vector3(0f, 0.05f, 0f), Time.deltaTime * _smooth);
            _localMouseController.UpdateWeaponCameraPosition();
        }
        else
        {
            localcapsuleCollider.height = 2f;
            localcapsuleCollider.center = Vector3.zero;
          
            _playerCamera.transform.localPosition = Vector3.Lerp(_playerCamera.transform.localPosition, new Vector3(0f, 0.8f, 0f), Time.deltaTime * _smooth);
            _localMouseController.UpdateWeaponCameraPosition();
        }
    }

    void FixedUpdate()
    {
        // While climbing, ground checks, movement, drag and jumps are all skipped, and _jump is
        // not cleared here.
        if (!_isClimbing)
        {
            GroundCheck();
            Vector2 input = _localInputManager.GetMovementInput();
           
            if ((Mathf.Abs(input.x) > float.Epsilon || Mathf.Abs(input.y) > float.Epsilon) && (_isGrounded || _airControl))
            {
                Vector3 desiredMove = transform.forward * input.y + transform.right * input.x;
                // Projecting onto the ground normal makes movement follow slopes; normalising
                // keeps diagonal input from being faster.
                desiredMove = Vector3.ProjectOnPlane(desiredMove, _groundContactNormal).normalized;

                desiredMove *= _currentSpeed;
                // The squared speed is compared with twice the speed, so with a speed of 5
                // impulses stop once the speed reaches about 3.16, the square root of 10.
                if (localrigidbody.velocity.sqrMagnitude < (_currentSpeed * 2f))
                {
                    localrigidbody.AddForce(desiredMove, ForceMode.Impulse);
                }
            }

            if (_isGrounded)
            {
                // Ground drag of 5 damps sliding once input stops.
                localrigidbody.drag = 5f;
             
                if (_jump)
                {
                 
                    // Drag and vertical velocity are cleared first so the impulse of _jumpForce ×
                    // 10, 100 by default, starts from the same vertical state each time.
                    localrigidbody.drag = 0f;
                    localrigidbody.velocity = new Vector3(localrigidbody.velocity.x, 0f, localrigidbody.velocity.z);
                    localrigidbody.AddForce(new Vector3(0f, _jumpForce * 10f, 0f), ForceMode.Impulse);
                    _jumping = true;
                }

                // With no input and a speed below 1, the body is put to sleep so it stays at rest.
                if (!_jumping && Mathf.Abs(input.x) < float.Epsilon && Mathf.Abs(input.y) < float.Epsilon && localrigidbody.velocity.sqrMagnitude < 1.0f)
                {
                    localrigidbody.Sleep();
                    
                }
            }
            else
            {
                localrigidbody.drag = 0f;
               
                if (localrigidbody.velocity.magnitude < _fallSpeed)
                    localrigidbody.AddForce(Physics.gravity, ForceMode.Impulse);

                // Leaving the ground without a jump projects the velocity onto the surface below,
                // so the body follows it down.
                if (_previouslyGrounded && !_jumping)
                {
                  
                    StickToGroundHelper();
                }
            }
            _jump = false;
        }

       
    }

    //Update the current player's speed dynamically
    float UpdateCurrentSpeed()
    {
        // Priority order is crouch, then run, then aim, then plain walk; crouch speed ignores
        // weight.
        if (_crouched)
        {

            return _crouchSpeed;
        }
        else if (CheckRunning())
        {

            return RealWalkingSpeed() * RunMultiplier();
        }
        else if (_aiming)
        {

            return RealWalkingSpeed() * 0.7f;
        }
        else
        {

            return RealWalkingSpeed();
        }
    }

    public float RunMultiplier()
    {
        if (_stamina)
        {
            // Interpolates from 1 at zero stamina to _runMultiplier at full stamina; a multiplier
            // of 2 at stamina 50 gives 1.5.
            return 1 + (((_runMultiplier - 1) * _staminaAmmount) / 100f);
        }
        else
        {
            return _runMultiplier;
        }
    }

    public float RealWalkingSpeed()
    {
        switch (_weight)
        {
            case 0:
                return _walkingSpeed;
            case 1:
                return _walkingSpeed * 0.9f;
            case 2:
                return _walkingSpeed * 0.85f;
            case 3:
                return _walkingSpeed * 0.8f;
            case 4:
                return _walkingSpeed * 0.75f;
            case 5:
                return _walkingSpeed * 0.7f;
            default:
                return _walkingSpeed;
        }
    }

    //Check if the player is running
    public bool CheckRunning()
    {
      
        Vector2 input = _localInputManager.GetMovementInput();

        // _running latches on run input but is cleared whenever the check fails; running needs
        // forward input (y > 0) and no aiming. Several callers use it each frame, each updating
        // _running.
        if (_localInputManager.isRunning)
            _running = true;

        if (_localInputManager.isRunning && _running && (input.y > 0) && !_aiming)
        {
            return true;
        }
        else
        {
            _running = false;
            return false;
        }
    }

    public void StickToGroundHelper()
    {
       
        RaycastHit hitInfo;
        // The cast length runs from the capsule centre to its lower hemisphere centre plus the
        // helper distance; for a 2-tall capsule of radius 0.5 that is 0.5 + 0.5 = 1.0.
        if (Physics.SphereCast(transform.position, localcapsuleCollider.radius * (1.0f - _shellOffset), Vector3.down, out hitInfo,
                               ((localcapsuleCollider.height / 2f) - localcapsuleCollider.radius) + _stickToGroundHelperDistance, Physics.AllLayers, QueryTriggerInteraction.Ignore))
        {
            // Only surfaces flatter than _slopeRate degrees redirect the velocity.
            if (Mathf.Abs(Vector3.Angle(hitInfo.normal, Vector3.up)) < _slopeRate)
            {
                localrigidbody.velocity = Vector3.ProjectOnPlane(localrigidbody.velocity, hitInfo.normal);
            }
        }
      
    }

    /// <summary>
    /// Returns the distance to the first hit above the capsule bottom within 10 units, or 3 when
    /// nothing is hit.
    /// </summary>
    float UpwardDistance()
    {
     
        RaycastHit raycast;
        if (Physics.SphereCast(transform.position + localcapsuleCollider.center - new Vector3(0f, localcapsuleCollider.height / 2f, 0f),
                                localcapsuleCollider.radius - 0.1f, Vector3.up, out raycast, 10f))
        {
            return raycast.distance;
        }
        return 3;
     
    }

    void GroundCheck()
    {
      
        // The previous value lets landing be detected as a change from airborne to grounded.
        _previouslyGrounded = _isGrounded;
        RaycastHit hitInfo;
        // The extra reach is 0.5 when crouched and 0.05 standing; for radius 0.5 that gives casts
        // of 0.6 crouched and 0.55 standing.
        if (Physics.SphereCast(transform.position, localcapsuleCollider.radius * (1.0f - _shellOffset), Vector3.down, out hitInfo,
                               ((localcapsuleCollider.height / 2f) - localcapsuleCollider.radius) + ((_crouched ? 0.5f : 0.05f)), Physics.AllLayers, QueryTriggerInteraction.Ignore))
        {
            _isGrounded = true;
            _groundContactNormal = hitInfo.normal;
        }
        else
        {
            _isGrounded = false;
            _groundContactNormal = Vector3.up;
        }

        // A jump ends only on landing, so _jumping stays true for the whole time in the air.
        if (!_previouslyGrounded && _isGrounded && _jumping)
        {
            _jumping = false;
        }
       
    }

    void OnDrawGizmos()
    {
      
    }

    #endregion

    #region "Helper variables"

    //Check is the player is crouched
    public bool isCrouched
    {
        get
        {
            return _crouched;
        }
    }

    //Check if the player is jumping
    public bool isJumping
    {
        get
        {
            return _jumping;
        }
    }

    //Get the local player's rigidbody
    public Rigidbody localrigidbody
    {
        get
        {
            // Looked up with GetComponent on every access; the RequireComponent attributes keep
            // one on the object.
            return GetComponent<Rigidbody>();
        }
    }

    //Get the local player's capsule collider
    public CapsuleCollider localcapsuleCollider
    {
        get
        {
            return GetComponent<CapsuleCollider>();
        }
    }

    //Gets the status of the grounded property
    public bool Grounded
    {
        get
        {
            return _isGrounded;
        }
    }

    /// <summary>
    /// Set from outside; aiming lowers speed to 70% of walking and stops running.
    /// </summary>
    public bool isAiming
    {
        get
        {
            return _aiming;
        }
        set
        {
            _aiming = value;
        }
    }

    #endregion

}
