/*
 * Keeps the player's health and reacts to each hit passed to ApplyDemage. Each hit lowers the
 * health, scales the health bar, spawns a pain-fade overlay, and plays a hit animation and a
 * random hit sound. When health reaches zero, it sets a shared game flag, turns on the death
 * camera and hides the listed objects. After that, further hits are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomHealth : MonoBehaviour
{
    [SerializeField]
    [Header("General References")]
    Texture2D _painFadeTexture;
    [SerializeField]
    Image _healthForeGroundImage;
    [SerializeField]
    Color _painFadeColor;
    [SerializeField]
    GameObject _painFade;
    [SerializeField]
    FPSAnimations _localPlayerAnimations;
    [SerializeField]
    GameObject _deathCamera;
    [SerializeField]
    GameObject[] _objectsToDisable;
    [SerializeField]
    [Header("Player Health")]
    float _maxPlayerHealth;
    [SerializeField]
    [Header("Demage Infliction Sounds")]
    AudioClip[] _localDemageClips;
    [SerializeField]
    [Header("Demage Audio Source")]
    FPSAudioManager _localAudioManager;
    [SerializeField]
    [Range(0, 1)]
    float _volume;
    float _currentHealth;
    bool _playerDeath;
    Color _localPainColor;
    
    void Start()
    {
        // Health starts at the maximum here, so a hit that arrives before Start runs subtracts
        // from zero instead.
        _currentHealth = _maxPlayerHealth;
    }
    bool _deathCalled;
    public void ApplyDemage(float _demage)
    {
        if (_playerDeath)
            return;
        _currentHealth -= _demage;
        _playerDeath = _currentHealth <= 0 ?   true : false;
        float _healthRatio = _currentHealth / _maxPlayerHealth;
        // The bar's width follows the health ratio: for example, 75 health left of 100 gives an x
        // scale of 0.75. A negative ratio is held at 0.
        _healthForeGroundImage.transform.localScale = new Vector3((_healthRatio < 0 ? 0 : _healthRatio), 1, 1);
        GameObject _painFadeclone = Instantiate(_painFade);

        _localPainColor = _painFadeColor;
        // The overlay's alpha grows with the damage: for example, 2 damage gives an alpha of 0.4.
        _localPainColor.a = (_demage / 5);
        _painFadeclone.GetComponent<PainFade>().FadeIn(_localPainColor, _painFadeTexture, .75f);
        _localPlayerAnimations.OnPlayerHit();
        _localAudioManager.PlayBulletHitSound(_localDemageClips[Random.Range(0, _localDemageClips.Length)], _volume);
        if (_healthRatio <= 0)
        {
            GameController_TLC.isPlayerHealthEnded = true;
            _deathCamera.SetActive(true);
            foreach (GameObject _go in _objectsToDisable)
                _go.SetActive(false);
            _deathCalled = true;
        }
    }
}
