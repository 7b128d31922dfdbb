// Stand-in for the Input.Touches gesture plugin: its swipe event and tap charge mode. The touch
// screen is typed lines here: the start's typed swipe raises the event.
using UnityEngine;

public enum _ChargeMode
{
    Flat,
    Linear,
    Curve,
    CurveTap
}

public class SwipeInfo
{
    public float angle;
    public float speed;
}

public class IT_Gesture : MonoBehaviour
{
    public delegate void SwipeEndHandler(SwipeInfo sw);

    public static event SwipeEndHandler onSwipeEndE;

    // a swipe ends: its listeners hear of it
    public static void SwipeEnd(SwipeInfo sw)
    {
        onSwipeEndE?.Invoke(sw);
    }
}

public class TapDetector : MonoBehaviour
{
    static _ChargeMode chargeMode = _ChargeMode.Flat;

    public static _ChargeMode GetChargeMode()
    {
        return chargeMode;
    }

    public static void SetChargeMode(_ChargeMode mode)
    {
        chargeMode = mode;
    }
}
