/*
 * Wraps Google Play sign-in, OAuth token loading and the leaderboard and achievement screens
 * behind a singleton, reporting outcomes through two public delegates. Connect_GooglePlay either
 * reports success at once or subscribes to the connect and disconnect events and then starts a
 * connection. Whichever event fires unsubscribes both handlers, stores the outcome in PlayerPrefs
 * and invokes onConnectCallback. Get_GoogleToken chains onto that callback when not connected,
 * then waits for the token and passes it, or an empty string on failure, to onGetTokenCallback.
 */
using UnityEngine;
using SA.Common.Pattern;


public class Log_GooglePlay : Singleton<Log_GooglePlay>
{
	public delegate void ConnectCallback(bool isConnect);
	public delegate void GetTokenCallback(string token);

	public ConnectCallback onConnectCallback;
	public GetTokenCallback onGetTokenCallback;

	/// <summary>
	/// Returns true when the key was never stored, so use defaults to enabled. A stored 0 reads as
	/// false and any other value as true.
	/// </summary>
	public bool GetGooglePlayUse()
	{
		if(PlayerPrefs.HasKey("gpuse"))
		{
			return System.Convert.ToBoolean(PlayerPrefs.GetInt("gpuse"));
		}
		return true;
	}

	public void SetGooglePlayUse(bool bflag)
	{
		PlayerPrefs.SetInt("gpuse", System.Convert.ToInt32(bflag));
	}

	public void Connect_GooglePlay()
	{
		if (GooglePlayConnection.Instance.IsConnected) {
			this.OnGameServiceConnected ();
		}
		else {
			// Whichever callback runs removes both handlers again, so a later call can subscribe
			// afresh.
			GooglePlayConnection.ActionPlayerConnected += this.OnGameServiceConnected;
			GooglePlayConnection.ActionPlayerDisconnected += this.OnGameServiceDisconnected;
			GooglePlayConnection.Instance.Connect();
		}
	}

	void OnGameServiceConnected()
	{
		GooglePlayConnection.ActionPlayerConnected -= this.OnGameServiceConnected;
		GooglePlayConnection.ActionPlayerDisconnected -= this.OnGameServiceDisconnected;

		this.SetGooglePlayUse (true);

		if(onConnectCallback != null)	this.onConnectCallback (true);
	}

	void OnGameServiceDisconnected()
	{
		GooglePlayConnection.ActionPlayerConnected -= this.OnGameServiceConnected;
		GooglePlayConnection.ActionPlayerDisconnected -= this.OnGameServiceDisconnected;

		this.SetGooglePlayUse (false);

		if(onConnectCallback != null)	this.onConnectCallback (false);
	}

	public void Logout()
	{
		GooglePlayConnection.Instance.Disconnect();
	}

	public void Get_GoogleToken()
	{
		if (!GooglePlayConnection.Instance.IsConnected) {
			// The bool overload is subscribed here, and it removes itself first, so the token
			// request runs once per connect result.
			this.onConnectCallback += Get_GoogleToken;
			Connect_GooglePlay ();
		}
		else Get_GoogleToken (true);
	}

	void Get_GoogleToken(bool isConnect)
	{
		this.onConnectCallback -= Get_GoogleToken;
		if (isConnect) {
			GooglePlayManager.ActionOAuthTokenLoaded += OnLoadGameServiceToken;
			GooglePlayManager.Instance.LoadToken ();
		}
		else if(onGetTokenCallback != null) onGetTokenCallback (string.Empty);
	}

	void OnLoadGameServiceToken(string token)
	{
		GooglePlayManager.ActionOAuthTokenLoaded -= OnLoadGameServiceToken;
		if(onGetTokenCallback != null) this.onGetTokenCallback (token);
	}

	public void ShowLeaderBoard()
	{
		if (!GooglePlayConnection.Instance.IsConnected)	Connect_GooglePlay ();
		else GooglePlayManager.Instance.ShowLeaderBoardsUI ();
	}
	void onShowLeaderBoard(bool value)
	{
		if(value) GooglePlayManager.Instance.ShowAchievementsUI();
	}

	public void ShowAchievement()
	{
		if (!GooglePlayConnection.Instance.IsConnected)	Connect_GooglePlay ();
		else GooglePlayManager.Instance.ShowAchievementsUI ();
	}
	void onShowAchievement(bool value)
	{
		if(value) GooglePlayManager.Instance.ShowAchievementsUI();
	}
}
