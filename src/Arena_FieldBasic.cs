/*
 * Starts an arena battle by making each assigned character appear and by activating and playing
 * the battle particles.
 */
using UnityEngine;

public class Arena_FieldBasic : MonoBehaviour 
{
	public Arena_Character[] characters;
	public Animator FieldBGAni;
	public TweenAlpha tweenalpha_startspr;
	public TweenAlpha tweenalpha_screenFXspr;
	public ParticleSystem particle_battle;
	
	
	void Start()
	{

	}
	
	public void PlayBattle()
	{
		foreach(Arena_Character p in characters )
			p.Appear();

		particle_battle.gameObject.SetActive( true );
		particle_battle.Play();
	}
}
