using UnityEngine;
using System.Collections.Generic;

public class AnimatedShipBrowser : MonoBehaviour 
{
	//--------
	//	attributes
	//--------
	private bool isBrowsed = false;

	public List< int > shipIdList = new List< int > ();
	public List< AnimatedShip > shipList = new List< AnimatedShip > ();

	//--------
	//	when : start
	//	why : browsing only one.
	public void Browse()
	{
		// Runs only once per instance. Later updates go through RefreshShipList.
		if( isBrowsed )
			return;

		isBrowsed = true;

		//--------
		//	when : empty ship
		//	why : exception
		if( Singleton< TheLog_DataManager >.instance.Data_Ship.dicShips.Count == 0 )
		{
			//--------
			//	when : vanish all sprite
			//	why : exception
			for( int i = 0; i < 3; i++ )
				shipList[ i ].BlankShipSprite();

			return;
		}

		//--------
		//	when : on start
		//	why : accessing user, acquiring ship info
		shipIdList.Clear();

		foreach( TheLogData.Ship ship in Singleton< TheLog_DataManager >.instance.Data_Ship.dicShips.Values )
		{
			shipIdList.Add( ship.dataid );
		}

		//--------
		//	when : more than 3
		//	why : we have only 3 port
		if( shipIdList.Count >= 3 )
		{
			//--------
			//	when : data is more than 3
			//	why : select 3 randomly
			QualalinLibrary.ShuffleList< int >( shipIdList );

			for( int i = 0; i < 3; i++ )
			{
				//--------
				//	when : setting ship sprite with info, and move porf
				//	why : config
				shipList[ i ].SetShipSprite( shipIdList[ i ], i, this );
				shipList[ i ].AlterState( AnimatedShip.FSM.Dock );
			}
		}
		else
		{
			//--------
			//	when : data is less than 3
			//	why : invalid data blank
			for( int i = 0; i < 3; i++ )
			{
				if( i < shipIdList.Count )
				{
					//--------
					//	when : setting ship sprite with info, and move porf
					//	why : config
					shipList[ i ].SetShipSprite( shipIdList[ i ], i, this );
					shipList[ i ].AlterState( AnimatedShip.FSM.Dock );
				}
				else
				{
					//--------
					//	when : vanish ship sprite
					//	why : exception
					shipList[ i ].BlankShipSprite();
				}
			}
		}
	}

	//--------
	//	when : after trader
	//	why : unchanged vitual order, sprite refreshing
	public void RefreshShipList()
	{
		//--------
		//	when : empty ship
		//	why : exception
		if( Singleton< TheLog_DataManager >.instance.Data_Ship.dicShips.Count == 0 )
		{
			//--------
			//	when : vanish all sprite
			//	why : exception
			for( int i = 0; i < 3; i++ )
				shipList[ i ].BlankShipSprite();

			return;
		}

		//--------
		//	when : on start
		//	why : accessing user, acquiring ship info
		shipIdList.Clear();

		foreach( TheLogData.Ship ship in Singleton< TheLog_DataManager >.instance.Data_Ship.dicShips.Values )
		{
			shipIdList.Add( ship.dataid );
		}

		//--------
		//	when : more than 3
		//	why : we have only 3 port
		if( shipIdList.Count >= 3 )
		{
			//--------
			//	when : data is more than 3
			//	why : select 3 randomly
			QualalinLibrary.ShuffleList< int >( shipIdList );

			// Unlike Browse, this only swaps sprites and leaves the running dock states alone.
			for( int i = 0; i < 3; i++ )
			{
				//--------
				//	when : setting ship sprite with info
				//	why : config
				shipList[ i ].SetShipSprite( shipIdList[ i ], i, this );
			}
		}
		else
		{
			//--------
			//	when : data is less than 3
			//	why : invalid data blank
			for( int i = 0; i < 3; i++ )
			{
				if( i < shipIdList.Count )
				{
					//--------
					//	when : setting ship sprite with info
					//	why : config
					shipList[ i ].SetShipSprite( shipIdList[ i ], i, this );
				}
				else
				{
					//--------
					//	when : vanish ship sprite
					//	why : exception
					shipList[ i ].BlankShipSprite();
				}
			}
		}
	}

	//--------
	//	when : arrived
	//	why : sprite refreshing only
	public void RefreshShipSprite( int dockIndex )
	{
		// With an empty list ri is 0, and the ternary then uses 0 itself as the ship id.
		int ri = Random.Range( 0, shipIdList.Count );
		int shipId = ( ri < shipIdList.Count ) ? shipIdList[ ri ] : ri;

		shipList[ dockIndex ].SetShipSprite( shipId, dockIndex, this );
		shipList[ dockIndex ].AlterState( AnimatedShip.FSM.Dock );
	}
}
