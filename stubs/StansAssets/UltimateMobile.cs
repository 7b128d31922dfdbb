// Stand-in for Stan's Assets' Ultimate Mobile game service and push notifications: the service
// connects at once and the device's push id is a local one.
using System;
using UnityEngine.Standin;

public enum UM_ConnectionState
{
    UNDEFINED,
    CONNECTING,
    CONNECTED,
    DISCONNECTED
}

public class UM_PushRegistrationResult : SA.Common.Models.Result
{
    public string deviceId { get; private set; }

    internal UM_PushRegistrationResult(string deviceId)
    {
        this.deviceId = deviceId;
        IsSucceeded = true;
    }
}

public class UM_NotificationController : SA.Common.Pattern.Singleton<UM_NotificationController>
{
    public static Action<UM_PushRegistrationResult> OnPushIdLoadResult = delegate { };

    public void RetrieveDevicePushId()
    {
        PlayerLoop.Post(() => OnPushIdLoadResult(new UM_PushRegistrationResult("local-push-id")));
    }
}

public class UM_GameServiceManager : SA.Common.Pattern.Singleton<UM_GameServiceManager>
{
    public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.UNDEFINED;

    public void Connect()
    {
        ConnectionSate = UM_ConnectionState.CONNECTED;
    }
}
