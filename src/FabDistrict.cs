using UnityEngine;

/// <summary>
/// A screen district of the floating action button. The FabContentItems pointing at it are the
/// buttons the menu offers while a screen of that district is shown; id is the number the screens
/// pass to FloatingActionButton.UpdateDistrict.
/// </summary>
public class FabDistrict : MonoBehaviour
{
	public int id;
}
