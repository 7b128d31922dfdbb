/*
 * Plays a click-through slideshow of twelve prologue images, cross-fading between two UITexture
 * layers over a background sprite. RequestShowEpisode resets alphas, index and the last-scene
 * flag, then starts ShowEpisode. That coroutine fades each image in, waits for a left click and
 * swaps the two layers, so the image just shown becomes the layer that fades out. After the last
 * image, a click fades out both the image and the background.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EpisodeViewer : MonoBehaviour
{
    public UITexture scenePrev;
    public UITexture sceneNext;
    public UISprite sprBg;

    public Texture2D[] scenesEp1;

    private int episode;
    private int length;
    private int curIdx;
    private bool lastScene;

    void Awake()
    {
        // Each slot starts as a 2x2 texture. LoadImage replaces its size and pixels only when a
        // TextAsset exists at Prologue\1 to Prologue\12; otherwise the slot stays 2x2.
        scenesEp1 = new Texture2D[12];
        for (int i = 0; i < scenesEp1.Length; i++)
        {
            scenesEp1[i] = new Texture2D(2, 2, TextureFormat.RGBA32, false);
            var txt = Resources.Load<TextAsset>("Prologue\\" + (i + 1));
            if (txt != null)
            {
                scenesEp1[i].LoadImage(txt.bytes);
            }
        }
    }

    public void RequestShowEpisode(int episode)
    {
        scenePrev.alpha = 0;
        sceneNext.alpha = 0;

        sprBg.alpha = 1f;

        this.episode = episode;
        length = scenesEp1.Length;
        curIdx = 0;
        lastScene = false;

        StartCoroutine(ShowEpisode());
    }

    IEnumerator ShowEpisode()
    {
        scenePrev.mainTexture = scenesEp1[curIdx];
        scenePrev.MakePixelPerfect();

        while (true)
        {
            // True once curIdx is the final index, e.g. length 12 and curIdx 11, which skips
            // preloading and ends the loop after the click.
            lastScene = (curIdx + 1) >= length ? true : false;
            scenePrev.alpha = 0f;

            if (curIdx != 0)
                sceneNext.alpha = 1f;

            // Alpha moves by 0.05 every 0.02 seconds, so a cross-fade takes about 20 steps. The
            // outgoing layer fades only after the first image, when it holds something.
            while (scenePrev.alpha < 1)
            {
                scenePrev.alpha += 0.05f;
                if (curIdx != 0)
                    sceneNext.alpha -= 0.05f;

                yield return new WaitForSeconds(0.02f);
            }
            scenePrev.alpha = 1f;
            sceneNext.alpha = 0f;

            scenePrev.mainTexture = scenesEp1[curIdx];
            scenePrev.MakePixelPerfect();

            if (!lastScene)
            {
                sceneNext.mainTexture = scenesEp1[curIdx + 1];
                sceneNext.MakePixelPerfect();
            }

            yield return new WaitUntil(() => Input.GetMouseButtonDown(0));

            if (lastScene)
                break;

            ++curIdx;

            // After the swap, the preloaded next image sits in scenePrev and fades in, while the
            // image just shown fades out in sceneNext.
            UITexture tmp = sceneNext;
            sceneNext = scenePrev;
            scenePrev = tmp;
        }

        yield return new WaitUntil(() => Input.GetMouseButtonDown(0));

        // Fades the final image and the background together at the same 0.05-per-step rate.
        while (scenePrev.alpha > 0)
        {
            scenePrev.alpha -= 0.05f;
            sprBg.alpha -= 0.05f;

            yield return new WaitForSeconds(0.02f);
        }

        scenePrev.alpha = 0f;
        sprBg.alpha = 0f;
    }
}
