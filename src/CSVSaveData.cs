using System.Collections.Generic;

/// <summary>
/// The CSV text of each uploaded table, by table name.
/// </summary>
public class CSVSaveData
{
	public Dictionary<string, string> datas = new Dictionary<string, string>();
}
