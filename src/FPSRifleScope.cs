using UnityEngine;

/// <summary>
/// Marks a weapon's rifle scope; FPSWeapon only holds a reference to it.
/// </summary>
public class FPSRifleScope : MonoBehaviour
{
}
