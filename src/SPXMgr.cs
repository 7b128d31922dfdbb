/// <summary>
/// Ids of the artifact table that unlock an achievement.
/// </summary>
public class SPXMgr
{
	public enum ArtifactID
	{
		furysdiary = 100,
	}
}
