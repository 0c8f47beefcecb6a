/*
 * Plays or stops every particle system under a shared EffectSettings component when that
 * component's IsVisible flag changes. Start locates the component, caches its particle systems
 * once and records the starting flag. Update then compares the flag with the last value seen and
 * acts only on a change.
 */
using UnityEngine;

/// <summary>
/// Enables particles when the object is visible
/// </summary>


public class FadeInOutParticles : MonoBehaviour {


	private EffectSettings effectSettings;


	private ParticleSystem[] particles;
	private bool oldVisibleStat;



	/// <summary>
	/// Searches the nearest parent's whole subtree first, then each higher ancestor's, so a match
	/// on a sibling branch wins over one further up. At the root it returns and leaves the field
	/// unchanged.
	/// </summary>
	private void GetEffectSettingsComponent(Transform tr)
	{
		if(tr.parent==null)
		{
			return;
		}
		Transform parentTr=tr.parent;
		effectSettings= parentTr.GetComponentInChildren<EffectSettings>();
		if(effectSettings==null)
		{
			GetEffectSettingsComponent(parentTr);
		}

	}
	void Start () {
		GetEffectSettingsComponent(this.transform);

		particles = effectSettings.GetComponentsInChildren<ParticleSystem>();
		oldVisibleStat = effectSettings.IsVisible;


	}
	void Update () {
		if(effectSettings.IsVisible!=oldVisibleStat)
		{
			if(effectSettings.IsVisible)
			{
				foreach(ParticleSystem prt in particles)
				{
					if(effectSettings.IsVisible)
					{
						prt.Play();
						prt.enableEmission = true;
					}
				}
			}
			else
			{
				foreach(ParticleSystem prt in particles)
				{
					if(!effectSettings.IsVisible)
					{
						prt.Stop();
						prt.enableEmission = false;
					}
				}
			}
		}
		// Stored every frame so each flip is handled once and not repeated on later frames.
		oldVisibleStat = effectSettings.IsVisible;
	}
}
