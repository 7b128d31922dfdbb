// Stand-in for the unity-webview plugin's WebViewObject: no page is shown; the URL loaded is
// recorded.
using System;
using UnityEngine;
using UnityEngine.Standin;

public class WebViewObject : MonoBehaviour
{
    bool visible;

    public void Init(Action<string> cb = null, bool transparent = false, string ua = "", Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false)
    {
    }

    public void LoadURL(string url)
    {
        Record.Add("WebView", url);
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
    }

    public void SetVisibility(bool v)
    {
        visible = v;
    }
}
