/*
 * Shows the server choice and applies the selected server's base URL.
 */
using UnityEngine;

public class Popup_ServerSelect : MonoBehaviour
{
    public UISprite sprite;
    public GameObject serverobj;
    public GameObject testserverobj;
    public ServerSelectToggle[] servertoggles;

    public void ShowServerObjects()
    {
        serverobj.SetActive(true);
        sprite.alpha = 1;
    }

    /// <summary>
    /// Also hides the test server object, which ShowServerObjects never turns on.
    /// </summary>
    public void HideServerObjects()
    {
        testserverobj.SetActive(false);
        serverobj.SetActive(false);
        sprite.alpha = 0;
    }

    public void OnClick_ServerConnect()
    {
        foreach (ServerSelectToggle st in servertoggles)
        {
            // Only Global and Korea toggles are considered. The first checked one sets the URL and
            // hides the panel; if none is checked, nothing happens.
            if (st.server != ClientInfo.SERVER.Global && st.server != ClientInfo.SERVER.Korea)
                continue;
            if (st.Toggle.value)
            {
                Singleton<ClientInfo>.instance.SetBaseUrl(st.server);
                HideServerObjects();
                break;
            }
        }
    }
}
