using UnityEngine;

/// <summary>
/// One cell of the artifact grid; a tap asks the viewer to show this artifact's details.
/// </summary>
public class ArtifactSlot : MonoBehaviour
{
	/// <summary>
	/// Set by the viewer when it builds its slots, so it is not a scene reference.
	/// </summary>
	[HideInInspector]
	public UserArtifactViewer uav;
	public UIButton btn;
	public UISprite sprArtifact;
	public TierEdge tierEdge;
	public GameObject checkMark;

	[HideInInspector]
	public int tier;
	[HideInInspector]
	public int id = -1;

	void Awake()
	{
		EventDelegate.Add(btn.onClick, new EventDelegate(this, "OnClickEvent"));

		checkMark.SetActive(false);
	}

	/// <summary>
	/// Artifacts the player does not own are drawn in grey; tier 0 or below means no frame.
	/// </summary>
	public void SetSlot(string icon, int tier, int id)
	{
		this.tier = tier;
		this.id = id;

		sprArtifact.spriteName = icon;
		sprArtifact.alpha = string.IsNullOrEmpty(icon) ? 0f : 1f;
		sprArtifact.GrayScale(id != -1 && !Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasArtifact(id));

		if (tier <= 0)
		{
			tierEdge.BlankEdge();
		}
		else
		{
			tierEdge.SetTierEdge(tier);
		}
	}

	/// <summary>
	/// Empties the slot (id -1, so taps are ignored) and drops its check mark.
	/// </summary>
	public void Clear()
	{
		SetSlot(string.Empty, 0, -1);
		SetCheckMark(false);
	}

	public void SetCheckMark(bool on)
	{
		checkMark.SetActive(on);
	}

	private void OnClickEvent()
	{
		if (id == -1)
			return;

		if (uav == null)
			uav = GameObject.FindObjectOfType<UserArtifactViewer>();

		uav.OnDetailInfo(id);
	}
}
