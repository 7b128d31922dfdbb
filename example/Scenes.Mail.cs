// The mailbox: its list of mails (under the list's group, which a mail's detail replaces), a
// mail's row and the reward icons of its detail; the coupon popup.
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Mail(SceneDefinition main)
        {
            main.Add(typeof(PopUpCoupon))
                .Under(typeof(Popup_Mail), "mailList", "ItemListScrollview", "ItemListTable")
                .Prefab(typeof(Popup_Mail), "ItemPrefab", typeof(MailItem))
                .Prefab(typeof(MailContent), "Item_Prefab", typeof(ItemViewerMini));
        }
    }
}
