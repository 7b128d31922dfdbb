/*
 * Shows a queue of web images one after another; each image can carry a link and a notify flag.
 * AddData appends entries, and Open removes the first and shows it, closing the viewer once the
 * queue is empty. Closing an image moves on to the next. Notify images are skipped for 24 hours
 * after the player opts out, with the opt-out time kept in PlayerPrefs under "nonshow".
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class PopupWebImageViewer : PopUpPanel
{
    public UITexture tex_img;
    public UIScrollView scrollview;
    public UIPanel myPanel;
    public GameObject btn_notifynonshow;
    public List<WebImageData> datas = new List<WebImageData>();

    /// <summary>
    /// Link of the image now on screen; an empty value makes clicking the image do nothing.
    /// </summary>
    string linkurl = string.Empty;

    /// <summary>
    /// One queued entry: target is the image URL, link opens on click, and notify marks an image
    /// the player may opt out of.
    /// </summary>
    public class WebImageData
    {
        public string target;
        public string link;
        public bool notify;
    }

    public void AddData(WebImageData data)
    {
        datas.Add(data);
    }

    /// <summary>
    /// Pops from the front, so images appear in the order they were added.
    /// </summary>
    public void Open()
    {
        if(datas == null || datas.Count <= 0)
        {
            Request_Close();
        }
        else
        {
            WebImageData data = datas[0];
            datas.RemoveAt(0);
            ImageOpen(data.target, data.link, data.notify);
        }
    }

    /// <summary>
    /// Closing an image shows the next one, and the viewer closes only when the queue is exhausted.
    /// </summary>
    public void OnClickClose()
    {
        Open();
    }

    void ImageOpen(string url, string link, bool notify = false)
    {
        if (notify)
        {
            if(PlayerPrefs.HasKey("nonshow"))
            {
                // The stored value is a UTC tick count. For example, an opt-out saved 10 hours ago
                // gives TotalHours 10, which is 24 or less, so the image is skipped; after more
                // than 24 hours the key is deleted and the image shows again.
                long load = long.Parse(PlayerPrefs.GetString("nonshow"));
                TimeSpan timediff = new TimeSpan(DateTime.UtcNow.Ticks - load);
                if (timediff.TotalHours <= 24)
                {
                    // A skipped notify image moves on to the next queued image.
                    Open();
                    return;
                }
                else
                {
                    PlayerPrefs.DeleteKey("nonshow");
                }
            }

            // The opt-out button only appears when this notify image was the last one queued (its
            // entry has already been removed from the list at this point).
            if(datas.Count == 0)
            {
                btn_notifynonshow.SetActive(true);
            }
            else
            {
                btn_notifynonshow.SetActive(false);
            }
        }
        else
        {
            btn_notifynonshow.SetActive(false);
        }

        // Clears the previous image so it does not stay on screen while the new one downloads.
        tex_img.mainTexture = null;
        linkurl = link;
        StartCoroutine(GetImage(url, notify));
        Request_Open();
    }

    /// <summary>
    /// Waits for the download, then scales the texture's height to a 600 width while keeping its
    /// aspect. For example, 1200x1600 gives a ratio of 0.5 and a height of 800. A failed load
    /// leaves a blank 600x800 area.
    /// </summary>
    IEnumerator GetImage(string url, bool notify = false)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.texture != null)
        {
            tex_img.mainTexture = www.texture;
            float MAXWIDTH = 600;
            float nowwidth = www.texture.width;
            float nowheight = www.texture.height;

            float ratio = MAXWIDTH / nowwidth;

            tex_img.height = (int)(nowheight * ratio);

            scrollview.ResetPosition();
        }
        else
        {
            tex_img.mainTexture = null;
            tex_img.width = 600;
            tex_img.height = 800;

            scrollview.ResetPosition();
        }
    }

    public override void Request_Open()
    {
        // A visible panel is already open, so showing the next image does not reopen the panel.
        if (myPanel.alpha > 0) return;
        base.Request_Open();

        myPanel.alpha = 1;
    }

    public override void Request_Close()
    {
        base.Request_Close();

        myPanel.alpha = 0;
    }

    public void OnClickImage()
    {
        if (linkurl == string.Empty) return;
        
        Application.OpenURL(linkurl);
    }

    /// <summary>
    /// Saves the current UTC ticks, which starts the 24-hour suppression that ImageOpen checks.
    /// </summary>
    public void OnClick_NotifyNonShow()
    {
        PlayerPrefs.SetString("nonshow", DateTime.UtcNow.Ticks.ToString());
        Request_Close();
    }
}
