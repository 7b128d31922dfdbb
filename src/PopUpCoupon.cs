/*
 * Popup where the player types a coupon code to redeem. OnClick_Confirm checks the length and a
 * CRC16 checksum locally. Only a code that passes both is sent to the network controller, and the
 * popup then closes at once without waiting for the reply. Result_CouponConsume later turns the
 * server's result code into either the mail popup or a localized error dialogue.
 */
using UnityEngine;
using Log_ProtoBuf_Data;

public class PopUpCoupon : PopUpPanel
{
    public UISprite spr_Bg;
    public UIInput input_coupon;
    private GameObject notifyTarget;

    private void Awake()
    {
        spr_Bg.alpha = 0f;
    }

    public void OnClick_Confirm()
    {

        // 16자 맞추기.
        if (input_coupon.value.Length < 16)
        {
            // Codes shorter than 16 characters are rejected before any decoding; longer ones pass
            // this check.
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponInvalidString");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);

            return;
        }

        // 체크섬.
        CRC16 crc = new CRC16();
        // Sixteen Base32 characters carry 16 x 5 = 80 bits, the 10 bytes fed to the CRC here. A
        // zero result is taken as a well-formed code; anything else gets the same invalid-code
        // message as a short input.
        crc.update(Base32.FromBase32String(input_coupon.value), 0, 10);
        if (crc.checksum() == 0)
        {
            // Result_CouponConsume is the reply callback; the Request_Close that follows hides the
            // popup while the request is still outstanding.
            LogNetworkController.instance.CouponConsume(input_coupon.value, Result_CouponConsume);
            Request_Close();
        }
        else
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponInvalidString");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
    }

    private void Result_CouponConsume(Result data)
    {
        // Zero means success: the mail popup opens if one exists in the scene, and nothing is
        // shown if none does.
        if (data.response.result == 0)
        {
            Popup_Mail mail = FindObjectOfType<Popup_Mail>();
            if (mail != null)
            {
                mail.Request_Open();
            }
        }
        else if (data.response.result == -1)
        {
            // Each negative code handled here picks its own localized message key, all shown as
            // confirm-only dialogues.
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponInvalidString");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else if (data.response.result == -3)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponInvalidTime");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else if (data.response.result == -4)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponExpired");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else if (data.response.result == -5)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponNotExist");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else if (data.response.result == -6)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponAlreadyUsed");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else if (data.response.result == -7)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponAlreadyUsedType");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else
        {
            // Any other code, -2 included, falls through to the invalid-time message.
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_CouponInvalidTime");
            dp.spriteName = "icon_border";
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
    }

    public void OnClick_Cancel()
    {
        Request_Close();
    }

    public override void Request_Open()
    {
        base.Request_Open();
        spr_Bg.alpha = 1.0f;
        // The input is cleared on every open, so an earlier code never reappears.
        input_coupon.value = string.Empty;
    }

    public override void Request_Close()
    {
        base.Request_Close();
        spr_Bg.alpha = 0f;
        notifyTarget = null;
    }
}
