/*
 * Fills a mail detail view: the description, then one reward cell each for diamonds and gold when
 * they are above zero, then one cell per item entry. Old cells are destroyed and new ones are
 * parented under the grid, which is then asked to reposition. A one-shot reposition callback
 * resets the scroll view once the grid has laid out. OnClick_Recv sends the shown mail's id to the
 * server, and the reply goes to the open mail popup.
 */
using System;
using System.Collections.Generic;
using Log_ProtoBuf_Data;
using UnityEngine;

public class MailContent : MonoBehaviour
{
    public void Show(UserMail data)
    {
        this.curData = data;
        this.lbl_Desc.text = "\n" + data.description;
        // Destroy is deferred to the end of the frame, so the old cells still exist while the new
        // ones are added.
        foreach (Transform transform in this.grid_Parent.GetChildList())
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        if (this.curData.goods.diamond > 0L)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.Item_Prefab);
            gameObject.transform.parent = this.grid_Parent.transform;
            // Changing transform.parent keeps the world scale, so the local scale is reset to 1 to
            // match the grid's space.
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            ItemViewerMini component = gameObject.GetComponent<ItemViewerMini>();
            component.Map_Diamond(data.goods.diamond);
        }
        if (this.curData.goods.gold > 0L)
        {
            GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.Item_Prefab);
            gameObject2.transform.parent = this.grid_Parent.transform;
            gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
            ItemViewerMini component2 = gameObject2.GetComponent<ItemViewerMini>();
            // Gold goes through the general Map with id 0 and the flag set, unlike diamonds, which
            // have their own mapping method.
            component2.Map(0, true, this.curData.goods.gold);
        }
        foreach (KeyValuePair<int, int> keyValuePair in this.curData.goods.items)
        {
            GameObject gameObject3 = UnityEngine.Object.Instantiate<GameObject>(this.Item_Prefab);
            gameObject3.transform.parent = this.grid_Parent.transform;
            gameObject3.transform.localScale = new Vector3(1f, 1f, 1f);
            ItemViewerMini component3 = gameObject3.GetComponent<ItemViewerMini>();
            component3.Map(keyValuePair.Key, keyValuePair.Value);
        }
        this.grid_Parent.repositionNow = true;
        this.grid_Parent.onReposition += new UIGrid.OnReposition(this.OnRepositionGrid);
    }

    private void OnRepositionGrid()
    {
        // The handler removes itself, so each Show resets the scroll view only once, after the
        // first reposition.
        this.grid_Parent.onReposition -= new UIGrid.OnReposition(this.OnRepositionGrid);
        this.scrollview.ResetPosition();
    }

    public void OnClick_Recv()
    {
        Popup_Mail popup_Mail = UnityEngine.Object.FindObjectOfType<Popup_Mail>();
        // Without an open mail popup there is no place to send the reply, so the request is not
        // sent.
        if (popup_Mail == null || this.curData == null)
        {
            return;
        }
        LogNetworkController.instance.RecvMail(this.curData.id, new Action<Result>(popup_Mail.Response_RecvMail));
    }

    public UILabel lbl_Desc;

    public GameObject Item_Prefab;

    public UIGrid grid_Parent;

    public UIScrollView scrollview;

    public UserMail curData;
}
