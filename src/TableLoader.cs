/*
 * Base for named table loaders; both loaders are overridable and do nothing here.
 */
using UnityEngine;
public class TableLoader
{
	public string  name; public TableLoader Setting(string name) { this.name = name; return this; }
	public virtual void Load(string csv){ }
	public virtual void Load_FBDB(object datas){ }
}
