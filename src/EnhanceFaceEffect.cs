/*
 * Shows one of three enhancement overlays picked by threshold and restarts the shared alpha tween.
 * Below 30, every overlay stays hidden and the tween is only reset, not played.
 */
using UnityEngine;
public class EnhanceFaceEffect : MonoBehaviour
{
    public GameObject[] objs;
    public TweenAlpha tweenalpha;
    public void Setting(int enhance)
    {
        foreach (var item in objs)
        {
            item.SetActive(false);
        }
        // Checks run from the highest threshold down. A value of 99 or more picks objs[2], 60 to
        // 98 picks objs[1], and 30 to 59 picks objs[0], so objs needs at least three entries.
        if (enhance >= 99)
        {
            objs[2].SetActive(true);
            tweenalpha.ResetToBeginning();
            tweenalpha.PlayForward();
        }
        else if (enhance >= 60)
        {
            objs[1].SetActive(true);
            tweenalpha.ResetToBeginning();
            tweenalpha.PlayForward();
        }
        else if (enhance >= 30)
        {
            objs[0].SetActive(true);
            tweenalpha.ResetToBeginning();
            tweenalpha.PlayForward();
        }
        else
        {
            tweenalpha.ResetToBeginning();
        }
    }
}
