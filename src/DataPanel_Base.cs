using UnityEngine;

/// <summary>
/// Base of the panels that show game data. Each panel shows and hides itself in Open_Panel and
/// Close_Panel, and fills itself from the data manager in DataBind; the base does nothing.
/// </summary>
public abstract class DataPanel_Base : MonoBehaviour
{
	public virtual void Open_Panel()
	{
	}

	public virtual void Close_Panel(bool isEffect = true)
	{
	}

	public virtual void DataBind()
	{
	}
}
