// Stands in for the outside kit's damage receiver on enemies: ApplyDamage (sent by the weapons)
// lowers its hit points; at zero its dead replacement is put where it stood and the enemy is destroyed.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 100f;
	public GameObject deadReplacement;

	void ApplyDamage(float damage)
	{
		if (hitPoints <= 0f) return;
		hitPoints -= damage;
		if (hitPoints > 0f) return;
		if (deadReplacement != null)
			Instantiate(deadReplacement, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
