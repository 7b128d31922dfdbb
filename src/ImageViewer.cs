/*
 * Builds a horizontal strip of panel-sized UITextures under a generated parent and pages through
 * it by sliding that parent. Start must run before AddData, because AddData parents each texture
 * to the object Start creates. Next and Prev wrap the index around the list and restart one slide
 * coroutine. The optional auto loop calls Next after every delay.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class ImageViewer : MonoBehaviour
{
    public UIPanel panel;

    int curindex = 0;

    Coroutine moveani;

    Coroutine automoveani;

    GameObject textureparent;

    List<UITexture> list_texs = new List<UITexture>();

    void Start()
    {
        textureparent = new GameObject("parent");
        textureparent.transform.parent = panel.transform;
        textureparent.transform.localPosition = new Vector3(0, 0, 0);
        textureparent.transform.localScale = new Vector3(1, 1, 1);
    }

    public UITexture AddData()
    {
        GameObject go = new GameObject("tex");
        go.transform.parent = textureparent.transform;
        // Texture n sits at x = n * panel width, e.g. 0, 720, 1440 for a 720-wide panel.
        go.transform.localPosition = new Vector3(panel.width * list_texs.Count, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);

        UITexture tex = go.AddComponent<UITexture>();
        tex.width = (int)panel.width;
        tex.height = (int)panel.height;
        list_texs.Add(tex);
        return tex;
    }

    public void Next()
    {
        curindex++;

        // Wraps from the last texture back to the first, so Next on the final page slides all the
        // way back to index 0.
        if (curindex >= list_texs.Count)
        {
            curindex = 0;
        }
        PlayMoveAnimation();
    }

    public void Prev()
    {
        curindex--;
        if (curindex < 0)
        {
            curindex = list_texs.Count - 1;
        }

        PlayMoveAnimation();
    }

    /// <summary>
    /// Destroys the texture objects and resets the index. The parent itself remains, so later
    /// AddData calls reuse it.
    /// </summary>
    public void Close()
    {
        list_texs.Clear();
        foreach (Transform child in textureparent.transform)
        {
            Destroy(child.gameObject);
        }

        curindex = 0;
    }


    void PlayMoveAnimation()
    {
        // Stops any running slide so only one coroutine moves the parent at a time.
        if (moveani != null)
        {
            StopCoroutine(moveani);
            moveani = null;
        }
        moveani = StartCoroutine(MoveAnimation());
    }

    IEnumerator MoveAnimation()
    {
        // The target offset places the current texture under the panel: width 720 with index 2
        // gives x = -1440.
        Vector3 vec = new Vector3(-panel.width * curindex, 0, 0);

        float value = 0;

        while (true)
        {
            // value grows by twice the frame time and serves as the Lerp factor from the current
            // position. Motion therefore eases out and snaps to the target once value passes 1,
            // after about half a second.
            value += Time.deltaTime * 2f;
            textureparent.transform.localPosition = Vector3.Lerp(textureparent.transform.localPosition, vec, value);

            if (value > 1)
            {
                value = 1;
                textureparent.transform.localPosition = Vector3.Lerp(textureparent.transform.localPosition, vec, value);
                break;
            }
            yield return null;
        }
        moveani = null;
    }

    public void PlayAutoMoveAnimation(float delay = 3f)
    {
        // Starting again replaces any earlier auto loop instead of running two.
        if (automoveani != null)
        {
            StopCoroutine(automoveani);
            automoveani = null;
        }
        automoveani = StartCoroutine(AutoMoveAnimation(delay));
    }

    IEnumerator AutoMoveAnimation(float delay)
    {
        while (true)
        {
            yield return new WaitForSeconds(delay);
            Next();
        }
    }
}
