/*
 * Sends OnLoadingObjDetected to each target when a collider enters: true for the TimeLineRequest
 * tag, false for OldTimeLineLoad. Other tags are ignored.
 */
using UnityEngine;

public class CheckLoadingCollider : MonoBehaviour
{
    public GameObject[] targetObjs;

    string methodName = "OnLoadingObjDetected";

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "TimeLineRequest")
        {
            foreach (GameObject obj in targetObjs)
            {
                // The default options are used here, so Unity reports an error for a target with
                // no receiver.
                obj.SendMessage(methodName, true);
            }
        }
        else if (other.tag == "OldTimeLineLoad")
        {
            foreach (GameObject obj in targetObjs)
            {
                obj.SendMessage(methodName, false);
            }
        }
    }
}
