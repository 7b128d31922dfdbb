/*
 * Shows any given URL in a native web view over parentSpr's bounds, using the same creation and
 * margin math as PopUpWebView but without the 24 hour suppression. Open stores the URL and then
 * opens, while a direct Request_Open reuses whatever URL was stored last.
 */
using UnityEngine;

public class PopUpWebViewCommon : PopUpPanel
{

    public GameObject WebViewObj;
    private WebViewObject webview;
    private string url;

    public UISprite parentSpr;

    //웹뷰 열기
    public void Open(string url)
    {
        this.url = url;
        Request_Open();
    }

    public override void Request_Open()
    {
        base.Request_Open();

        parentSpr.alpha = 1.0f;

        // Destroys the view from the previous open before creating a new one.
        if (webview != null)
        {
            Destroy(webview);
        }

        try
        {
            webview = Instantiate(WebViewObj).GetComponent<WebViewObject>();
            webview.Init
            (
                null,
                false,
                string.Empty,
                null,
                null,
                false
            );

            webview.LoadURL(url);
            int left, right, top, bottom;
            // Margins convert parentSpr's corners from a centered 720 by 1280 layout to screen
            // pixels, as in PopUpWebView.
            float scaleFactorWidth = Screen.width / 720f;
            float scaleFactorHeight = Screen.height / 1280f;
            left = (int)((360 + parentSpr.localCorners[0].x) * scaleFactorWidth);
            right = Screen.width - (int)((360 + parentSpr.localCorners[2].x) * scaleFactorWidth);
            top = (int)((640 - parentSpr.localCorners[2].y) * scaleFactorHeight);
            bottom = Screen.height - (int)((640 - parentSpr.localCorners[0].y) * scaleFactorHeight);
            webview.SetMargins(left, top, right, bottom);
            webview.SetVisibility(true);
        }
        catch { }
    }

    public override void Request_Close()
    {
        base.Request_Close();

        parentSpr.alpha = 0.0f;

        if (webview != null)
        {
            Destroy(webview);
        }
    }
}
