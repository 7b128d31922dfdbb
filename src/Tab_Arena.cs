/*
 * Arena tab that runs its setup on Awake and, each time it is enabled, shows the personal arena
 * view after the base tab handling.
 */
using UnityEngine;
using Log_ProtoBuf_Data;
public class Tab_Arena : TabManager
{
	public Arena_Personal arena_personal;
	
	void Awake()
	{
		Initialize();
	}
	
	public override void Initialize()
	{
		base.Initialize();
	}
	
	public override void OnTabEnabled()
	{
		base.OnTabEnabled();
		arena_personal.Show();
	}
	
	public override void OnTabDisabled()
	{
		base.OnTabDisabled();
	}
}
