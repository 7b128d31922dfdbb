/*
 * Shows one mail row with its icon, title and expiry; a click hands the mail to the Popup_Mail in
 * the scene.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class MailItem : MonoBehaviour {

    public UISprite spr_Icon;
    public UILabel lbl_Title;
    public UILabel lbl_Limit;

    private UserMail curData;

	public void Set(UserMail data)
    {
        curData = data;

        // The icon id is zero-padded to three digits, so 7 gives icon_npc_007; a name missing from
        // the atlas falls back to icon_npc_010.
        if (spr_Icon.atlas.GetSprite("icon_npc_" + data.icon.ToString("D3")) == null)
            spr_Icon.spriteName = "icon_npc_010";
        else
            spr_Icon.spriteName = "icon_npc_" + data.icon.ToString("D3");

        lbl_Title.text = data.title;

        // limit is converted by JavaToCSharpUTC and shown in local time with the short "g"
        // pattern.
        System.DateTime payment = QualalinLibrary.JavaToCSharpUTC(data.limit);
        lbl_Limit.text = string.Format(Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Mail_Limit"), payment.ToLocalTime().ToString("g"));
    }
    private void OnClick()
    {
        Popup_Mail popup_mail = FindObjectOfType<Popup_Mail>();

        if (popup_mail == null || curData == null)
            return;

        popup_mail.ShowMailDetail(curData);
    }
}
