using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The project's Facebook sign-in. FB_Login answers on the next frame, as the SDK's login would
/// call back later, with the id and access token the server sign-in and account linking send;
/// FB_Logout forgets the session.
/// </summary>
public class Log_Facebook : Singleton<Log_Facebook>
{
	// No Facebook SDK is in this build, so the sign-in is local: a device-local Facebook id and token.
	const string LOCAL_FACEBOOK_ID = "local-facebook-player";

	string userId = string.Empty;
	string accessToken = string.Empty;

	public void FB_Login(Action<string, string> callback)
	{
		StartCoroutine(Login(callback));
	}

	IEnumerator Login(Action<string, string> callback)
	{
		yield return null;

		userId = LOCAL_FACEBOOK_ID;
		accessToken = "facebook-token:" + LOCAL_FACEBOOK_ID;

		if (callback != null)
		{
			callback(userId, accessToken);
		}
	}

	/// <summary>
	/// A sign-in still waiting for its frame is dropped too.
	/// </summary>
	public void FB_Logout()
	{
		StopAllCoroutines();
		userId = string.Empty;
		accessToken = string.Empty;
	}
}
