/*
 * Turns the sprite assigned in the inspector gray when the behaviour starts.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
	public UISprite spr_test;

	private void Start()
	{
		spr_test.GrayScale(true);
	}
}
