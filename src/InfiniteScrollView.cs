/*
 * Keeps a fixed set of tagged child items scrolling endlessly by moving items from one end of the
 * list to the other. Items are ordered top to bottom by local y, and the item at index
 * center_number is the anchor. Once a drag has started, an item's trigger contact (enter or stay,
 * as chosen) calls UpdateItem. UpdateItem moves items from the far end until the touching item
 * sits at the anchor index, asking ItemDataUpdate to refill each moved item, then re-lays every
 * item relative to the anchor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfiniteScrollView : DataPanel_Base
{
    public virtual void Start()
    {
        this.scrollView.onDragFinished += this.DragFinished;
        this.scrollView.onDragStarted += this.DragStarted;
    }

    private void DragStarted()
    {
        // Auto-repositioning turns on at the first drag and is never turned off here, so triggers
        // before any drag are ignored.
        this.isAutoReposition = true;
    }

    private void DragFinished()
    {
    }

    /// <summary>
    /// Override point that fills curitem with data for its new place next to previtem; returning
    /// false stops further moves in that UpdateItem call. The base version allows every move and
    /// changes no data.
    /// </summary>
    public virtual bool ItemDataUpdate(InfiniteScrollView.Position pos, Transform curitem, Transform previtem)
    {
        return true;
    }

    public virtual float GetItemHeight(Transform item)
    {
        return (float)this.cell_height;
    }

    public virtual void ResetPosition()
    {
        base.StartCoroutine(this.RepositionCoroutine());
    }

    public IEnumerator RepositionCoroutine()
    {
        // Waits out the end of this frame, a physics step and one more frame before laying items
        // out.
        yield return new WaitForEndOfFrame();
        yield return new WaitForFixedUpdate();
        yield return null;
        this.Reposition();
        this.scrollView.ResetPosition();
        this.scrollView.GetComponent<UIPanel>().alpha = 1f;
        yield break;
    }

    public void UpdateItem(Transform item)
    {
        if (!item.CompareTag(this.item_tag))
        {
            return;
        }
        List<Transform> childList = this.GetChildList();
        int index = childList.IndexOf(item);
        // Example with center_number 5: the item at index 3 gives count 2, so the bottom item
        // moves above the top one twice.
        if (index < this.center_number)
        {
            int count = this.center_number - index;
            for (int i = 0; i < count; i++)
            {
                // The list is rebuilt each pass because the last move changed the y order.
                List<Transform> children = this.GetChildList();
                Transform prevtf = children[children.Count - 1];
                Transform top = children[0];
                if (this.ItemDataUpdate(InfiniteScrollView.Position.Top, prevtf, top))
                {
                    float height;
                    if (this.cell_height > 0)
                    {
                        height = (float)this.cell_height;
                    }
                    else
                    {
                        height = this.GetItemHeight(prevtf);
                    }
                    // The moved item goes above the current top by its own height.
                    prevtf.localPosition = new Vector3(top.localPosition.x, top.localPosition.y + height, top.localPosition.z);
                }
                else
                {
                    // Setting the counter to count ends the loop on a refused move.
                    i = count;
                }
            }
        }
        else if (index > this.center_number)
        {
            int count = index - this.center_number;
            for (int j = 0; j < count; j++)
            {
                List<Transform> children = this.GetChildList();
                Transform moved = children[0];
                Transform bottom = children[children.Count - 1];
                if (this.ItemDataUpdate(InfiniteScrollView.Position.Bottom, moved, bottom))
                {
                    float height;
                    if (this.cell_height > 0)
                    {
                        height = (float)this.cell_height;
                    }
                    else
                    {
                        height = this.GetItemHeight(bottom);
                    }
                    // The moved item goes below the current bottom by the bottom item's height.
                    moved.localPosition = new Vector3(bottom.localPosition.x, bottom.localPosition.y - height, bottom.localPosition.z);
                }
                else
                {
                    j = count;
                }
            }
        }
        this.Reposition();
        this.scrollView.InvalidateBounds();
    }

    public void Reposition()
    {
        List<Transform> childList = this.GetChildList();
        // Items below the anchor are each placed one height (of the item above) lower; the anchor
        // keeps its y. x and z are reset to 0 for every item except the anchor.
        for (int i = this.center_number + 1; i < childList.Count; i++)
        {
            float height;
            if (this.cell_height > 0)
            {
                height = (float)this.cell_height;
            }
            else
            {
                height = this.GetItemHeight(childList[i - 1]);
            }
            childList[i].localPosition = new Vector3(0f, childList[i - 1].localPosition.y - height, 0f);
        }
        for (int j = this.center_number - 1; j >= 0; j--)
        {
            float height;
            if (this.cell_height > 0)
            {
                height = (float)this.cell_height;
            }
            else
            {
                // Going upward, each item is placed above its lower neighbour by its own height.
                height = this.GetItemHeight(childList[j]);
            }
            childList[j].localPosition = new Vector3(0f, childList[j + 1].localPosition.y + height, 0f);
        }
    }

    public List<Transform> GetChildList()
    {
        Transform transform;
        if (this.parentObj != null)
        {
            transform = this.parentObj.transform;
        }
        else
        {
            transform = base.gameObject.transform;
        }
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            // Only children with item_tag count, so other children of the parent are never moved.
            if (child != null && child.CompareTag(this.item_tag))
            {
                list.Add(child);
            }
        }
        list.Sort(new Comparison<Transform>(this.SortVertical));
        return list;
    }

    private int SortVertical(Transform a, Transform b)
    {
        Vector3 localPosition = b.localPosition;
        // Comparing b to a sorts by descending y, so index 0 is the topmost item.
        return localPosition.y.CompareTo(a.localPosition.y);
    }

    private void OnTriggerStay(Collider other)
    {
        if (this.colliderTrigger != InfiniteScrollView.ColliderTrigger.stay)
        {
            return;
        }
        if (!this.isAutoReposition)
        {
            return;
        }
        if (other.CompareTag(this.item_tag))
        {
            this.UpdateItem(other.transform);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (this.colliderTrigger != InfiniteScrollView.ColliderTrigger.enter)
        {
            return;
        }
        if (!this.isAutoReposition)
        {
            return;
        }
        if (other.CompareTag(this.item_tag))
        {
            this.UpdateItem(other.transform);
        }
    }

    public UIScrollView scrollView;

    public GameObject parentObj;

    public bool isAutoReposition;

    public InfiniteScrollView.ColliderTrigger colliderTrigger = InfiniteScrollView.ColliderTrigger.stay;

    public int cell_height = 100;

    public int center_number = 5;

    public string item_tag = string.Empty;

    public enum Position
    {
        Top,
        Bottom
    }

    public enum ColliderTrigger
    {
        enter,
        stay
    }
}
