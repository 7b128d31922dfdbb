// Stand-in for NGUI's input widgets and event plumbing (EventDelegate, UIButtonColor, UIButton,
// UIEventListener, UIToggle, UIInput, UIProgressBar, UISlider, UICamera). A touch reaches them
// as the OnPress and OnClick messages the start's tap sends; delegates run by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// a call kept as a target and a method name (so a cloned prefab's calls point into the clone),
// or as a plain callback
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [Serializable]
    public class Parameter
    {
        public Type expectedType = typeof(void);
        [SerializeField] object mValue;

        public object value
        {
            get { return mValue; }
            set { mValue = value; }
        }
    }

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters;
    [NonSerialized] Callback mCallback;
    public bool oneShot;

    EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        mCallback = call;
        if (call.Target is MonoBehaviour mb)
        {
            mTarget = mb;
            mMethodName = call.Method.Name;
        }
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    MethodInfo Method
    {
        get
        {
            return mTarget == null ? null : mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }

    // one per parameter of the method; null when the target has no such method
    public Parameter[] parameters
    {
        get
        {
            if (mParameters == null && Method != null)
                mParameters = Method.GetParameters().Select(p => new Parameter { expectedType = p.ParameterType }).ToArray();
            return mParameters;
        }
    }

    // a call already in the list is not added twice
    public static EventDelegate Add(List<EventDelegate> list, EventDelegate ev)
    {
        EventDelegate same = list.FirstOrDefault(d => d.mTarget == ev.mTarget && d.mMethodName == ev.mMethodName && Equals(d.mCallback, ev.mCallback));
        if (same != null)
            return same;
        list.Add(ev);
        return ev;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
        {
            del.Execute();
            if (del.oneShot)
                list.Remove(del);
        }
    }

    // a parameter's value as the method takes it: a number for an enum parameter is that enum value
    static object Argument(object value, Type type)
    {
        return type.IsEnum && value != null && !(value is Enum) ? Enum.ToObject(type, value) : value;
    }

    void Execute()
    {
        if (mCallback != null && (mTarget == null || ReferenceEquals(mCallback.Target, mTarget)))
        {
            mCallback();
            return;
        }
        if (mTarget == null)
            return;
        MethodInfo m = Method;
        if (m == null)
        {
            Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
            return;
        }
        ParameterInfo[] ps = m.GetParameters();
        object[] args = ps.Select((p, i) => mParameters != null && i < mParameters.Length && mParameters[i] != null
            ? Argument(mParameters[i].value, p.ParameterType)
            : (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)).ToArray();
        try
        {
            m.Invoke(mTarget, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public GameObject tweenTarget;
    public Color hover = new Color(0.88f, 0.78f, 0.6f, 1f);
    public Color pressed = new Color(0.72f, 0.64f, 0.5f, 1f);
    [SerializeField] Color mDefaultColor = Color.white;

    public Color defaultColor
    {
        get { return mDefaultColor; }
        set { mDefaultColor = value; }
    }

    protected void Awake()
    {
        if (tweenTarget == null)
            tweenTarget = gameObject;
    }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] string mNormalSprite = "";
    [SerializeField] bool mIsEnabled = true;

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sprite = tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : null;
            if (sprite != null)
                sprite.spriteName = value;
        }
    }

    // a disabled button takes no touches
    public virtual bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set { mIsEnabled = value; }
    }

    void OnClick()
    {
        if (isEnabled)
            EventDelegate.Execute(onClick);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void BoolDelegate(GameObject go, bool state);

    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnPress(bool isPressed)
    {
        onPress?.Invoke(gameObject, isPressed);
    }

    void OnDrag(Vector2 delta)
    {
        onDrag?.Invoke(gameObject, delta);
    }
}

public class UIToggle : UIWidgetContainer
{
    // toggles of one group (other than 0) are checked one at a time, as the scene sets them
    public int group;
    [SerializeField] bool mValue;

    public bool value
    {
        get { return mValue; }
        set { Set(value, true); }
    }

    public void Set(bool state, bool notify = true)
    {
        mValue = state;
        if (state && group != 0)
        {
            foreach (UIToggle other in FindObjectsOfType<UIToggle>())
            {
                if (other != this && other.group == group)
                    other.mValue = false;
            }
        }
    }

    // a touch checks it, or unchecks it when it is in no group
    void OnClick()
    {
        if (enabled)
            Set(group != 0 || !mValue);
    }
}

public class UIInput : MonoBehaviour
{
    [SerializeField] string mValue = "";

    public bool isSelected { get; set; }

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? ""; }
    }
}

public class UIProgressBar : UIWidgetContainer
{
    [SerializeField] float mValue = 1f;
    [SerializeField] UIWidget mForeground;

    // the bar's filled part; the scene's art is blank, so one is made when first asked for
    public UIWidget foregroundWidget
    {
        get
        {
            if (mForeground == null)
            {
                GameObject go = new GameObject("Foreground");
                go.transform.parent = transform;
                mForeground = go.AddComponent<UISprite>();
            }
            return mForeground;
        }
    }

    public float value
    {
        get { return mValue; }
        set { Set(value); }
    }

    public void Set(float val, bool notify = true)
    {
        mValue = Mathf.Clamp(val, 0f, 1f);
    }
}

public class UISlider : UIProgressBar
{
}

public class UICamera : MonoBehaviour
{
    // the camera that draws the interface, under the UI root; made with them when first asked for
    public static Camera currentCamera
    {
        get
        {
            UICamera ui = FindObjectOfType<UICamera>();
            if (ui == null)
            {
                GameObject root = new GameObject("UI Root");
                root.AddComponent<UIRoot>();
                GameObject go = new GameObject("Camera");
                go.transform.parent = root.transform;
                go.AddComponent<Camera>();
                ui = go.AddComponent<UICamera>();
            }
            return ui.GetComponent<Camera>();
        }
    }
}
