// Stands in for the outside FPS and sniper kits: only the members the scripts use. The FPS kit's
// player and weapons are empty components; the sniper kit keeps its first-fire and zoom state.
using UnityEngine;

public class FPSPlayer : MonoBehaviour { }
public class PlayerWeapons : MonoBehaviour { }
public class WeaponBehavior : MonoBehaviour { }

public class FPSInputController : MonoBehaviour
{
	public static bool firstFire;
}

public class Gun : MonoBehaviour
{
	public static bool gunIsZoomed;
	public int IndexZoom;
}

public class GunHanddle : MonoBehaviour
{
	public void Zoom() { Gun.gunIsZoomed = !Gun.gunIsZoomed; }
}
