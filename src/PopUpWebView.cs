/*
 * Shows a page from url in a native web view laid over parentSpr's bounds, unless the user chose
 * not to see it within the last 24 hours. Request_Open checks a PlayerPrefs timestamp before
 * opening, and OnNonShow writes that timestamp and closes.
 */
using UnityEngine;

public class PopUpWebView : PopUpPanel {
    
    public string url;
    public GameObject WebViewObj;
    private WebViewObject webview;

    public UISprite parentSpr;

    //웹뷰 열기
    public void OpenWebView()
    {
       parentSpr.alpha = 1.0f;

        // Any earlier view is destroyed before a new one is created from the WebViewObj prefab.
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
            // Margins map parentSpr's corners from a 720 by 1280 layout centered on the origin to
            // screen pixels. At 1080 by 1920 the scale is 1.5. Corners at x -300 and 300 give left
            // 60 * 1.5 = 90 and right 1080 - 660 * 1.5 = 90, and corners at y 500 and -500 give
            // top and bottom of 210.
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

    //웹뷰 닫기
    public void CloseWebView()
    {        
        parentSpr.alpha = 0.0f;

        if (webview != null)
        {
            Destroy(webview);
        }
    }

    public override void Request_Open()
    {
        //오늘 하루 보지 않기 버튼 시간 체크 24시간이 지났는지.
        if (PlayerPrefs.HasKey("nonshow"))
        {
            // The stored value is UTC ticks written by OnNonShow. Within 24 hours the popup stays
            // closed; after that the key is deleted and the page is shown again.
            long setTicks = long.Parse(PlayerPrefs.GetString("nonshow"));

            if (System.TimeSpan.FromTicks(System.DateTime.UtcNow.Ticks - setTicks).TotalHours <= 24)
            {
                return;
            }
            else
            {
                PlayerPrefs.DeleteKey("nonshow");
            }
        }

        base.Request_Open();
        OpenWebView();
    }

    public override void Request_Close()
    {
        base.Request_Close();
        CloseWebView();

    }

    /// <summary>
    /// 오늘 하루 보지 않기 클릭.
    /// </summary>
    public void OnNonShow()
    {
        PlayerPrefs.SetString("nonshow", System.DateTime.UtcNow.Ticks.ToString());

        Request_Close();
    }
}
