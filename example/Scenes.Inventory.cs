// The inventory: the item viewer on the side menu with its sort toggles, detail and use, open
// many and sell buttons, and its slots' prefab; in it the treasure box that plays an opened box
// (its clips' animation events show the reward) and the panel that opens a dozen with its ten
// reward slots; the sell popup and the nickname editor (which the team detail's renaming shares).
using UnityEngine;
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        const string ItemViewer = "SideMenuManager/sideMenu/itemViewer";
        const string OpenedBox = ItemViewer + "/tb";
        const string DozenPanel = ItemViewer + "/DozenItemOpen";

        static partial void Inventory(SceneDefinition main)
        {
            main.Child(ItemViewer, typeof(UserItemViewer))
                .Add(typeof(PopUpItemSellBuy))
                .Add(typeof(PopUpNickEditor))
                .With(typeof(PopUpDozenItemOpen), typeof(UIWidget))
                .Prefab(typeof(UserItemViewer), "prefab")
                .Refs(typeof(ItemSlot), "uiv", ItemViewer)
                .OnClick(typeof(UserItemViewer), "btn_Use", typeof(UserItemViewer), "OnClickUseButton")
                .OnClick(typeof(UserItemViewer), "btn_UseDozen", typeof(UserItemViewer), "OnClickUseDozenButton")
                .OnClick(typeof(UserItemViewer), "btn_Sell", typeof(UserItemViewer), "OnClickSellButton")
                .Inactive(ItemViewer + "/btn_Use")
                .Inactive(ItemViewer + "/btn_UseDozen")
                .Inactive(ItemViewer + "/btn_Sell")
                // a sort toggle's touch checks it, then sorts the list by it
                .Array(typeof(UserItemViewer), "sortToggles", 6, typeof(UIButton))
                .OnClick(typeof(UIToggle), null, typeof(UserItemViewer), "OnClickSortBtn")
                .Set(ItemViewer + "/sortToggles0", typeof(UIToggle), "value", true)
                // the box: hidden until opened, a glow for each tier, and its clips: the box
                // bursts and shows what it held, or shows it at once when the player touches it
                .Set(OpenedBox, typeof(UIWidget), "alpha", 0f)
                .Array(typeof(TreasureBox), "texs_TierGLow", 5)
                .Prefab(typeof(TreasureBox), "bombFx")
                .Set(OpenedBox, typeof(Animator), "runtimeAnimatorController", new RuntimeAnimatorController(
                    BoxClip("tSequence", (1f, "IncAlpha"), (1.2f, "CreateBombFx"), (1.2f, "DecAlpha"), (1.2f, "ShowItem"), (2f, "SetDone")),
                    BoxClip("tResult", (0f, "ShowItem"))))
                .Under(typeof(TreasureBox), "btnOpenStraight", "spr_BtnBox", "lbl_restCount")
                .OnClick(typeof(TreasureBox), "btnOpenStraight", typeof(TreasureBox), "OnClickOpenStraight")
                .OnClick(typeof(TreasureBox), "btnQuit", typeof(TreasureBox), "OnClickQuit")
                // a dozen: hidden until opened, the box's icon and glows, its open and exit
                // buttons, and ten reward slots with their icon, name and tier edge
                .Set(DozenPanel, typeof(UIWidget), "alpha", 0f)
                .Array(typeof(PopUpDozenItemOpen), "spr_OpenItemIcon", 1)
                .Array(typeof(PopUpDozenItemOpen), "tierEdges", 1)
                .Array(typeof(PopUpDozenItemOpen), "tex2d_Glows", 5)
                .Array(typeof(PopUpDozenItemOpen), "obj_Btns", 2, typeof(UIButton))
                .Under(typeof(PopUpDozenItemOpen), "obj_Btns0", "lbl_OpenBtnLabel")
                .Array(typeof(PopUpDozenItemOpen), "obj_EarnItems", 10, typeof(UIWidget));
            for (int i = 0; i < 10; i++)
            {
                main.Child(DozenPanel + "/obj_EarnItems" + i + "/Earn", typeof(UISprite))
                    .Child(DozenPanel + "/obj_EarnItems" + i + "/Label_Name", typeof(UILabel))
                    .Child(DozenPanel + "/obj_EarnItems" + i + "/TierEdge", typeof(TierEdge));
            }
            Group(main, 28, ItemViewer + "/sortToggles", 6);
        }

        // a clip of that name calling these methods at these times
        static AnimationClip BoxClip(string name, params (float time, string method)[] events)
        {
            AnimationClip clip = new AnimationClip { name = name };
            clip.events = System.Array.ConvertAll(events, e => new AnimationEvent { time = e.time, functionName = e.method });
            return clip;
        }
    }
}
