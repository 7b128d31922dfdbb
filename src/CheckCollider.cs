/*
 * Forwards this object's trigger events to other objects. When a collider with the CheckTag tag
 * enters, stays in or leaves the trigger, each object in targetObjs is sent methodName with that
 * collider's Transform as the argument. Only the callback matching curType acts. The other two
 * callbacks do nothing.
 */
using UnityEngine;

public class CheckCollider : MonoBehaviour
{
    public enum Type
    {
        stay,
        enter,
        exit
    }

    public string CheckTag;
    public GameObject[] targetObjs;
    public string methodName;

    /// <summary>
    /// Defaults to enter, so the targets are messaged once per entry rather than on every physics
    /// step the collider stays inside.
    /// </summary>
    public CheckCollider.Type curType = CheckCollider.Type.enter;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerStay(Collider other)
    {
        if (curType == CheckCollider.Type.stay)
        {
            if (other.CompareTag(CheckTag))
            {
                foreach (GameObject o in targetObjs)
                {
                    // DontRequireReceiver lets a target with no matching method be skipped without
                    // an error.
                    o.SendMessage(methodName, other.transform, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (curType == CheckCollider.Type.enter)
        {
            if (other.CompareTag(CheckTag))
            {
                foreach (GameObject o in targetObjs)
                {
                    o.SendMessage(methodName, other.transform, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (curType == CheckCollider.Type.exit)
        {
            if (other.CompareTag(CheckTag))
            {
                foreach (GameObject o in targetObjs)
                {
                    o.SendMessage(methodName, other.transform, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
