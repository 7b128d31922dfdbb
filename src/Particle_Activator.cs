/*
 * Activates the object of each listed particle system and emits a single particle from it.
 */
using UnityEngine;

public class Particle_Activator : MonoBehaviour
{
	public ParticleSystem[] particles;
	public float stoptime = 1f;
	public void Active()
	{
		foreach(ParticleSystem particle in particles)
		{
			particle.gameObject.SetActive(true);
			particle.Emit(1);
		}
	}
}
