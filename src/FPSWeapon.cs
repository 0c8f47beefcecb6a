/*
 * Drives one first-person weapon: it reads flags from the input manager each frame, decides
 * whether to reload, fire, aim or idle, and turns shots into camera-centred raycasts with spread,
 * damage, physics impulses, tracers and particle effects. Ammo lives in two counters, the loaded
 * magazine and a reserve counted in rounds, which the shooting methods and the two reload
 * coroutines change and the ammo text mirrors. Time gates stored as absolute Time.time values
 * (next fire, next reload, next vault, firing window) let the Update checks block actions without
 * timers. Select starts a draw coroutine that activates the weapon, and Deselect hides it, tells
 * the weapon manager to enable the next weapon, then deactivates this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(FPSWeaponAnimations))]
public class FPSWeapon : MonoBehaviour
{
    [Header("General References")]
    [SerializeField]    private Camera _mainCamera;
    [SerializeField]    private Camera _sniperScopeCamera;
    public              FPS_Control _localFPSControl;
    [SerializeField]    private FPSAnimations _localCameraAnimations;
    [SerializeField]    private FPSWeaponManager _localWeaponManager;
    [SerializeField]    private FPSUI _localCrossManager;
    [SerializeField]    private FPSBulletMarkManager _localMarkManager;
    [SerializeField]    private FPSWeaponAnimations _localWeaponAnimations;
    [SerializeField]    private FPSInputManager _localInputManager;

    [Header("Weapon Type")]
    [Space]
    [SerializeField]    private bool _isSniper;


    [SerializeField]    private string _weaponName = "Weapon";
    [Header("Weapon Identity Settings")]
    [Space]
    [SerializeField]    private int _weaponID;
    /// <summary>
    /// Range-limited in the Inspector only; nothing in this class reads it.
    /// </summary>
    [SerializeField]    [Range(0f, 2.5f)]           private float _weaponWeight = 1f;
    [Space]
    [Header("Weapon Physical Settings")]
    [SerializeField]                                private bool _canMelee;
    [SerializeField]    private ReloadStyle _localWeaponReloadStyle = ReloadStyle.Magzines;
    [Space]
    [Header("Weapon Cross Hair Settings")]
    [SerializeField]    private CrossHairs _localCrossHairStyle;
    [Space]
    [Header("Weapon Shooting Settings")]
    [SerializeField]    private FireMode _localWeaponFireMode;
    [SerializeField]    private DemageMode _localWeaponDemageMode = DemageMode.ConstantDemange;
    [SerializeField]    private LayerMask _localCullingMask = 1;
    [SerializeField]    private bool _infiniteAmmo;
    /// <summary>
    /// Rounds a full magazine holds; reloads never fill past this and Start loads exactly this
    /// many.
    /// </summary>
    [SerializeField]    private int _magzineSize;
    /// <summary>
    /// Multiplied by the magazine size in Start to give the reserve in rounds, not in magazines.
    /// </summary>
    [SerializeField]    private int _numberOfMagzines;
    [SerializeField]    private int _maximumNumberOfMagzines;
    [SerializeField]                                private float _fireRate = 0.5f;
    [SerializeField]                                private float _shotForce = 50f;
    [SerializeField]                                private float _weaponRange = 100f;
    /// <summary>
    /// Number of rays fired per shotgun shot; the whole volley costs a single round.
    /// </summary>
    [SerializeField]                                private int _pelletCount = 6;
    [SerializeField]                                private int _burstCount = 3;
    [SerializeField]    private bool _weaponGoesToIdle;

    /// <summary>
    /// Rounds currently loaded; every shooting path clamps it at 0 after decrementing.
    /// </summary>
    private int _remaingingAmmoCount;
    /// <summary>
    /// Reserve rounds outside the magazine, set in Start and drained by both reload styles.
    /// </summary>
    private int _remaingMagzineCount;

    [Space]
    [Header("Weapon Cross Spread Settings")]
    [SerializeField]    private float _baseSpread = 4f;
    [SerializeField]    private float _maxSpread = 6f;
    [SerializeField]    private float _baseSpreadCrouch = 3f;
    [SerializeField]    private float _spreadAIM = 0.4f;
    [SerializeField]    private float _spreadPerShot = 2f;
    [SerializeField]    private float _spreadWhenMoving = 2f;
    [SerializeField]    private float _spreadWhenShooting = 2f;
    [Space]
    [Header("Weapon Demage Settings")]
    [SerializeField]                                [Range(0f, 100f)]   private float _minDemage;
    [SerializeField]                                [Range(0f, 100f)]   private float _maxDemage;
    /// <summary>
    /// Current spread value, driven by UpdateSpread, scaled into ShotDirection and shown by the
    /// crosshair.
    /// </summary>
    [SerializeField]                                private float _spread;
    [Header("Weapon Aiming Positioning")]
    [SerializeField]                                private bool _aimDownSights;
    [SerializeField]                                private Vector3 _aimPosition = Vector3.zero;
    [SerializeField]                                private Vector3 _aimRotation = Vector3.zero;
    [Space]
    [Header("Weapon zoom settings")]
    [SerializeField]                                private bool _zoom = true;
    [SerializeField]                                private float _zoomFOV = 50f;
    [SerializeField]                                private float _aimSpeed = 10f;
    [Header("Weapon Scope Settings")]
    [Space]
    [SerializeField]                                private bool _scope;
    [SerializeField]                                [Range(0f, 100f)]   private float _normalBreathingSpeed;
    [SerializeField]                                [Range(0f, 100f)]   private float _aimBreathingMovement;
    [SerializeField]                                private float _rifleScopeFOV = 3f;
    [SerializeField]                                private GameObject _scopeCrossHair;
    [SerializeField]                                private GameObject _scopeCamera;
    [SerializeField]                                private GameObject _scopeRenderer;
    [SerializeField]                                private FPSRifleScope _rifleScope;
    [Space]
    [Header("Weapon Recoil Settings")]
    [SerializeField]                                private bool _recoil = true;
    [SerializeField]                                private float _recoilIntensity = 0.5f;
    [SerializeField]                                private float _recoilIntensityAiming = 0.5f;
    [SerializeField]                                private float _maxUpWardRecoil = 3f;
    [SerializeField]                                private float _minSideWayRecoil = -0.5f;
    [SerializeField]                                private float _maxSideWayRecoil = 0.5f;
    [SerializeField]                                private float _weaponKick = 0.5f;
    [SerializeField]                                private float _recoilTimer = 0.1f;
    [Header("Knife Hit Distance")]
    [SerializeField]                                private float _knifeDemageAmmount = 100f;
    [SerializeField]                                private float _knifeHitDistance = 5f;
    [Space]
    [Header("Weapon Spread Settings")]
    private float _nextFireTime = 0.0f;
    private float _nextReloadTime = 0.0f;
    private float _nextVaultTime = 0.0f;
    /// <summary>
    /// Set to 0.1 s after each shot; while Time.time is below it the weapon counts as firing for
    /// spread and camera animation.
    /// </summary>
    private float _firingTime = 0.0f;
    private bool _fighting = false;
    [SerializeField]    private bool _weaponActive;
    private bool _aiming = false;
    private bool _reloading;
    /// <summary>
    /// Handle to the running bullet-by-bullet reload, kept so a fire press can stop that exact
    /// coroutine.
    /// </summary>
    private IEnumerator _bulletByBulletReload;
    [SerializeField]                                private bool _limitUpWardRecoil;
    [SerializeField]                                private bool _weaponKickBack;
    [Header("Weapon Muzzle Settings")]
    [Space]
    [SerializeField]                                private bool _weaponMuzzle;
    [SerializeField]                                private GameObject _weaponMuzzleParticle;
    [SerializeField]                                private float _xOffset = 90f;
    [SerializeField]                                private float _yOffset;
    [Header("Weapon Smoke Settings")]
    [Space]
    [SerializeField]                                private bool _smoke;
    [SerializeField]                                private GameObject _weaponSmokeParticle;
    [SerializeField]                                private Transform _smokeTransform;
    [SerializeField]                                private GameObject _bulletTracerPrefab;
    [SerializeField]                                private Transform _tracerTransform;
    [SerializeField]                                private float _tracerSpeed = 200f;
    [Header("Weapon Shell Settings")]
    [Space]
    [SerializeField]                                private bool _shells;
    [SerializeField]                                private GameObject _shellPrefab;
    [SerializeField]                                private Transform _shellEjactionTransform;
    [SerializeField]                                private float _minEjactionForce = 2f;
    [SerializeField]                                private float _maxEjactionForce = 5f;
    [SerializeField]                                private float _delayToInstantiateShell;
    [Space]
    [Header("Weapon Tracer Settings")]
    [SerializeField]                                private bool _tracer = true;
    [Space]
    [Header("Bullet Impact Particles")]
    [SerializeField]                                private GameObject _genericImpactParticleReference;
    [SerializeField]                                private GameObject _bloodImpactParticles;
    [Space]
    [Header("Image Effects")]
    [SerializeField]    private bool _enableChromarticAbbreation;
    [SerializeField]    private Image _focusVignetteAndChromaticAbbreation;
    [Space]
                        [Header("Weapon Optimization Settings")]
    [SerializeField]    [Tooltip("Change the cross hair color on the basis of the target it's hitting.")]
                                                    private bool _checkCurrentTarget;

    private bool _isIdle;

    [SerializeField]    private FPSAudioManager _localAudioManager;

    [SerializeField]    private AudioClip _dryGunSound;
    [SerializeField]    private float _knifeMethodInvokeTime;
    [Header("Apply Demage")]
    [SerializeField]    private bool _applyDemage;
    [SerializeField]    private float _weaponDemage;

    [Header("Dummy References for UI Update")]
    [SerializeField]    private Text _dummyAmmoCount;

    /// <summary>
    /// On the very first activation the counters are still 0, so the text reads "0/0" until Start
    /// writes the real counts.
    /// </summary>
    void OnEnable()
    {
        DisableAbbreationForKnife();
        setBulleToMagzineRatioText();
    }

	void Start () 
    {
        // Example: magazine 30 and 3 magazines give 30 loaded and 90 in reserve, shown as "30/90".
        _remaingingAmmoCount = _magzineSize;
        _remaingMagzineCount = _magzineSize * _numberOfMagzines;
        setBulleToMagzineRatioText();
	}
	
	void Update ()
    {
        if (_weaponActive)
        {
            if (_localWeaponAnimations != null)
                _localWeaponAnimations._isReloading = _reloading || _nextReloadTime > Time.time;
            GetUserInput();

            if (_localCrossManager != null)
                UpdateUI();

            // The camera and control flags below are written every active frame, so other
            // components see the aiming and firing state with at most one frame of lag.
            if (_aimDownSights)
                AimDownSights();

            _localCameraAnimations._isFiring = _firingTime > Time.time;
            _localFPSControl.isAiming = _aiming;
        }
	}

    /// <summary>
    /// FixedUpdate runs at the physics rate, and Unity returns the fixed step from Time.deltaTime
    /// here, so the spread rates in UpdateSpread are per second of simulation.
    /// </summary>
    void FixedUpdate()
    {
        if (_weaponActive)
        {
             if (_localWeaponAnimations != null)
                _localWeaponAnimations.MoveAnimations();

            UpdateSpread();
        }
    }

    /// <summary>
    /// Each value approaches its target by a fraction deltaTime * _aimSpeed per frame, an eased
    /// approach rather than a fixed duration; with _aimSpeed 10 at 60 fps about 17% of the
    /// remaining gap closes each frame.
    /// </summary>
    void AimDownSights()
    {
        if (_aiming)
        {
            if (_scope)
            {
                _scopeCrossHair.SetActive(true);
                _scopeCamera.SetActive(true);
                _scopeRenderer.SetActive(true);
            }

            // Position and rotation are only eased toward the aim pose here; the non-aiming branch
            // does not touch them.
            transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(_aimRotation), Time.deltaTime * _aimSpeed);
            transform.localPosition = Vector3.Lerp(transform.localPosition, _aimPosition, Time.deltaTime * _aimSpeed);
            _localCameraAnimations.setAimingBreath = _aimBreathingMovement;

            if (_zoom)
                _mainCamera.fieldOfView = Mathf.Lerp(_mainCamera.fieldOfView, _zoomFOV, Time.deltaTime * _aimSpeed);

            if (_enableChromarticAbbreation)
                _focusVignetteAndChromaticAbbreation.color = Color.Lerp(_focusVignetteAndChromaticAbbreation.color, new Color(_focusVignetteAndChromaticAbbreation.color.r, _focusVignetteAndChromaticAbbreation.color.g, _focusVignetteAndChromaticAbbreation.color.b, 1.0f), Time.deltaTime * _aimSpeed);
        }
        else
        {
            if (_scope)
            {
                _scopeCrossHair.SetActive(false);
                _scopeCamera.SetActive(false);
                _scopeRenderer.SetActive(false);
            }

            if (_zoom)
                _mainCamera.fieldOfView = Mathf.Lerp(_mainCamera.fieldOfView, 50f, Time.deltaTime * _aimSpeed);
            
            if (_enableChromarticAbbreation)
                _focusVignetteAndChromaticAbbreation.color = Color.Lerp(_focusVignetteAndChromaticAbbreation.color, new Color(0.0f, 0.0f, 0.0f, 0.0f), Time.deltaTime * _aimSpeed);
            
            _localCameraAnimations.setAimingBreath = _normalBreathingSpeed;
        }
    }

    void UpdateSpread()
    {
        // Clamping first keeps spread within [_spreadAIM, _maxSpread] even after the unclamped
        // additive growth below overshoots by one step.
        _spread = Mathf.Clamp(_spread, _spreadAIM, _maxSpread);

        // Moving or firing: aimed spread eases toward the base (or crouch base) value, while hip
        // spread grows linearly toward the maximum.
        if (_localFPSControl._moveState != MoveStates.Idle || _firingTime > Time.time)
        {
            if (_aiming)
            {
                if (_localFPSControl.isCrouched)
                {
                    if (_spread != _baseSpreadCrouch)
                        _spread = Mathf.Lerp(_spread, _baseSpreadCrouch, (_firingTime > Time.time ? _spreadPerShot : _spreadWhenMoving) * Time.deltaTime);
                }
                else if (_spread != _baseSpread)
                    _spread = Mathf.Lerp(_spread, _baseSpread, (_firingTime > Time.time ? _spreadPerShot : _spreadWhenMoving) * Time.deltaTime);
            }
            else
            {
                if (_spread < _maxSpread)
                    _spread += (_firingTime > Time.time ? _spreadPerShot : _spreadWhenMoving) * Time.deltaTime;
            }
        }
        else if (_aiming)
        {
            if (_spread != _spreadAIM)
                _spread = Mathf.Lerp(_spread, _spreadAIM, _spreadWhenMoving * Time.deltaTime);
        }
        else if (_localFPSControl.isCrouched && _baseSpreadCrouch != _baseSpread)
        {
            if (_spread != _baseSpreadCrouch)
                _spread = Mathf.Lerp(_spread, _baseSpreadCrouch, _spreadWhenMoving * Time.deltaTime);
        }
        else if (_spread != _baseSpread)
            _spread = Mathf.Lerp(_spread, _baseSpread, _spreadWhenMoving * Time.deltaTime);
    }

    /// <summary>
    /// True only when both the magazine and the reserve are empty; a loaded gun with no reserve is
    /// not out of ammo.
    /// </summary>
    public bool OutOfAmmo
    {
        get
        {
            return _remaingingAmmoCount <= 0 && !(_remaingMagzineCount > 0);
        }
    }

    void GetUserInput()
    {
        // A manual reload needs the reload gate expired, no reload running, a magazine that is not
        // full, reserve rounds left, and no fighting, climbing or vaulting.
        bool _manualReload = 
                    _nextReloadTime < Time.time && 
                    !_reloading && 
                    _remaingingAmmoCount < _magzineSize &&
                    _remaingMagzineCount > 0 && 
                    !_fighting && 
                    !_localFPSControl._isClimbing &
                    _nextVaultTime < Time.time;

        if (_manualReload && _localInputManager.IsReloaded && _remaingingAmmoCount < _magzineSize)
        {
            Reload();
            // The reload press is consumed only when a reload actually starts, so a press while
            // blocked stays pending until the conditions allow it.
            _localInputManager.IsReloaded = false;
        }

        // Firing is blocked by the fire and reload gates, an active reload, running, fighting,
        // climbing and the vault window.
        bool _weaponShoot = _nextFireTime < Time.time && 
                    _nextReloadTime < Time.time && 
                    _remaingingAmmoCount >= 0 && 
                    !_reloading &&
                    _localFPSControl._moveState != MoveStates.Running && 
                    !_fighting && 
                    !_localFPSControl._isClimbing &&
                    _nextVaultTime < Time.time; 

         if (_weaponShoot)
         {
            if (isFiring())
            {
                // Pulling the trigger on an empty magazine starts a reload when reserve remains,
                // and plays the dry sound at 0.8 volume when both counters are empty.
                if (_remaingingAmmoCount == 0 && _remaingMagzineCount > 0)
                    Reload();
                else if (_remaingingAmmoCount > 0)
                {
                    Shooting();
                    _isIdle = false;
                }
                else if (_remaingingAmmoCount == 0 && _remaingMagzineCount == 0)
                    _localAudioManager.playGenericSound(_dryGunSound, 0.8f);
            }
            else if (_weaponGoesToIdle && !_isIdle)
            {
                _localWeaponAnimations.PlayIdleAnimation();
                _isIdle = true;
            }
         }
         else if (_reloading && _localWeaponReloadStyle == ReloadStyle.BulletByBullet && _localFPSControl._moveState != MoveStates.Running && _remaingingAmmoCount > 0 && _localInputManager.IsShootingNormal)
         {
             StopCoroutine(_bulletByBulletReload);
             StartCoroutine(StopReloadBulletByBullet());
             _localInputManager.IsShootingNormal = false;
         }

         bool _canAim = !_reloading && _aimDownSights && !_fighting && !_localFPSControl._isClimbing && _nextVaultTime < Time.time;

         // Aiming is a toggle: each aim press flips _aiming and is consumed; when aiming is not
         // allowed it is forced off.
         if (_canAim)
         {
             if (_localInputManager.IsAiming && !_aiming)
                 _aiming = true;
             else if (_localInputManager.IsAiming && _aiming)
                 _aiming = false;

             _localInputManager.IsAiming = false;
         }
         else
             _aiming = false;
    }

    /// <summary>
    /// Auto modes read the held flag without clearing it, so fire continues while it stays set;
    /// single-press modes clear the flag so one press yields one shot.
    /// </summary>
    bool isFiring()
    {
        if (_localWeaponFireMode == FireMode.Auto || _localWeaponFireMode == FireMode.Shotgun_Auto)
        {
            if (_localInputManager.IsShootingAuto)
                return true;
        }
        else if (_localWeaponFireMode == FireMode.Semi || _localWeaponFireMode == FireMode.Shotgun_Semi || _localWeaponFireMode == FireMode.Burst || _localWeaponFireMode == FireMode.Knife)
        {
            if (_localInputManager.IsShootingNormal)
            {
                _localInputManager.IsShootingNormal = false;
                return true;
            }
        }

        return false;
    }

    void Shooting()
    {
        if (_localWeaponFireMode == FireMode.Auto || _localWeaponFireMode == FireMode.Semi)
            NormalShooting();
        else if (_localWeaponFireMode == FireMode.Shotgun_Auto || _localWeaponFireMode == FireMode.Shotgun_Semi)
            ShotGunShot();
        else if (_localWeaponFireMode == FireMode.Burst)
            BurstShot();
        else if (_localWeaponFireMode == FireMode.Knife)
            Knife();
    }

    /// <summary>
    /// The knife uses no ammo; the hit check runs by name after _knifeMethodInvokeTime so it can
    /// line up with the swing animation.
    /// </summary>
    void Knife()
    {
        _nextFireTime = _fireRate + Time.time;
        _firingTime = 0.1f + Time.time;
        _localWeaponAnimations.PlayShootingAnimation(_aiming);
        Invoke("attackWithKnife", _knifeMethodInvokeTime);
    }

    /// <summary>
    /// A straight centre-screen ray limited to _knifeHitDistance, with no spread applied.
    /// </summary>
    void attackWithKnife()
    {
        Vector3 _direction = _mainCamera.transform.TransformDirection(Vector3.forward);
        Vector3 _origin = _mainCamera.transform.position;

        Ray _theRay = new Ray(_origin, _direction);

        RaycastHit _localHit;

        if (Physics.Raycast(_theRay, out _localHit, _knifeHitDistance, _localCullingMask))
            if (_applyDemage)
                applyDemage(_localHit);
    }

    void NormalShooting()
    {
        _nextFireTime = _fireRate + Time.time;
        _firingTime = 0.1f + Time.time;
        // The magazine loses one round and is clamped at 0; the text is refreshed after the
        // raycast.
        _remaingingAmmoCount--;
        _remaingingAmmoCount = _remaingingAmmoCount <= 0 ? 0 : _remaingingAmmoCount;
        FireOneShot();
        setBulleToMagzineRatioText();

        StartCoroutine(FireEffects());
        _localWeaponAnimations.PlayShootingAnimation(_aiming);
        PlayRecoil();

    }

    void ShotGunShot()
    {
        _nextFireTime = _fireRate + Time.time;
        _firingTime = 0.1f + Time.time;
        _remaingingAmmoCount--;
        _remaingingAmmoCount = _remaingingAmmoCount <= 0 ? 0 : _remaingingAmmoCount;

        // Each pellet calls FireOneShot separately, so every pellet gets its own random spread,
        // damage, impulse and tracer.
        for (int _i = 0; _i < _pelletCount; _i++)
        {
            FireOneShot();
        }

        setBulleToMagzineRatioText();

        StartCoroutine(FireEffects());
        _localWeaponAnimations.PlayShootingAnimation(_aiming);
        PlayRecoil();

    }

    /// <summary>
    /// Only the start of the burst is gated; each shot then waits _fireRate inside the coroutine.
    /// </summary>
    void BurstShot()
    {
        StartCoroutine(Burst());
        _nextFireTime = _fireRate + Time.time;
    }

    /// <summary>
    /// Each burst shot uses one round; the burst ends early when the magazine runs out.
    /// </summary>
    IEnumerator Burst()
    {
        // Example: _burstCount 3 with 2 rounds loaded fires 2 shots, then the loop stops because
        // the magazine is empty.
        for (int _i = 0; _i < _burstCount && _remaingingAmmoCount > 0; _i++)
        {
            FireOneShot();
            _firingTime = 0.1f + Time.time;
            _remaingingAmmoCount--;
            _remaingingAmmoCount = _remaingingAmmoCount <= 0 ? 0 : _remaingingAmmoCount;
            setBulleToMagzineRatioText();

            StartCoroutine(FireEffects());
            _localWeaponAnimations.PlayShootingAnimation(_aiming);
            PlayRecoil();
            yield return new WaitForSeconds(_fireRate);
        }
    }

    /// <summary>
    /// The recoil timer is passed divided by 10, so the default 0.1 reaches the camera as 0.01.
    /// </summary>
    void PlayRecoil()
    {
        if (_recoil)
            _localCameraAnimations.PlayRecoil(
                _aiming, 
                _recoilIntensity,
                _recoilIntensityAiming,
                _minSideWayRecoil,
                _maxSideWayRecoil, 
                _recoilTimer / 10.0f, 
                _weaponKickBack, 
                _weaponKick,
                _limitUpWardRecoil,
                _maxUpWardRecoil
            );
    }

    /// <summary>
    /// The steps run in sequence in one coroutine, so the shell waits for the 0.03 s muzzle flash
    /// plus _delayToInstantiateShell before it spawns.
    /// </summary>
    IEnumerator FireEffects()
    {
        if (_weaponMuzzle)
        {
            _weaponMuzzleParticle.SetActive(true);
            // A random roll around the muzzle axis makes consecutive flashes look different.
            _weaponMuzzleParticle.transform.localRotation = Quaternion.Euler(new Vector3(_xOffset, _yOffset, Random.Range(0f, 360f)));
            yield return new WaitForSeconds(0.03f);
            _weaponMuzzleParticle.SetActive(false);
        }

        if (_smoke)
        {
            GameObject _localSmokeParticle = Instantiate(_weaponSmokeParticle, _smokeTransform.position, _smokeTransform.rotation) as GameObject;
            Destroy(_localSmokeParticle, 2);
        }

        if (_shells && _shellEjactionTransform != null && _shellPrefab != null)
        {
            yield return new WaitForSeconds(_delayToInstantiateShell);
            GameObject _shellClone = Instantiate(_shellPrefab, _shellEjactionTransform.position, _shellEjactionTransform.rotation) as GameObject;
            // Shells are thrown along their own right axis with a random speed between the min and
            // max ejection values, and removed after 1 s.
            _shellClone.GetComponent<Rigidbody>().velocity = (_shellClone.transform.right * Random.Range(_minEjactionForce, _maxEjactionForce));
            Destroy(_shellClone, 1f);
        }

    }

    /// <summary>
    /// The tracer is launched by a single impulse and destroyed after _lifeTime, which FireOneShot
    /// sets to roughly the travel time to the hit point.
    /// </summary>
    void Tracer(Vector3 _tracerDirection, float _lifeTime)
    {
        if (_tracer)
        {
            GameObject _bulletTracer = Instantiate(_bulletTracerPrefab, _tracerTransform.position, _tracerTransform.rotation) as GameObject;
            _bulletTracer.GetComponent<Rigidbody>().AddForce(_tracerDirection * _tracerSpeed, ForceMode.Impulse);
            Destroy(_bulletTracer, _lifeTime);
        }
    }

    void Reload()
    {
        if (_localWeaponReloadStyle == ReloadStyle.Magzines)
            StartCoroutine(ReloadMagzine());
        else if (_localWeaponReloadStyle == ReloadStyle.BulletByBullet)
            StartCoroutine(_bulletByBulletReload = ReloadBulletByBullet());
    }

    /// <summary>
    /// Each round is added halfway through its insert animation, so an interruption after the
    /// midpoint keeps that round.
    /// </summary>
    IEnumerator ReloadBulletByBullet()
    {
        _reloading = true;
        _localWeaponAnimations.PlayStartReload();
        yield return new WaitForSeconds(_localWeaponAnimations.GetStartReloadTime());
        // The loop ends when the magazine is full, the reserve is empty, or _reloading has been
        // cleared by an interrupting fire press.
        while (_remaingingAmmoCount < _magzineSize && _remaingMagzineCount > 0 && _reloading)
        {
            _localWeaponAnimations.PlayInsertReload();
            yield return new WaitForSeconds(_localWeaponAnimations.GetInsertBulletTime() / 2f);

            if (_reloading)
            {
                _remaingingAmmoCount++;
                // With infinite ammo rounds are added without touching the reserve.
                if (!_infiniteAmmo)
                    _remaingMagzineCount--;
                setBulleToMagzineRatioText();
            }

            yield return new WaitForSeconds(_localWeaponAnimations.GetInsertBulletTime() / 2f);
        }

        // Reaching here with _reloading still set means the loop ended naturally, so the closing
        // animation is started here.
        if (_reloading)
        {
            StartCoroutine(StopReloadBulletByBullet());
            StopCoroutine(ReloadBulletByBullet());
        }
    }

    IEnumerator StopReloadBulletByBullet()
    {
        // Blocks firing and reloading until the stop animation has had time to play.
        _nextReloadTime = _localWeaponAnimations.GetStopReloadTime() + Time.time;
        _reloading = false;
        _localWeaponAnimations.PlayStopReload();
        yield return new WaitForSeconds(_localWeaponAnimations.GetStopReloadTime());
    }

    void UpdateUI()
    {
        _localCrossManager.ShowCrossHair(!_aiming);
        _localCrossManager.SetCrossHairType(_localCrossHairStyle);
        _localCrossManager.SetCrossHairColor(TargetInfo());
        // The crosshair receives the spread scaled down by 10, so a spread of 4 becomes 0.4.
        _localCrossManager.SetCrossSpread(_spread / 10f);
    }

    void applyDemage(RaycastHit _localHit)
    {
        // Objects on layer 9 receive an ApplyDamage message and blood particles; everything else
        // gets generic impact particles.
        if (_localHit.collider.gameObject.layer == 9)
        {
            // DontRequireReceiver lets the message pass silently when the hit object has no
            // ApplyDamage handler.
            _localHit.collider.gameObject.SendMessage("ApplyDamage", _weaponDemage, SendMessageOptions.DontRequireReceiver);
            // FromToRotation aligns the particle's up axis with the surface normal; the clone is
            // destroyed after 2 s.
            GameObject _localBloodClone = Instantiate(_bloodImpactParticles, _localHit.point, Quaternion.FromToRotation(Vector3.up, _localHit.normal)) as GameObject;
            Destroy(_localBloodClone, 2f);
        }
        else
        {
            GameObject _localGenericClone = Instantiate(_genericImpactParticleReference, _localHit.point, Quaternion.FromToRotation(Vector3.up, _localHit.normal)) as GameObject;
            Destroy(_localGenericClone, 2f);
        }
    }

    void FireOneShot(bool _shotGunFire = false)
    {
        // Sniper weapons cast from the scope camera so shots follow what the scope shows.
        Camera _cam = _isSniper ? _sniperScopeCamera : _mainCamera;
        // The local spread vector is turned into world space by the camera's rotation.
        Vector3 _direction = _cam.transform.TransformDirection(ShotDirection());
        Vector3 _origin = _cam.transform.position;

        Ray _theRay = new Ray(_origin, _direction);

        RaycastHit _localHit;
        // A miss keeps the 2 s default tracer lifetime.
        float _tracerTime = 2f;

        if (Physics.Raycast(_theRay, out _localHit, _weaponRange, _localCullingMask))
        {
            if (_applyDemage)
                applyDemage(_localHit);

            if (_localHit.collider.GetComponent<Rigidbody>() != null)
                _localHit.collider.GetComponent<Rigidbody>().AddForce(_direction * _shotForce, ForceMode.Impulse);

            // Example: a hit at 50 m with tracer speed 200 gives a tracer lifetime of 0.25 s.
            _tracerTime = _localHit.distance / _tracerSpeed;
        }

        Tracer(_direction, _tracerTime);
    }

    /// <summary>
    /// With distance falloff the random damage scales linearly down to 0 at full range; damage
    /// between 20 and 40 at 25 m of a 100 m range becomes 15 to 30.
    /// </summary>
    float GetWeaponDemage(float _distance)
    {
        if (_localWeaponDemageMode == DemageMode.ConstantDemange)
            return Random.Range(_minDemage, _maxDemage);
        else
            return Random.Range(_minDemage, _maxDemage) * (1 - _distance / _weaponRange);
    }

    /// <summary>
    /// Offsets are random in ±0.01 times spread / 1.5 on each axis before the forward 1; spread 6
    /// gives at most ±0.04, about 2.3 degrees off centre.
    /// </summary>
    Vector3 ShotDirection()
    {
        float _x = Random.Range(-0.010f, 0.010f) * _spread / 1.5f;
        float _y = Random.Range(-0.010f, 0.010f) * _spread / 1.5f;

        return new Vector3(_x, _y, 1);
    }

    /// <summary>
    /// Casts along the centre of the main camera every frame, within weapon range and the culling
    /// mask, to colour the crosshair: red for layer 9, black for objects tagged "Explosives", white
    /// otherwise or on a miss.
    /// </summary>
    Color TargetInfo()
    {
        Vector3 _direction = _mainCamera.transform.TransformDirection(Vector3.forward);
        Vector3 _origin = _mainCamera.transform.position;

        Ray _theRay = new Ray(_origin, _direction);

        RaycastHit _localHit;


        if (Physics.Raycast(_theRay, out _localHit, _weaponRange, _localCullingMask))
        {
            if (_localHit.collider.gameObject.layer == 9)
                return Color.red;
            else if (_localHit.collider.tag == "Explosives")
                return Color.black;
            else
                return Color.white;
        }
        else
            return Color.white;
    }

    float GetHideTime()
    {
        return _localWeaponAnimations.GetHideTime();
    }

    public void Select()
    {
        StartCoroutine(DrawWeapon());
    }

    /// <summary>
    /// The weapon accepts no input until the draw animation time has passed; then both the manager
    /// and this weapon are marked ready.
    /// </summary>
    IEnumerator DrawWeapon()
    {
        _localWeaponAnimations.PlayDrawAnimation();
        yield return new WaitForSeconds(_localWeaponAnimations.GetDrawTime());
        _localWeaponManager._ready = true;
        _weaponActive = true;
    }

    /// <summary>
    /// Clears the same state as Deselect but skips the hide animation and deactivates this
    /// GameObject at once, without asking the manager to enable another weapon.
    /// </summary>
    void FastDeselectWeapon()
    {
        _localCrossManager.ShowCrossHair(false);
        _aiming = false;
        _localFPSControl.isAiming = false;
        _localFPSControl._canVault = false;
        _localCameraAnimations._isFiring = false;
        _reloading = false;
        StopCoroutine(ReloadMagzine());
        _weaponActive = false;
        _localWeaponAnimations.StopReload();
        _localWeaponManager._ready = false;
        DisableWeaponStatus(false);
    }

    /// <summary>
    /// Whether the magazine was empty selects the reload animation and its length.
    /// </summary>
    IEnumerator ReloadMagzine()
    {
        _reloading = true;
        _localWeaponAnimations.PlayReloadAnimation(_remaingingAmmoCount == 0);
        yield return new WaitForSeconds(_localWeaponAnimations.GetReloadTime(_remaingingAmmoCount == 0));

        // If the weapon was deselected during the wait, no rounds move, but _reloading is still
        // cleared and the text refreshed.
        if (_weaponActive)
        {
            if (!_infiniteAmmo)
            {
                // Example: 10 loaded, 50 reserve, size 30 gives 60 > 30, so 20 rounds move and the
                // result is 30 / 30. With 10 loaded and 15 reserve the sum 25 fits, giving 25 / 0.
                if (_remaingingAmmoCount + _remaingMagzineCount > _magzineSize)
                {
                    _remaingMagzineCount -= (_magzineSize - _remaingingAmmoCount);
                    _remaingingAmmoCount = _magzineSize;
                }
                else
                {
                    _remaingingAmmoCount += _remaingMagzineCount;
                    _remaingMagzineCount = 0;
                }
            }
            else
                _remaingingAmmoCount = _magzineSize;
        }
        _reloading = false;
        setBulleToMagzineRatioText();
    }

    void setBulleToMagzineRatioText()
    {
        // Shows loaded rounds, then reserve rounds, for example "30/90".
        _dummyAmmoCount.text = _remaingingAmmoCount + "/" + _remaingMagzineCount;
    }

    /// <summary>
    /// State is cleared at once so Update stops handling input immediately; the hide animation and
    /// the hand-off run in DeselectWeapon.
    /// </summary>
    public void Deselect()
    {
        _localCrossManager.ShowCrossHair(false);
        _aiming = false;
        _localFPSControl.isAiming = false;
        _localFPSControl._canVault = false;
        _localCameraAnimations._isFiring = false;
        _reloading = false;
        _weaponActive = false;
        StartCoroutine(DeselectWeapon());
    }

    IEnumerator DeselectWeapon()
    {
        _localWeaponAnimations.StopReload();
        StopCoroutine(ReloadMagzine());
        _localWeaponAnimations.PlayHideAnimation();
        yield return new WaitForSeconds(_localWeaponAnimations.GetHideTime());
        _localWeaponManager._ready = false;
        // The manager is told to enable the next weapon before this GameObject is deactivated,
        // since deactivation ends this coroutine's owner.
        _localWeaponManager.EnableWeapon();
        DisableWeaponStatus(false);
    }

    void DisableWeaponStatus(bool _status)
    {
        gameObject.SetActive(_status);
    }

    public float GetVaultTime()
    {
        return _localWeaponAnimations.GetVaultTime();
    }

    public void PlayVaultAnimation()
    {
        // Fire, reload and aim stay blocked until the vault animation time has passed.
        _nextVaultTime = _localWeaponAnimations.GetVaultTime() + Time.time;
        _localWeaponAnimations.PlayVaultAnimation();
    }

    void DisableAbbreationForKnife()
    {
        // For weapon ID 0 the vignette is made fully transparent and the field of view reset to 50
        // on enable, so no aim zoom carries over from the previous weapon.
        if (_weaponID == 0 && _focusVignetteAndChromaticAbbreation != null)
        {
            _focusVignetteAndChromaticAbbreation.color = new Color(_focusVignetteAndChromaticAbbreation.color.r, _focusVignetteAndChromaticAbbreation.color.g, _focusVignetteAndChromaticAbbreation.color.b, 0f);
            _mainCamera.fieldOfView = 50f;
        }
    }
}
