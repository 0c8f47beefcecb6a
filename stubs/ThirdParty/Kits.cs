// Stands in for the outside FPS and sniper kits: only the members the scripts use. The FPS kit's
// player and weapons are empty components; the sniper kit keeps its first-fire and zoom state, and
// its gun takes the shot the host sends.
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

	// The kit's shot, as the host sends it (`click M24_Gun Fire <object>`): the first one sets
	// first fire and tells ImpFunctions; the object named takes the hit, none named is a miss.
	void Fire(string target)
	{
		if (!FPSInputController.firstFire)
			GameObject.Find("ImpFunctions").SendMessage("FirstFireDone", null, SendMessageOptions.DontRequireReceiver);
		FPSInputController.firstFire = true;
		if (target != null)
			GameObject.Find(target).SendMessage("ApplyDamage", 100f, SendMessageOptions.DontRequireReceiver);
	}
}

public class GunHanddle : MonoBehaviour
{
	public void Zoom() { Gun.gunIsZoomed = !Gun.gunIsZoomed; }
}
