using System.Collections.Generic;
using Log_ProtoBuf_Data;

/// <summary>
/// A treasure auction season and the artifacts bid on in it.
/// </summary>
public class SeasonInfo
{
	public int season;
	public string seasonName;
	public string seasonDesc;
	public bool isActive;
	public List<ArtifactBid> arifactList = new List<ArtifactBid>();
}
