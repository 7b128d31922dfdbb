/*
 * Controls one hero figure in an arena. Setting builds the figure from a hero's sprite parts.
 * Appear sizes the footwalk sprite to the figure, parents the figure under it, starts the entry
 * tween after a random delay and begins an idle bounce loop. PlayFrameOut and PlayWin end the run,
 * with isdead keeping a fallen figure from also winning; Finish stops the idle loop.
 */
using UnityEngine;
using System.Collections;

public class Arena_Character : MonoBehaviour 
{
	public UISprite spr_footwalk;
	public Character character;
	/// <summary>
	/// These ratios scale the figure's bottom sprite into the footwalk sprite's size in
	/// CalculateSize.
	/// </summary>
	public float sizeRatio_X = 4.0f;
	public float sizeRatio_Y = 4.0f;
	public TweenPosition tweenposition;
	private TweenAlpha tweenalpha;
	private bool isdead;
	private Coroutine randomActionCoroutine;


	void Awake()
	{
		// The fade is created here but left disabled until FrameOut starts it; it waits 0.5 s,
		// then reaches full transparency 0.5 s later.
		tweenalpha = gameObject.AddComponent<TweenAlpha>();
		tweenalpha.from = 1.0f;
		tweenalpha.to = 0.0f;
		tweenalpha.duration = 0.5f;
		tweenalpha.delay = 0.5f;
		tweenalpha.enabled = false;
	}

	public void Setting( int id )
	{
		hero_namedTable.Row info = Singleton<CSVDataManager>.instance.GetHero( id );
		
		if( info == null )
			return;
		
		// Each part maps to the hero image name plus a suffix, so an img of "h" gives "h_head",
		// "h_top" and so on.
		System.Collections.Generic.Dictionary<TheLogData.Character_Parts, string> sprs = new System.Collections.Generic.Dictionary<TheLogData.Character_Parts, string>();
		
		sprs.Add( TheLogData.Character_Parts.Parts_Head, info.img + "_head" );
		sprs.Add( TheLogData.Character_Parts.Parts_HeadBack, info.img + "_head_back" );
		sprs.Add( TheLogData.Character_Parts.Parts_Mid, info.img + "_top" );
		sprs.Add( TheLogData.Character_Parts.Parts_Bottom, info.img + "_bot" );
		sprs.Add( TheLogData.Character_Parts.Parts_ETC, info.img + "_etc" ); // up to client cny 1.3version
		
		character.SetCharacterImage( sprs, 0, 0 );
	}


	public void Init()
	{
		spr_footwalk.transform.localEulerAngles = new Vector3( 0, 0, 0 );
		character.transform.localEulerAngles = new Vector3( 0, 0, 0 );

		spr_footwalk.enabled = true;
		// Restores full opacity after an earlier frame-out.
		tweenalpha.value = 1;
		tweenposition.ResetToBeginning();
	}

	public void Appear()
	{
		isdead = false;
		
		// The figure sits under this transform while its pivots are reset and its size measured,
		// then moves under the footwalk sprite so it follows that sprite's animation.
		character.transform.parent = transform;
		character.ResetBottomPivot();
		character.ResetHorizontalPivot();
		CalculateSize();
		
		character.transform.parent = spr_footwalk.transform;
		spr_footwalk.GetComponent<Animator>().enabled = true;
		
		tweenposition.delay = Random.Range( 0.0f, 1.0f );

		EventDelegate evtdel = new EventDelegate( this, "OnFinishedAppear" );
		// oneShot removes the delegate after it fires, so repeated Appear calls do not stack
		// callbacks.
		evtdel.oneShot = true;
		tweenposition.onFinished.Add( evtdel );

		tweenposition.PlayForward();
		
		randomActionCoroutine = StartCoroutine( RandomAction() );
	}

	public void PlayFrameOut()
	{
		// Only the first frame-out after an Appear plays; later calls are ignored.
		if( !isdead )
		{
			isdead = true;
			StartCoroutine( FrameOut( Random.Range( 0.0f, 1.0f ) ) );
		}
	}

	private System.Collections.IEnumerator FrameOut( float delay )
	{
		yield return new WaitForSeconds( delay );
		// The arena audio object is looked up on each death, and the sound is skipped if none
		// exists.
		Arena_Personal_Audio audiofx = FindObjectOfType<Arena_Personal_Audio>();
		if( audiofx != null )
		{
			audiofx.PlayAudio( "snd_arena_die" );
		}
		spr_footwalk.GetComponent<Animator>().Play("Character_FrameOut");
		tweenalpha.ResetToBeginning();
		tweenalpha.PlayForward();
	}

	public void PlayWin( Vector3 pos )
	{
		if( !isdead )
		{
			StartCoroutine( Win( pos ) );
		}
	}

	private System.Collections.IEnumerator Win( Vector3 pos )
	{
		// After 2 s the footwalk sprite is hidden, its animator stopped and the sprite moved to
		// pos.
		yield return new WaitForSeconds(2.0f);
		spr_footwalk.enabled = false;
		spr_footwalk.GetComponent<Animator>().enabled = false;
		spr_footwalk.transform.localPosition = pos;
	}

	public void OnFinishedAppear()
	{
		spr_footwalk.GetComponent<Animator>().Play("CharacterRunning_Bounce");
	}

	public void Finish()
	{
		if( randomActionCoroutine != null )
		{
			StopCoroutine( randomActionCoroutine );
			randomActionCoroutine = null;
		}
	}

	private System.Collections.IEnumerator RandomAction()
	{
		while(true)
		{
			// The integer Range excludes 6, so the roll is 0 to 5 and a bounce plays with a
			// one-in-six chance every 5 s.
			if( Random.Range( 0, 6) == 5 )
			{
				spr_footwalk.GetComponent<Animator>().Play("CharacterRunning_Bounce");
			}
			
			yield return new WaitForSeconds(5.0f);
		}
	}

	
	private void CalculateSize()
	{
		UISpriteData spr = character.GetBottomSpriteData();

		if( spr == null )
			return;

		// A 30 by 40 bottom sprite with ratios of 4 gives 120 by 160, and the integer division
		// lifts the parent by 160/4 = 40.
		spr_footwalk.width = (int)( spr.width * sizeRatio_X );
		spr_footwalk.height = (int)( spr.height * sizeRatio_Y );
		spr_footwalk.transform.parent.localPosition = new Vector3( 0, spr_footwalk.height/4, 0 );

	}
}
