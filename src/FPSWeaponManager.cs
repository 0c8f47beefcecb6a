/*
 * Moves a selection index through weapon slots 0 to 4, keeping a weapon inventory and a parallel
 * array of icon objects in step with it. Start activates and selects the weapon at the starting
 * index. Each switch handler runs only while _ready is true and clears it first, then deselects
 * the current weapon, hides its icon, moves the index and shows the new icon. Another switch is
 * accepted only once _ready is set true again.
 */
using UnityEngine;

public class FPSWeaponManager : MonoBehaviour
{
    [SerializeField]
    private int _currentSelectedWeapon = 3;
    [SerializeField]
   
    [Header("Inventory")]
    private FPSWeapon[] _weaponsInventory = null;
    [SerializeField]
    private GameObject[] _weaponicons;

    /// <summary>
    /// Gates all three switch handlers; each clears it, and nothing in this class sets it back to
    /// true.
    /// </summary>
    public bool _ready = false;

    void Start()
    {
        EnableWeapon();
    }

    public void OnSwitchWeapon()
    {
        if (!_ready)
            return;

        _ready = false;
        int localW = _currentSelectedWeapon;
        // Stepping forward from index 4 wraps to 0, so from the default 3 the index goes 3 → 4 →
        // 0.
        localW = localW + 1 > 4 ? 0 : _currentSelectedWeapon + 1;
        _weaponsInventory[_currentSelectedWeapon].Deselect();
        _weaponicons[_currentSelectedWeapon].SetActive(false);
        _currentSelectedWeapon = localW;
        _weaponicons[_currentSelectedWeapon].SetActive(true);
    }

    public void EnableWeapon()
    {
        // The weapon's GameObject is activated before Select is called on it.
        _weaponsInventory[_currentSelectedWeapon].gameObject.SetActive(true);
        _weaponsInventory[_currentSelectedWeapon].Select();

       
    }

    public void OnNextWeapon()
    {
        if (!_ready)
            return;

        _ready = false;
        int localW = _currentSelectedWeapon;
        // Same wrap rule as OnSwitchWeapon: 4 steps forward to 0.
        localW = localW + 1 > 4 ? 0 : _currentSelectedWeapon + 1;
        _weaponsInventory[_currentSelectedWeapon].Deselect();
        _weaponicons[_currentSelectedWeapon].SetActive(false);
        _currentSelectedWeapon = localW;
        _weaponicons[_currentSelectedWeapon].SetActive(true);

    }

    public void OnPreviousWeapon()
    {
        if (!_ready)
            return;

        _ready = false;
        int localW = _currentSelectedWeapon;
        // Stepping back from index 0 wraps to index 4.
        localW = localW - 1 < 0 ? 4 : _currentSelectedWeapon - 1;
        _weaponsInventory[_currentSelectedWeapon].Deselect();
        _weaponicons[_currentSelectedWeapon].SetActive(false);
        _currentSelectedWeapon = localW;
        _weaponicons[_currentSelectedWeapon].SetActive(true);

    }
}
