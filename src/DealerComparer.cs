/*
 * Sorts trade dealers by relative markup, (cost - suggest) / suggest, highest first; amount
 * cancels out.
 */
using System.Collections;
using System.Collections.Generic;
using Log_ProtoBuf_Data;

//--------------------------------------------------------------------------------

public class DealerComparer : IComparer<AdventureTradeDealer>
{
	public DealerComparer( ) {}

	public int Compare(AdventureTradeDealer a, AdventureTradeDealer b)
	{
		// a>b : -1 ~ a<b : 1
		// a = cost - suggest
		// +: rare, 0: equal, -:common

		float valueA = ( (float)( a.cost - a.suggest ) * (float)( a.amount ) ) / ( a.suggest * a.amount );
		float valueB = ( (float)( b.cost - b.suggest ) * (float)( b.amount ) ) / ( b.suggest * b.amount );

		// With cost 120 and suggest 100 the value is 0.2, which sorts ahead of cost 90 at -0.1.
		return ( valueA > valueB ) ? -1 : ( valueA < valueB ) ? 1 : 0;

	}
}
