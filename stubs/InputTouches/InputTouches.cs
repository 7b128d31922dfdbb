// Stand-in for the Input.Touches gesture plugin: its swipe event and tap charge mode. The touch
// screen is typed lines here, which make no swipes, so the event is never raised.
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

#pragma warning disable CS0067
    public static event SwipeEndHandler onSwipeEndE;
#pragma warning restore CS0067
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
