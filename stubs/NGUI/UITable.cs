// Stand-in for NGUI's layout helpers (UIGrid, UITable, UIScrollView, NGUITools). Reposition lays
// the children out in their transform order, one below the other, and calls onReposition.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();

    public OnReposition onReposition;
    const float cellHeight = 200f;
    bool reposition;

    public bool repositionNow
    {
        set { reposition |= value; }
    }

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform child in transform)
            list.Add(child);
        return list;
    }

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (reposition)
            Reposition();
    }

    public virtual void Reposition()
    {
        reposition = false;
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
            list[i].localPosition = new Vector3(0f, -i * cellHeight, 0f);
        onReposition?.Invoke();
    }
}

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    public OnReposition onReposition;
    bool reposition;

    public bool repositionNow
    {
        set
        {
            if (value)
            {
                reposition = true;
                enabled = true;
            }
        }
    }

    // the active children, in the order Sort leaves them
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
                list.Add(child);
        }
        Sort(list);
        return list;
    }

    // the children stay in their transform order
    protected virtual void Sort(List<Transform> list)
    {
    }

    protected virtual void Start()
    {
        Init();
        Reposition();
        enabled = false;
    }

    protected virtual void Init()
    {
    }

    protected virtual void LateUpdate()
    {
        if (reposition)
            Reposition();
        enabled = false;
    }

    // each child below the one before, by its widget's height
    public virtual void Reposition()
    {
        reposition = false;
        float y = 0f;
        foreach (Transform child in GetChildList())
        {
            child.localPosition = new Vector3(0f, y, 0f);
            UIWidget w = child.GetComponent<UIWidget>();
            y -= w != null ? w.height : 100f;
        }
        onReposition?.Invoke();
    }
}

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    // nothing is drawn: the view has no bounds to measure and no offset to reset
    public void InvalidateBounds()
    {
    }

    public void ResetPosition()
    {
    }
}

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null)
                return found;
        }
        return null;
    }

    // activating also activates the children when none of them is active
    public static void SetActive(GameObject go, bool state)
    {
        if (!state)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
        bool anyActive = false;
        foreach (Transform child in go.transform)
            anyActive |= child.gameObject.activeSelf;
        if (!anyActive)
        {
            foreach (Transform child in go.transform)
                SetActive(child.gameObject, true);
        }
    }
}
