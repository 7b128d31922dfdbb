/*
 * Draws a coloured frame sprite whose colour encodes a tier from 1 to 5, sized to the parent
 * panel. Init runs once, from Awake or from the first SetTierEdge or BlankEdge call. It hides the
 * sprite, keeps its depth at 10 or more and builds the five tier colours.
 */
using UnityEngine;

public class TierEdge : MonoBehaviour 
{

	public UISprite spr_edge;
    private UIPanel pnl_parent;

	private int tier = -1;
    private readonly Color[] tier_colors = new Color[5];
    private readonly Color cashColor = new Color( 255f / 255f, 180f / 255f, 51f / 255f, 1.0f);

    private bool isInit;

	void Awake() {
		Init();
    }

    private void Init()
    {
        // Guarded so SetTierEdge or BlankEdge can run before Awake, such as on an object not yet
        // activated, without building the colours twice.
        if (!isInit)
        {
            pnl_parent = transform.parent.GetComponent<UIPanel>();

            spr_edge.alpha = 0;
            if (spr_edge.depth < 10)
            {
                spr_edge.depth = 10;
            }

            // Each hex string becomes four bytes, used below as red, green, blue and alpha.
            var hColor1 = ConvertHex.ToHexBytes("807E83FF");
            var hColor2 = ConvertHex.ToHexBytes("89F85EFF");
            var hColor3 = ConvertHex.ToHexBytes("68F2FFFF");
            var hColor4 = ConvertHex.ToHexBytes("A882F9FF");
            var hColor5 = ConvertHex.ToHexBytes("F88711FF");

            tier_colors[0] = new Color32(hColor1[0], hColor1[1], hColor1[2], hColor1[3]);
            tier_colors[1] = new Color32(hColor2[0], hColor2[1], hColor2[2], hColor2[3]);
            tier_colors[2] = new Color32(hColor3[0], hColor3[1], hColor3[2], hColor3[3]);
            tier_colors[3] = new Color32(hColor4[0], hColor4[1], hColor4[2], hColor4[3]);
            tier_colors[4] = new Color32(hColor5[0], hColor5[1], hColor5[2], hColor5[3]);
            isInit = true;
        }
    }

	public void SetTierEdge(int tier)
	{
        Init();

		this.tier = tier;
        // Tier 1 maps to tier_colors[0] and tier 5 to tier_colors[4]; any other tier gets
        // cashColor with size and alpha left as they were.
        if (tier < 1 || tier > 5) spr_edge.color = cashColor;
        else
        {
            spr_edge.alpha = 1;
            spr_edge.color = tier_colors[this.tier - 1];

            if (pnl_parent != null)
            {
                spr_edge.width = (int)pnl_parent.width;
                spr_edge.height = (int)pnl_parent.height;
            }
        }			
	}

	public void BlankEdge()
	{
        Init();
		spr_edge.alpha = 0;
	}

    public void DisableEdge()
    {
        spr_edge.alpha = 1;
        spr_edge.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
    }

}
