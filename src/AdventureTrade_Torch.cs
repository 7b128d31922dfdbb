/*
 * Lights the torch particle systems with an effect chosen by IllusionType. TurnTorchesOn stops any
 * running torch coroutine and all torches, then starts AnimateTorches. For a Real type,
 * AnimateTorches resizes the first three torches so one burns larger and rises faster; it then
 * waits a frame, plays the sound and starts the chosen particle systems.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdventureTrade_Torch : MonoBehaviour 
{
	//-------------------------------------------------

	public TweenAlpha ta_light;

	/// <summary>
	/// The Real types index torches 0 to 2, so at least three must be assigned.
	/// </summary>
	public ParticleSystem[] torches;

	//-------------------------------------------------	
	// inner;

	public enum IllusionType : int
	{
		Real_01 = 0,
		Real_02,
		Real_03,

		Fake_01,
		Fake_02,
		Fake_03
	}

	/// <summary>
	/// Held so a new call can stop an animation that has not reached its Play step.
	/// </summary>
	Coroutine pCoroutine;

	//-------------------------------------------------	


	//--------
	//	public method
	//--------

	public void TurnTorchesOn( IllusionType type )
	{
		if( pCoroutine != null )
		{
			StopCoroutine( pCoroutine );
			pCoroutine = null;
		}

		TurnTorchesOff();

		pCoroutine = StartCoroutine( AnimateTorches(type) );
		
	}



	//--------
	//	coroutines
	//--------

	IEnumerator AnimateTorches( IllusionType type )
	{
		ParticleSystem[] targets = null;

		// The Real types pick the emphasised torch. A Fake type lights every torch as it is.
		switch( type )
		{
			default :
			{
				// Fake types play every torch with whatever size and gravity the systems already
				// have, including values left by an earlier Real call, since those settings are
				// written onto the shared systems.
				targets = torches;
			}
			break;

			case IllusionType.Real_01 :
			{
				//		center << left << right

				targets    = new ParticleSystem[3];
				targets[0] = torches[0];
				targets[1] = torches[1];
				targets[2] = torches[2];

				// A negative gravity modifier makes particles rise. Here torch 0 gets double the
				// size and the strongest lift; Real_02 emphasises torch 2 and Real_03 emphasises
				// torch 1.
				targets[0].startSize = 0.02f;		targets[0].gravityModifier = -0.003f;
				targets[1].startSize = 0.01f;		targets[1].gravityModifier = -0.0015f;
				targets[2].startSize = 0.01f;		targets[2].gravityModifier = -0.0015f;
			}
			break;

			case IllusionType.Real_02 :
			{
				//		left << center << right
				
				targets    = new ParticleSystem[3];
				targets[0] = torches[0];
				targets[1] = torches[1];
				targets[2] = torches[2];

				targets[0].startSize = 0.01f;		targets[0].gravityModifier = -0.002f;
				targets[1].startSize = 0.01f;		targets[1].gravityModifier = -0.0015f;
				targets[2].startSize = 0.02f;		targets[2].gravityModifier = -0.003f;
			}
			break;

			case IllusionType.Real_03 :
			{
				//		left << right << center

				targets    = new ParticleSystem[3];
				targets[0] = torches[0];
				targets[1] = torches[1];
				targets[2] = torches[2];

				targets[0].startSize = 0.01f;		targets[0].gravityModifier = -0.002f;
				targets[1].startSize = 0.02f;		targets[1].gravityModifier = -0.003f;
				targets[2].startSize = 0.01f;		targets[2].gravityModifier = -0.002f;
			}
			break;
		}

		// Playing is deferred one frame, after the Stop calls from TurnTorchesOff.
		yield return 0;

		Singleton< SoundPool >.instance.PlayAudio( Singleton< SoundPool >.instance.snd_trade_torch_on );

		foreach( var p in targets )
			p.Play();

	}



	//--------
	//	public method
	//--------

	public void TurnTorchesOff()
	{
		// Stops every torch, not just the ones the last type lit.
		foreach( var p in torches )
			p.Stop();
	}
}
