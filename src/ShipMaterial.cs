/*
 * Fills a material slot with an item's icon, tier edge and count, dimming the background unless
 * the user holds it. Clicks open the material popup only while an item is set.
 */
using UnityEngine;

public class ShipMaterial : MonoBehaviour {
    public UIAtlas atlas_item;

    public UIButton btn;
    public UISprite sprBg;
    public UISprite sprIcon;
    public TierEdge tierEdge;
    public UILabel label_count;

    private int itemCount;

    /// <summary>
    /// -1 marks an empty slot, so clicks are ignored.
    /// </summary>
    private int itemId = -1;

    void Start() {
        if (btn.tweenTarget != null) { btn.tweenTarget = null; }
    }

    public void SetMaterialAsItem(int id, int count, string iconname, int tier) {
        Blank();
        itemId = id;
        itemCount = count;
        // Fully visible when HasItem passes for this count, otherwise faded to 0.3.
        sprBg.alpha = TheLog_DataManager.instance.Data_UserInfo.HasItem(id, itemCount) ? 1f : 0.3f;

        sprIcon.atlas = atlas_item;
        sprIcon.spriteName = iconname;
        tierEdge.SetTierEdge(tier);
        // "n0" adds group separators with no decimals, e.g. 1500 becomes "1,500" in an English
        // culture.
        label_count.text = itemCount.ToString("n0");
    }

    public void Blank() {
        sprBg.alpha = 0;
        itemId = -1;
        itemCount = 0;
    }

    public void OnClickButton() {
        if (itemId != -1) {
            PopUpMaterial.instance.ShowItemMaterialInfo(itemId, itemCount);
        }
    }
}
