/*
 * A UITable subclass whose overrides each call straight through to the base class, so start-up,
 * layout, sorting and repositioning behave as in UITable.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class TimeLineWrapContent : UITable
{
	protected override void Start ()
	{
		base.Start ();
	}
	
	protected override void Init ()
	{
		base.Init ();
	}
	
	protected override void LateUpdate ()
	{
		base.LateUpdate ();
	}

	public override void Reposition ()
	{
		base.Reposition ();
	}

	protected override void Sort (List<Transform> list)
	{
		base.Sort (list);
	}

	public void MoveChildLastIndex(int index)
	{

	}

	public void MoveChildFirstIndex(int index)
	{

	}
}
