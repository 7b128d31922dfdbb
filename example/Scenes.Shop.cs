// The shop tab: its three pages (exchange, packages, the stock), each product slot's icon, name,
// price, bonus and buy button, the stock's six slots with the restock button; the package
// contents popup and the start package offer.
using System.Linq;
using UnityEngine.Standin;

namespace Start
{
    public static partial class Scenes
    {
        static partial void Shop(SceneDefinition main)
        {
            main.Array(typeof(ShopManager), "topMenuButtons", 3, typeof(UIToggle))
                .Refs(typeof(ShopManager), "topMenuToggle", "ShopManager/topMenuButtons0", "ShopManager/topMenuButtons1", "ShopManager/topMenuButtons2")
                .Array(typeof(ShopManager), "svList", 3)
                .Inactive("ShopManager/svList1")
                .Inactive("ShopManager/svList2")
                .Child("ShopManager/svList0/exchange", typeof(NewShop_ItemList))
                .Child("ShopManager/svList1/package", typeof(NewShop_ItemList))
                .Set("ShopManager/svList1/package", typeof(NewShop_ItemList), "shop", ShopManager.STATE.PACKAGE)
                .Array(typeof(ShopManager), "stockViewers", 6)
                .Array(typeof(ShopManager), "lbl_stockPrice", 6)
                .Array(typeof(ShopManager), "btn_stock", 6)
                .Under(typeof(ShopManager), "btn_refresh", "lbl_refreshPrice")
                .Under(typeof(ShopManager), "svList2", "btn_stock", "lbl_refreshTimer", "btn_refresh")
                .Add(typeof(PopUpPackageItemInfo))
                .Prefab(typeof(PopUpPackageItemInfo), "itemViewer")
                .Under(typeof(PopUpPackageItemInfo), "wdg_900", "grid_900")
                .Add(typeof(StartPackagePanel));
            foreach (string field in new[] { "btn_slot", "spr_icon", "lbl_name", "lbl_price", "lbl_bonus", "btn_buy" })
                main.Array(typeof(NewShop_ItemList), field, 6);
            for (int i = 0; i < 6; i++)
            {
                main.Under(typeof(NewShop_ItemList), "btn_slot" + i, "spr_icon" + i, "lbl_name" + i, "lbl_price" + i, "lbl_bonus" + i, "btn_buy" + i)
                    .Under(typeof(ShopManager), "btn_stock" + i, "stockViewers" + i, "lbl_stockPrice" + i);
            }
            // each package's contents sit in its own block
            foreach (int package in new[] { 900, 904 })
            {
                string[] viewers = Enumerable.Range(0, package == 900 ? 3 : 7).Select(i => "PopUpPackageItemInfo/wdg_" + package + "/item" + i).ToArray();
                foreach (string viewer in viewers)
                    main.Child(viewer, typeof(ItemViewerMini));
                main.Refs(typeof(PopUpPackageItemInfo), "ivmList_" + package, viewers);
            }
            // the page buttons are checked one at a time
            Group(main, 29, "ShopManager/topMenuButtons", 3);
        }
    }
}
