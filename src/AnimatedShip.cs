using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

public class AnimatedShip : MonoBehaviour 
{
	//--------
	//	inspector connected
	//--------
	public Transform tm;
	public UISprite sprShip;
	public TweenPosition tp;

	//--------
	//	finite state machine
	//--------
	public enum FSM : int
	{
		Dockyard = 0,
		Dock,
		None
	}

	//--------
	//	attributes
	//--------
	Coroutine stateCoroutine;

	AnimatedShipBrowser asb;

	public void AlterState( FSM fsm )
	{
		//--------
		//	when : Start
		//	why : state-specific-run changed
		this.fsm = fsm;
		// The state's enum name must match a public instance method returning IEnumerator. For
		// None, GetMethod finds nothing and Invoke throws on null.
		string method_name = fsm.ToString();
		var method2Call = this.GetType().GetMethod( method_name, BindingFlags.Public | BindingFlags.Instance );
		
		// Only one state coroutine runs at a time.
		if( stateCoroutine != null )
			StopCoroutine( stateCoroutine );

		stateCoroutine = StartCoroutine( (IEnumerator)method2Call.Invoke( this, null ) );
		//--------
		//	when : Again
		//	why : state-relative-control easier
	}






	//--------
	//	coroutines, 
	//--------
	const float minDockX = -500;
	const float maxDockX = 500;

	int dockIndex = -1;
	int direction = 1;
	int shipId = -1;

	FSM fsm = FSM.None;

	public IEnumerator Dockyard()
	{
		float speed = 0.02f;

		while( true ) // #
		{
			if( direction > 0 )
			{
				// Patrols between -230 and 190, flipping at each bound. The check uses direction,
				// so a ship past a bound does not flip repeatedly.
				if( tm.localPosition.x >= 190 )
					Flip();
			}

			if( direction < 0 )
			{
				if( tm.localPosition.x <= -230 )
					Flip();
			}

			//--------
			//	when : step, -1 or 1
			//	why : decide direction
			tm.Translate( Vector3.right * direction * speed * Time.deltaTime );

			yield return 0; // #
		}
	}







	//--------
	//	when : dock
	//	why : show and vanish
	public IEnumerator Dock()
	{
		// An unexpected dockIndex keeps speed 0 and never reaches an exit bound, so the coroutine
		// loops forever.
		float speed = 0.00f;

		// 포트에 따라 x 값 결정

		//--------
		//	when : speed on
		//	why : intro value
		if( dockIndex == 0 )
		{
			//--------
			//	when : left to right
			//	why : default direction
			direction = 1;
			tm.localPosition = new Vector3( minDockX, tm.localPosition.y, tm.localPosition.z );
			speed = 0.02f;
		}
		else if( dockIndex == 1 )
		{
			//--------
			//	when : right to left
			//	why : bidirectional
			direction = 1;
			tm.localScale = new Vector3( Mathf.Abs( tm.localScale.x ), tm.localScale.y, tm.localScale.z );
			// Flip after setting direction to 1, so the result is always -1 whatever the previous
			// direction was.
			Flip(); // dockIndex == 1, direction = -1
			tm.localPosition = new Vector3( maxDockX, tm.localPosition.y, tm.localPosition.z );
			speed = 0.04f;
		}
		else if( dockIndex == 2 )
		{
			//--------
			//	when : reserved
			//	why : reserved
			direction = 1;
			tm.localPosition = new Vector3( -600, tm.localPosition.y, tm.localPosition.z );
			speed = 0.06f;
		}

		while( true ) // #
		{
			//--------
			//	when : one way compare value
			//	why : decide close
			if( dockIndex == 0 )
			{
				// On crossing the far bound, the browser picks a new ship, which restarts this
				// coroutine through AlterState.
				if( tm.localPosition.x > maxDockX )
				{
					asb.RefreshShipSprite( dockIndex );
					break;
				}
			}
			else if( dockIndex == 1 )
			{
				if( tm.localPosition.x < minDockX )
				{
					asb.RefreshShipSprite( dockIndex );
					break;
				}
			}
			else if( dockIndex == 2 )
			{
				if( tm.localPosition.x > maxDockX )
				{
					asb.RefreshShipSprite( dockIndex );
					break;
				}
			}
			

			//--------
			//	when : move
			//	why : direction based move
			tm.Translate( Vector3.right * direction * speed * Time.deltaTime );

			yield return 0; // #
		}
	}

	//--------
	//	connected to asb
	//	when : setting ship sprite
	//	why : interconnection to asb - sprite
	
	public void SetShipSprite( int shipId, int dockIndex = -1, AnimatedShipBrowser asb = null )
	{
		this.shipId = shipId;
		this.dockIndex = dockIndex;
		this.asb = asb;

		shipTable.Row shipRow = Singleton< CSVDataManager >.instance.GetShipInfo( shipId );
		
		if( shipRow == null )
			return;

		sprShip.alpha = 1.0f;
		sprShip.spriteName = shipRow.spr;
		sprShip.MakePixelPerfect();

		// A random delay of up to 0.5 s keeps the ships from popping in together.
		tp.delay = Random.Range( 0.0f, 0.5f );
		tp.ResetToBeginning();
		tp.PlayForward();
	}

	//--------
	//	when : no data
	//	why : hmm.. i dunno. 
	public void BlankShipSprite()
	{
		sprShip.alpha = 0.0f;
	}

	//--------
	//	when : two way move needed
	//	why : convinience
	public void Flip()
	{
		// Mirrors the sprite along with the movement direction.
		direction *= -1;
		tm.localScale = new Vector3( tm.localScale.x * -1, tm.localScale.y, tm.localScale.z );
	}
}
