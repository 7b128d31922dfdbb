/*
 * Pairs a server choice with its UIToggle, which is fetched on first access and cached.
 */
using UnityEngine;

public class ServerSelectToggle : UnityEngine.MonoBehaviour
{
    public ClientInfo.SERVER server;

    private UIToggle toggle;
    public UIToggle Toggle { get { if (toggle == null) toggle = GetComponent<UIToggle>(); return toggle; } }
}
