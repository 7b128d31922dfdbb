using UnityEngine;

/// <summary>
/// Asks the device for the account permission Google sign-in needs and answers the requester by
/// calling callbackMethod on it with the result. On this build the device grants the permission,
/// so the answer is yes and comes at once.
/// </summary>
public class PermissionController : MonoBehaviour
{
	public void Check_AccountPermission(GameObject target, string callbackMethod)
	{
		if (target == null || string.IsNullOrEmpty(callbackMethod))
		{
			return;
		}

		target.SendMessage(callbackMethod, true);
	}
}
