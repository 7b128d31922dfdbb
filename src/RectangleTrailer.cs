/*
 * Turns a trail effect on or off by playing or stopping the particle system and setting the
 * animator's tTrail or tIdle trigger.
 */
using UnityEngine;

public class RectangleTrailer : MonoBehaviour 
{
	//--------------------------------------------------------------------------------
	// attributes
	public Animator animator;
	public ParticleSystem ps;

	//--------------------------------------------------------------------------------

	public void Enable()
	{
		ps.Play();
		animator.SetTrigger( "tTrail" );
	}

	//--------------------------------------------------------------------------------

	public void Disable()
	{
		ps.Stop();
		animator.SetTrigger( "tIdle" );
	}
	
}
