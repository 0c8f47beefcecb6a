/*
 * Drives first-person procedural motion by easing several transforms toward target rotations or
 * positions. Each FixedUpdate tilts the weapon from mouse and movement input, head-bobs the camera
 * according to the controller's move state, applies breathing sway and eases the hit transform
 * back to identity. Update pulls the recoil transforms back to rest whenever _isFiring is false.
 * Outside callers start recoil (PlayRecoil) and hit reactions (OnPlayerHit), which run as
 * coroutines toward a randomized target while those per-frame easings keep pulling the same
 * transforms back.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System.Collections;
using Color = UnityEngine.Color;
using Random = UnityEngine.Random;

public class FPSAnimations : MonoBehaviour
{
	[Header("General References")]
	[SerializeField]
	private FPS_Control _localFPSController;
	[SerializeField]
	private FPSInputManager _localInputManager;
	[SerializeField]
	private FPSMouseController _localMouseController;
	[SerializeField]
	private GameObject _cameraMoveAnimationsObjectReferece;
	[SerializeField]
	private Transform _weaponTiltTargetTransform;

	[Header("Player Breathing Animations")]
	[SerializeField]
	private bool _useBreathingAnimations;
	[SerializeField]
	[Range(0f, 10f)]
	private float _breathSpeed;
	/// <summary>
	/// Breathing phase in radians, advanced by handleBreathing and reset to 0 once it passes 2π.
	/// </summary>
	private float _breathAngle;
	[SerializeField]
	private Transform _weaponBreathTarget;
	[SerializeField]
	private Transform _cameraBreathTarget;

	[Header("Player Motion Procedural Animations")]
	[SerializeField]
	private float _crouchingHeadBobSpeed;
	[SerializeField]
	private float _walkingHeadBobSpeed;
	[SerializeField]
	private float _runningHeadBob;
	/// <summary>
	/// Head-bob phase in radians; ResetMoving puts it at 0 or π while idle so the next bob starts
	/// where sin is zero.
	/// </summary>
	private float _motionAngle;
	/// <summary>
	/// SmoothDamp velocity state, which has to persist between calls for the damping to be
	/// continuous.
	/// </summary>
	private float _yVelocity;

	[SerializeField]
	[Header("Weapon Tilt Animations")]
	private float _gunTiltSmoothing;
	[SerializeField]
	private float _tiltingAngle;
	[SerializeField]
	private float _maxTiltAngle;

	[SerializeField]
	[Space]
	[Header("Weapon Hit Animations")]
	private FPSAnimation _weaponHitAnimaiton = new FPSAnimation();
	[SerializeField]
	private FPSAnimation _cameraHitAnimaiton = new FPSAnimation();

	[Space]
	[Header("Weapon Recoil")]
	[SerializeField]
	private Transform _playerRoot;
	[SerializeField]
	private Transform _playerRecoil;
	[SerializeField]
	private Camera _mainCamera;

	[Space]
	[Header("Weapon Fall Animations")]
	[SerializeField]
	private FPSAnimation _weaponFallAnimation = new FPSAnimation();
	[SerializeField]
	private FPSAnimation _cameraFallAnimaiton = new FPSAnimation();

	[Space]
	[Header("Jump Animations")]
	[SerializeField] 
	private FPSAnimation _weaponJumpAnimaton = new FPSAnimation();
	[SerializeField]
	private FPSAnimation _cameraJumpAnimation = new FPSAnimation();

	[Space]
	[Header("Parkour Animation")]
	[SerializeField]
	private FPSAnimation _cameraParokourAnimation = new FPSAnimation();
	[SerializeField]
	private float _smoothAmmount = 5f;
	private float _animationScale = 2;

	[Header("Explosion Effect")]
	[SerializeField]
	[Space]
	private bool _smooth;
	[SerializeField]
	private Transform _cameraExplosionShake;

	private float _shakeAmmount;
	private float _shakeDuration;
	private float _shakeSpeed;
	private float _shakePercentage;
	private float _startAmmount;
	private float _startPercentage;

	private bool _isRunning;
	[HideInInspector]
	public bool _isFiring;
	private MoveStates _lastMoveState;

	/// <summary>
	/// Upward recoil budget: each limited recoil shot adds deltaTime*10, and Update subtracts
	/// deltaTime*10 per frame while not firing, so a value such as 0.05 can end at about -0.116 at
	/// 60 fps.
	/// </summary>
	float _currentRecoilAmmount;

	private bool _isClimbing;

	/// <summary>
	/// Sets the breathing speed based on an outside source.
	/// Mostly used when the player is aiming.
	/// </summary>
	/// <value>The setting aiming breath value.</value>
	public float setAimingBreath
	{
		set
		{
			_breathSpeed = value;
		}
	}

	void Update()
	{
		if (!_isFiring)
		{
			// A lerp factor of deltaTime*10 closes a fixed share of the remaining gap each frame,
			// about 1/6 at 60 fps, so the offsets approach rest without ever quite reaching it.
			_playerRecoil.localPosition = Vector3.Lerp (_playerRecoil.localPosition, Vector3.zero, Time.deltaTime * 10);
			_playerRoot.localRotation = Quaternion.Slerp (_playerRoot.localRotation, Quaternion.identity, Time.deltaTime * 10);

			if (_currentRecoilAmmount > 0)
				_currentRecoilAmmount -= Time.deltaTime * 10;
		}	
	}

	void FixedUpdate()
	{
		// Inside FixedUpdate Unity's Time.deltaTime returns the fixed timestep, so every easing
		// below runs per physics step.
		weaponTiltAnimations ();
		MoveAnimations ();
		handleBreathing ();

		// Runs every step, so it pulls against any running CameraHitAnimations coroutine on the
		// same transform.
		restoreInitialHitPosition ();
	}

	/// <summary>
	/// Manages the weapon tilt animations
	/// </summary>
	private void weaponTiltAnimations()
	{
		if (_localInputManager.MouseX != 0 || _localInputManager.MouseY != 0 || _localInputManager.GetMovementInput() != Vector2.zero)
		{
			// Yaw is negated so the weapon turns against horizontal mouse movement. For example,
			// MouseX 2 with tilt 3 gives -6, which a max of 4 clamps to -4.
			float _lerpX = Mathf.Clamp(_localInputManager.MouseX * - _tiltingAngle, -_maxTiltAngle, _maxTiltAngle);
			float _lerpY = Mathf.Clamp(_localInputManager.MouseY *  _tiltingAngle, -_maxTiltAngle, _maxTiltAngle);

			Quaternion _newRotation = Quaternion.Euler (_lerpY, _lerpX, 0);
			_weaponTiltTargetTransform.localRotation = Quaternion.Slerp (_weaponTiltTargetTransform.localRotation, _newRotation, Time.deltaTime * _gunTiltSmoothing);
		}
		else
		{
			_weaponTiltTargetTransform.localRotation = Quaternion.Slerp (_weaponTiltTargetTransform.localRotation, Quaternion.identity, Time.deltaTime * _gunTiltSmoothing);
		}
	}

	/// <summary>
	/// Handles Idle, Walking and Running ani
	/// </summary>
	private void MoveAnimations()
	{
		if (_localFPSController._moveState == MoveStates.Idle)
		{
			ResetMoving ();
		}
		else if (_localFPSController._moveState == MoveStates.Walking || _localFPSController._moveState == MoveStates.Crouched)
		{
			// Walking while aiming uses the crouching bob speed. States other than Idle, Walking,
			// Crouched and Running change nothing.
			IsMoving (_localFPSController.isAiming || _localFPSController._moveState == MoveStates.Crouched ? _crouchingHeadBobSpeed : _walkingHeadBobSpeed, _localFPSController._moveState);
		}
		else if (_localFPSController._moveState == MoveStates.Running)
		{
			IsMoving (_runningHeadBob, _localFPSController._moveState);
		}
	}

	/// <summary>
	/// Reset walking animation
	/// </summary>
	private void ResetMoving()
	{
		if (_motionAngle != 0 && _motionAngle != Mathf.PI)
		{
			// Random.Range on ints with an exclusive upper bound gives 0 to 99, so even and odd
			// values pick 0 or π with equal chance.
			_motionAngle = Random.Range (0, 100) % 2 == 0 ? 0 : Mathf.PI;
		}

		_cameraMoveAnimationsObjectReferece.transform.localRotation = Quaternion.Lerp (_cameraMoveAnimationsObjectReferece.transform.localRotation, Quaternion.identity, Time.deltaTime * 10f);
	}

	/// <summary>
	/// Walking or Running animation
	/// </summary>
	/// <param name="_speed">_speed.</param>
	private void IsMoving(float _speed, MoveStates _localMoveState)
	{
		// The phase advances by _speed radians per second and is set to 0, not reduced by 2π, once
		// it exceeds 2π.
		_motionAngle += _speed * Time.deltaTime;
		if (_motionAngle > Mathf.PI * 2)
		{
			_motionAngle = 0;
		}

		if (_localMoveState == MoveStates.Walking || _localMoveState == MoveStates.Crouched)
		{
			// The damp starts from the quaternion's y component, not from an angle. Its target is
			// -sin(2a)/2 times the scale, so with a scale of 2 it peaks at ±1. The value named
			// _zRotation is then used as the X (pitch) Euler angle.
			float _zRotation = Mathf.SmoothDamp(_cameraMoveAnimationsObjectReferece.transform.localRotation.y, Mathf.Sin (_motionAngle) * Mathf.Cos (_motionAngle) * -1 * _animationScale, ref _yVelocity, 0.125f);
			// Walking yaw peaks at scale/2.5, which is 0.8 degrees at a = π/2 with a scale of 2.
			_cameraMoveAnimationsObjectReferece.transform.localRotation = Quaternion.Slerp(_cameraMoveAnimationsObjectReferece.transform.localRotation, Quaternion.Euler(_zRotation * _animationScale * 1.75f, Mathf.Sin(_motionAngle) * _animationScale /2.5f, 0), Time.deltaTime * _speed);
		}
		else if (_localMoveState == MoveStates.Running)
		{
			float _zRotation = Mathf.SmoothDamp(_cameraMoveAnimationsObjectReferece.transform.localRotation.y, Mathf.Sin (_motionAngle) * Mathf.Cos (_motionAngle) * -1 * _animationScale, ref _yVelocity, 0.125f);
			// Running uses larger factors (×2 pitch, /2 yaw), so with a scale of 2 the yaw peaks
			// at 1 degree.
			_cameraMoveAnimationsObjectReferece.transform.localRotation = Quaternion.Slerp(_cameraMoveAnimationsObjectReferece.transform.localRotation, Quaternion.Euler(_zRotation * _animationScale * 2, Mathf.Sin(_motionAngle) * _animationScale /2, 0), Time.deltaTime * _speed);
		}
	}

	/// <summary>
	/// Handles the breath.
	/// </summary>
	private void handleBreathing()
	{
		if (_useBreathingAnimations)
		{
			_breathAngle += _breathSpeed * Time.deltaTime;
			if (_breathAngle > Mathf.PI * 2)
			{
				_breathAngle = 0;
			}

			// Target pitch sin·cos peaks at 0.5 degrees at a = π/4, and yaw sin/2 also peaks at
			// 0.5. Slerp clamps t to 1, so a breath speed of 10 with a 0.02 step (t = 2) snaps
			// straight to the target.
			Quaternion _tempRotation = Quaternion.Slerp(_weaponBreathTarget.localRotation, Quaternion.Euler(Mathf.Sin(_breathAngle) * Mathf.Cos(_breathAngle), Mathf.Sin(_breathAngle) / 2, 0), Time.deltaTime * 10 * _breathSpeed);
			_weaponBreathTarget.localRotation = _tempRotation;

			// While aiming, the camera copies the weapon's breath rotation exactly; otherwise it
			// eases back to identity.
			if (_localFPSController.isAiming)
			{
				_cameraBreathTarget.localRotation = _tempRotation;
			}
			else
			{
				_cameraBreathTarget.localRotation = Quaternion.Slerp(_cameraBreathTarget.localRotation, Quaternion.identity, Time.deltaTime * 10);
			}

		}
		else
		{
			_cameraBreathTarget.localRotation = Quaternion.Slerp(_cameraBreathTarget.localRotation, Quaternion.identity, Time.deltaTime * 10);
			_weaponBreathTarget.localRotation = Quaternion.Slerp(_weaponBreathTarget.localRotation, Quaternion.identity, Time.deltaTime * 10);
		}
	}

	public void PlayRecoil(bool _aiming, float _recoilAmount, float _recoilAmountAiming, float _minSideWaysRecoil, float _maxSideWaysRecoil, float _recoilTimer, bool _kickBack, float _weaponKick, bool _limitUpwardRecoil, float _maxUpwardsRecoil)
	{
		// A quaternion x component times Rad2Deg times 2 approximates the pitch in degrees for
		// small angles: x = 0.1 gives about 11.46°, against a true 11.48°.
		float cr_x = _mainCamera.transform.localRotation.x * Mathf.Rad2Deg * 2;
		float pl_x = _playerRoot.transform.localRotation.x * Mathf.Rad2Deg * 2;
		// Recoil starts only if the combined camera and root pitch lies strictly inside the mouse
		// controller's limits.
		bool isLocalAngleLowerThanMaxAngle = cr_x + pl_x > _localMouseController._minimum_YAngle && cr_x + pl_x < _localMouseController._maximum_YAngle ? true : false;

		if (isLocalAngleLowerThanMaxAngle)
		{
			StartCoroutine(Recoil(_aiming, _recoilAmount, _recoilAmountAiming, _minSideWaysRecoil, _maxSideWaysRecoil, _recoilTimer, _kickBack, _weaponKick, _limitUpwardRecoil, _maxUpwardsRecoil));
		} 
	}

	private IEnumerator Recoil(bool _aiming, float _recoilAmount, float _recoilAmountAiming, float _minSideWaysRecoil, float _maxSideWaysRecoil, float _recoilTimer, bool _kickBack, float _weaponKick, bool _limitUpwardRecoil, float _maxUpwardsRecoil)
	{
		// The amounts are negated so that a positive recoil amount becomes a negative X Euler
		// angle, which pitches upward.
		float _recoilIntensity = _aiming ? -_recoilAmountAiming : -_recoilAmount;
		// Aiming cuts the kick to 60 percent.
		float _kick = _aiming ?  -_weaponKick * 0.6f : -_weaponKick;
		Vector3 _endPosition = Vector3.zero;
		Quaternion _endRotation = Quaternion.identity;

		if (_limitUpwardRecoil)
		{
			// Once the budget reaches _maxUpwardsRecoil, shots keep only sideways recoil. At 60
			// fps each shot adds about 0.167, so a max of 1 allows six upward shots.
			if (_currentRecoilAmmount < _maxUpwardsRecoil)
			{
				_endRotation = _playerRoot.localRotation * Quaternion.Euler (new Vector3 (_recoilIntensity, Random.Range (_minSideWaysRecoil, _maxSideWaysRecoil), 0));
				_currentRecoilAmmount += Time.deltaTime * 10;
			}
			else
			{
				_endRotation = _playerRoot.localRotation * Quaternion.Euler (new Vector3 (0, Random.Range (_minSideWaysRecoil, _maxSideWaysRecoil), 0));
			}
		}
		else
		{
			_endRotation = _playerRoot.localRotation * Quaternion.Euler (new Vector3 (_recoilIntensity, Random.Range (_minSideWaysRecoil, _maxSideWaysRecoil), 0));
		}

		if (_kickBack)
		{
			// _kick is negative, so a weaponKick of 2 moves the local z between -0.01 and -0.02.
			_endPosition = _playerRecoil.localPosition + new Vector3 (0, 0, Random.Range (_kick / 200, _kick / 100));
		}

		float _t = 0;

		// t grows by deltaTime/_recoilTimer and each frame interpolates from the current value.
		// The motion therefore speeds up toward the end and lands on the target when t reaches 1,
		// in about 6 frames at 60 fps for a timer of 0.1. Overlapping shots run their own
		// coroutines, each slerping toward its own end.
		while (_t < 1)
		{
			_t += Time.deltaTime / _recoilTimer;
			if (_kickBack)
			{
				_playerRecoil.localPosition = Vector3.Lerp (_playerRecoil.localPosition, _endPosition, _t);
			}
			_playerRoot.localRotation = Quaternion.Slerp (_playerRoot.localRotation, _endRotation, _t);
			yield return null;
		}
	}

	/// <summary>
	/// Plays the animations when the player is hit.
	/// </summary>
	public void OnPlayerHit()
	{
		StartCoroutine (CameraHitAnimations ());
	}

	private IEnumerator CameraHitAnimations()
	{
		Quaternion _startRotation = _cameraHitAnimaiton._targetTransform.localRotation;
		// The target adds a random pitch from the ranges' y values and a random yaw from their x
		// values to the current rotation, both negated.
		Quaternion _endRotation = _cameraHitAnimaiton._targetTransform.localRotation * Quaternion.Euler(new Vector3(Random.Range(_cameraHitAnimaiton._minIntensityRange.y, _cameraHitAnimaiton._maxIntensityRange.y) * -1, Random.Range(_cameraHitAnimaiton._minIntensityRange.x, _cameraHitAnimaiton._maxIntensityRange.x) *  -1, 0));

		float _timer = 0;

		// Slerp runs from a fixed start, so progress is linear in t. A speed factor of 4 finishes
		// in about 0.25 s, and a factor of 0 never finishes.
		while (_timer < 1)
		{
			_timer += (Time.deltaTime * _cameraHitAnimaiton._speedFactor);
			_cameraHitAnimaiton._targetTransform.localRotation = Quaternion.Slerp(_startRotation,_endRotation, _timer);
			yield return null;
		}
	}

	private void restoreInitialHitPosition()
	{
		// Eases the hit transform back to identity each physics step at the same speed factor the
		// hit uses.
		_cameraHitAnimaiton._targetTransform.localRotation = Quaternion.Slerp(_cameraHitAnimaiton._targetTransform.localRotation, Quaternion.identity, Time.deltaTime * _cameraHitAnimaiton._speedFactor);
	}


}
