/*
 * Wraps each game-server endpoint in a method that builds a protobuf request message, picks a base
 * URL and a token, and hands them to the inherited Get, Post or Put helpers, which deliver the
 * reply to the caller's callback. One instance survives scene loads and is reached through the
 * static instance property; Awake chooses the platform's guest token. The sign-in coroutines send
 * defaultToken and, while ClientInfo reports no server, show the server-select popup and wait
 * frame by frame. Later requests send accountToken, which starts empty and is never assigned here,
 * so other code must set it first. Every request method except GetAccountInfo and LinkAccount
 * returns without calling its callback while no server is selected.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;
using Log_ProtoBuf_Data;
using System.Linq;
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Holds no reply state of its own: each public method is a single request, and the result or error
/// reaches the caller only through the callbacks passed in, so callers must not expect a return
/// value.
/// </summary>
public class LogNetworkController : JsonWWWHelper {
	#region singleton
	/// <summary>
	/// Set by the first instance to run Awake; stays null until then, so code that reads instance
	/// before any Awake has run gets null.
	/// </summary>
	private static LogNetworkController _instance;
	/// <summary>
	/// Read-only access to the surviving instance; the request methods are instance methods, so
	/// callers go through this property rather than creating their own.
	/// </summary>
	public static LogNetworkController instance {
		get {
			return _instance;
		}
	}
	#endregion // singleton

	/// <summary>
	/// Token sent by CheckClientVersion and every sign-in and sign-up request; it is empty until
	/// Awake fills it from one of the two platform fields below.
	/// </summary>
	string defaultToken;
	
	/// <summary>
	/// Inspector-editable token used when Awake finds the app running as an iPhone player.
	/// </summary>
	public string defaultToken_ios = "YOUR_IOS_GUEST_TOKEN";
	/// <summary>
	/// Inspector-editable token used on every platform that is not the iPhone player, including the
	/// editor.
	/// </summary>
	public string defaultToken_android = "YOUR_ANDROID_GUEST_TOKEN";

	/// <summary>
	/// Token sent by every request made after sign-in; hidden in the Inspector and set from outside
	/// this class.
	/// </summary>
	[HideInInspector]
	public string accountToken = string.Empty;


	/// <summary>
	/// Keeps a single surviving instance: a later duplicate removes itself, and the first one
	/// records itself and persists across scene loads.
	/// </summary>
	private void Awake() {
		// A second instance destroys its whole GameObject, including other components on it, and
		// returns before touching defaultToken or _instance, so the first instance's settings stay
		// in effect.
		if (_instance != this && _instance != null) {
			UnityEngine.Object.Destroy(this.gameObject);
			return;
		}
		else {
			// defaultToken is set here rather than in its declaration so that the value assigned
			// in the Inspector to defaultToken_ios or defaultToken_android is the one that gets used.
			defaultToken = (Application.platform == RuntimePlatform.IPhonePlayer) ? defaultToken_ios : defaultToken_android;
			// Registering after defaultToken is set means that any code reaching the instance
			// through the static property sees the token already chosen.
			_instance = this;
			// Without this the instance would be destroyed on the next scene load, and _instance
			// would no longer refer to a live object.
			DontDestroyOnLoad(this.gameObject);
		}
	}

	string debugMsg = string.Empty;

    // Client 버전 체크
	public void CheckClientVersion(System.Action<StringValue> callback, System.Action<string> errorcallback = null, bool bLoading = true)
	{
        // With no server chosen the request is skipped and neither callback fires, so a caller
        // waiting on the result never hears back.
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        // Sent with defaultToken rather than accountToken, so it can run before the user has
        // signed in; bLoading is passed straight through to the helper.
        Get<StringValue>(ClientInfo.instance.baseUrl + "user/client_version", defaultToken, callback, errorcallback, bLoading);
    }

#region Authentication

	/// <summary>
	/// Coroutine, so it only runs when started through StartCoroutine; the server's reply reaches
	/// the caller only through callback or errorcallback.
	/// </summary>
	public IEnumerator SignUp(string account, string password, System.Action<Result> callback, System.Action<string> errorcallback = null)
	{
		UserLogin userLogin = new UserLogin();
		userLogin.account = account;
		userLogin.password = password;
		userLogin.gcmRegistrationId = null;
		userLogin.googleToken = null;

        // If no server has been chosen yet, the popup is asked to show its choices, and the
        // request waits until a choice is made instead of being dropped.
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            // FindObjectOfType returns null when no popup exists in the scene; nothing is shown
            // then, but the loop below still waits.
            Popup_ServerSelect serverselect = FindObjectOfType<Popup_ServerSelect>();
            if (serverselect != null)
            {
                serverselect.ShowServerObjects();
            }

            // Checks once per frame; if nothing ever sets a server, the coroutine never ends and
            // the request is never sent.
            while (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
                yield return null;
        }

        // Sign-up goes to baseUrl, whereas the sign-in methods below use baseUrlSecure.
        Post<Result>(ClientInfo.instance.baseUrl + "user/sign_up", defaultToken, userLogin, callback, errorcallback);
		// Ends the coroutine right after the request has been handed off; the reply arrives later
		// through the callback.
		yield break;
	}

	/// <summary>
	/// Account-and-password sign-in; the Google and Facebook fields are cleared so only the
	/// credentials given here are sent.
	/// </summary>
	public IEnumerator SignIn (string account, string password, string pushid, System.Action<StringValue> callback, System.Action<string> errorcallback = null)
	{
		UserLogin userLogin = new UserLogin();
		userLogin.account = account;
		userLogin.password = password;
		userLogin.googleToken = null;
		// An empty push id is sent as null rather than as an empty string; a null pushid also
		// stays null.
		userLogin.gcmRegistrationId = (pushid == string.Empty)? null : pushid;
		userLogin.facebookId = null;
		userLogin.facebookToken = null;

        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            Popup_ServerSelect serverselect = FindObjectOfType<Popup_ServerSelect>();
            if (serverselect != null)
            {
                serverselect.ShowServerObjects();
            }

            while (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
                yield return null;
        }
        // Waits one extra frame before posting, even when a server was already selected; of the
        // sign-in methods, only this overload does so.
        yield return null;
        // The reply type is StringValue, as for every sign-in variant, and it goes to callback or
        // errorcallback.
        Post<StringValue>(ClientInfo.instance.baseUrlSecure + "user/sign_in", defaultToken, userLogin, callback, errorcallback);
	}

	/// <summary>
	/// Google sign-in overload: account and password are null and only googleToken identifies the
	/// user, with the same push-id handling as the overload above.
	/// </summary>
	public IEnumerator SignIn (string googleToken, string pushid, System.Action<StringValue> callback, System.Action<string> errorcallback = null)
	{
		UserLogin userLogin = new UserLogin();
		userLogin.account = null;
		userLogin.password = null;
		userLogin.googleToken = googleToken;
		userLogin.gcmRegistrationId = (pushid == string.Empty)? null : pushid;
		userLogin.facebookId = null;
		userLogin.facebookToken = null;

        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            Popup_ServerSelect serverselect = FindObjectOfType<Popup_ServerSelect>();
            if (serverselect != null)
            {
                serverselect.ShowServerObjects();
            }

            while (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
                yield return null;
        }

		Post<StringValue>(ClientInfo.instance.baseUrlSecure + "user/sign_in", defaultToken, userLogin, callback, errorcallback);
	}

	/// <summary>
	/// Facebook sign-in; there is no error callback parameter, so Post is called without one and
	/// failures are left to the helper's default handling.
	/// </summary>
	public IEnumerator SignIn_Facebook (string fbID, string fbToken, string pushid, string apns, System.Action<StringValue> callback)
	{
		UserLogin userLogin = new UserLogin();
		userLogin.account = null;
		userLogin.password = null;
		userLogin.googleToken = null;
		// Unlike the other sign-in overloads, pushid is passed as given, so an empty string is
		// sent as empty rather than converted to null.
		userLogin.gcmRegistrationId = pushid;
		userLogin.facebookId = fbID;
		userLogin.facebookToken = fbToken;
		userLogin.apnsToken = apns;

        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            Popup_ServerSelect serverselect = FindObjectOfType<Popup_ServerSelect>();
            if (serverselect != null)
            {
                serverselect.ShowServerObjects();
            }


            while (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
                yield return null;
        }

		Post<StringValue>(ClientInfo.instance.baseUrlSecure + "user/sign_in", defaultToken, userLogin, callback);
	}

	/// <summary>
	/// Guest sign-in identified by the advertising id and the APNs token; every credential field is
	/// null.
	/// </summary>
	public IEnumerator SignIn_Guest (string adid, string apns, System.Action<StringValue> callback)
	{
		UserLogin userLogin = new UserLogin();
		userLogin.account = null;
		userLogin.password = null;
		userLogin.googleToken = null;
		userLogin.gcmRegistrationId = null;
		userLogin.facebookId = null;
		userLogin.facebookToken = null;
		// adid goes into advertiseId here, while SignIn_Guest_Google puts its id into
		// googleAdvertiseId instead.
		userLogin.advertiseId = adid;
		userLogin.apnsToken = apns;

        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            Popup_ServerSelect serverselect = FindObjectOfType<Popup_ServerSelect>();
            if (serverselect != null)
            {
                serverselect.ShowServerObjects();
            }

            while (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
                yield return null;
        }

		Post<StringValue>(ClientInfo.instance.baseUrlSecure + "user/sign_in", defaultToken, userLogin, callback);
	}

	/// <summary>
	/// Guest sign-in variant that fills only googleAdvertiseId and clears advertiseId and
	/// apnsToken, so the server receives a different identifier field than SignIn_Guest sends.
	/// </summary>
	public IEnumerator SignIn_Guest_Google (string adid, string pushid, System.Action<StringValue> callback)
	{
		UserLogin userLogin = new UserLogin();
		userLogin.account = null;
		userLogin.password = null;
		userLogin.googleToken = null;
		userLogin.gcmRegistrationId = null;
		userLogin.facebookId = null;
		userLogin.facebookToken = null;
		userLogin.advertiseId = null;
		userLogin.apnsToken = null;
		userLogin.googleAdvertiseId = adid;

        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            Popup_ServerSelect serverselect = FindObjectOfType<Popup_ServerSelect>();
            if (serverselect != null)
            {
                serverselect.ShowServerObjects();
            }

            while (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
                yield return null;
        }

        Post<StringValue>(ClientInfo.instance.baseUrlSecure + "user/sign_in", defaultToken, userLogin, callback);
	}

	/// <summary>
	/// Game Center sign-in: the id passed as gcID is sent in appleId, along with the APNs token.
	/// </summary>
	public IEnumerator SignIn_GameCenter (string gcID, string apns, System.Action<StringValue> callback)
	{
		UserLogin userLogin = new UserLogin();
		userLogin.account = null;
		userLogin.password = null;
		userLogin.googleToken = null;
		userLogin.gcmRegistrationId = null;
		userLogin.facebookId = null;
		userLogin.facebookToken = null;
		userLogin.advertiseId = null;
		userLogin.apnsToken = apns;
		userLogin.appleId = gcID;

        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            Popup_ServerSelect serverselect = FindObjectOfType<Popup_ServerSelect>();
            if (serverselect != null)
            {
                serverselect.ShowServerObjects();
            }

            while (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
                yield return null;
        }

		Post<StringValue>(ClientInfo.instance.baseUrlSecure + "user/sign_in", defaultToken, userLogin, callback);
	}

	/// <summary>
	/// Quits the application; Application.Quit has no effect inside the Unity editor.
	/// </summary>
	void ResponseGameQuit ()
	{
		Application.Quit();
	}

	/// <summary>
	/// Does not check the server selection and, unlike the sign-in requests, sends accountToken, so
	/// it needs a signed-in user.
	/// </summary>
	public void GetAccountInfo (System.Action<UserLogin> callback)
	{
        Get<UserLogin>(ClientInfo.instance.baseUrlSecure + "user/ext_account", accountToken, callback);
	}

	/// <summary>
	/// Sends every argument as given, including nulls, so a caller linking one provider passes null
	/// for the others; LinkAccount does not check the server selection.
	/// </summary>
	public void LinkAccount (string googletoken, string gcid, string facebookid, string facebooktoken, System.Action<StringValue> callback)
	{
		UserLogin param = new UserLogin();
		param.googleToken = googletoken;
		param.appleId = gcid;
		param.facebookId = facebookid;
		param.facebookToken = facebooktoken;
		Post<StringValue>(ClientInfo.instance.baseUrlSecure + "user/add_sign_in", accountToken, param, callback);
	}

	/// <summary>
	/// Sent with the current accountToken; the new token comes back in the StringValue, and this
	/// method does not store it in accountToken.
	/// </summary>
	public void RefreshUserToken(System.Action<StringValue> callback, System.Action<string> errorcallback = null)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<StringValue>(ClientInfo.instance.baseUrl + "user/refreshToken", accountToken, callback, errorcallback);
	}

	/// <summary>
	/// GET with no error callback, so failures go to whatever default the helper uses; bLoading is
	/// passed through.
	/// </summary>
	public void RPRefresh(System.Action<RefreshedRp> callback, bool bLoading = true)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<RefreshedRp>(ClientInfo.instance.baseUrl + "user/rp/refresh", accountToken, callback, null, bLoading);
	}

	/// <summary>
	/// POST with no body; false goes in the position the other Post calls fill with their bLoading
	/// flag.
	/// </summary>
	public void RPRecharge(System.Action<Result> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Result>(ClientInfo.instance.baseUrl + "user/rp/buy", accountToken, null, callback, null, false);
	}

	/// <summary>
	/// Nickname read; both callbacks are passed through, and nothing fires when no server is
	/// selected.
	/// </summary>
	public void GetNickname(System.Action<StringValue> callback, System.Action<string> errorcallback = null)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<StringValue>(ClientInfo.instance.baseUrl + "user/get_nickname", accountToken, callback, errorcallback);
	}

	/// <summary>
	/// Uses PUT, and wraps the nickname in a StringValue because the helpers take a message object
	/// as the body.
	/// </summary>
	public void SetNickname(string nick, System.Action<StringValue> callback, System.Action<string> errorcallback = null)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        StringValue value = new StringValue();
		value.value = nick;
		Put<StringValue>(ClientInfo.instance.baseUrl + "user/nick_name", accountToken, value, callback, errorcallback);
	}	

	/// <summary>
	/// Fetches the user record from the bare "user" path under baseUrl.
	/// </summary>
	public void GetUserData(System.Action<Log_ProtoBuf_Data.User> callback, System.Action<string> errorcallback = null)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<Log_ProtoBuf_Data.User>(ClientInfo.instance.baseUrl + "user", accountToken, callback, errorcallback);
	}

	/// <summary>
	/// Player data fetch; bLoading defaults to true, so callers pass false to change the helper's
	/// behaviour for background refreshes.
	/// </summary>
	public void GetUserPlayerData(System.Action<UserPlayer> callback, System.Action<string> errorcallback = null, bool bLoading = true)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserPlayer>(ClientInfo.instance.baseUrl + "user/player", accountToken, callback, errorcallback, bLoading);
	}

	/// <summary>
	/// No error callback parameter, so null is passed and failures are left to the helper.
	/// </summary>
	public void GetUserInventory(System.Action<UserInventory> callback, bool bloading = true)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserInventory>(ClientInfo.instance.baseUrl + "user/inventory", accountToken, callback, null, bloading);
	}

	/// <summary>
	/// The symbol type is boxed in an Int32Value; the reply returns the resulting SymbolData.
	/// </summary>
	public void ChangeSymbol(int type, System.Action<SymbolData> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
		value.value = type;
		Post<SymbolData>(ClientInfo.instance.baseUrl + "user/change_symbol", accountToken, value, callback);
	}

	/// <summary>
	/// The caller builds the StringValue itself, and it is sent by PUT unchanged.
	/// </summary>
	public void UpdateLastVersion(StringValue lastVersion, System.Action<StringValue> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Put<StringValue>(ClientInfo.instance.baseUrl + "user/last_version", accountToken, lastVersion, callback);
	}

	/// <summary>
	/// POST with no body; the server answers with a BoolValue.
	/// </summary>
	public void CheckEvent(System.Action<BoolValue> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<BoolValue>(ClientInfo.instance.baseUrl + "user/checkSystemBonus", accountToken, null, callback);
	}

	/// <summary>
	/// POST with no body; the reply carries a WheelResult.
	/// </summary>
	public void UseWheel(System.Action<WheelResult> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<WheelResult>(ClientInfo.instance.baseUrl + "user/useWheel", accountToken, null, callback);
	}

	/// <summary>
	/// POST with no body; the reply is an Int32Value.
	/// </summary>
	public void HeroSlotExtension (System.Action<Int32Value> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Int32Value>(ClientInfo.instance.baseUrl + "user/player/heroExtension", accountToken, null, callback);
	}

    /// <summary>
    /// The caller's BoolValue becomes the POST body; the trailing true matches the extra flag that
    /// AdventureRoll, GetHeroList, GetTeamList and GetShipList also pass to the helper.
    /// </summary>
    public void Timeline_Refresh(BoolValue use_rp,
                                    System.Action<EventList> callback,
                                    bool bLoading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<EventList>(ClientInfo.instance.baseUrl + "timeline/refresh", accountToken, use_rp, callback, null, bLoading, true);
    }

	/// <summary>
	/// Posts the caller's VoteParam unchanged; the reply is an Int32Value.
	/// </summary>
	public void Timeline_Vote(VoteParam vote,
                                    System.Action<Int32Value> callback,
                                    System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Int32Value>(ClientInfo.instance.baseUrl + "timeline/vote", accountToken, vote, callback, errorcallback);
    }

    /// <summary>
    /// Same shape as Timeline_Vote, but posted to the team_vote path.
    /// </summary>
    public void Timeline_TeamVote(VoteParam vote,
                                    System.Action<Int32Value> callback,
                                    System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Int32Value>(ClientInfo.instance.baseUrl + "timeline/team_vote", accountToken, vote, callback, errorcallback);
    }

    /// <summary>
    /// Posts the result and receives a TimelineResult; the loading flag is false and there is no
    /// error callback.
    /// </summary>
    public void Timeline_Result(TimelineResult result, System.Action<TimelineResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<TimelineResult>(ClientInfo.instance.baseUrl + "timeline/result", accountToken, result, callback, null, false);
    }

    /// <summary>
    /// The caller's SendWorldTimelineParam is posted as is, and the created TimelineEvent comes
    /// back.
    /// </summary>
    public void RequestPostWorldTimeLine(SendWorldTimelineParam eventinfo, System.Action<TimelineEvent> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<TimelineEvent>(ClientInfo.instance.baseUrl + "timeline/send_world", accountToken, eventinfo, callback, errorcallback);
    }

    /// <summary>
    /// The event id travels as an Int64Value body, because the helpers take a message object rather
    /// than a raw long.
    /// </summary>
    public void Timeline_Attack(long id, System.Action<TimelineEvent> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int64Value value = new Int64Value();
        value.value = id;
        Post<TimelineEvent>(ClientInfo.instance.baseUrl + "timeline/attack_world", accountToken, value, callback);
    }

    /// <summary>
    /// Fetches a list but uses POST, with the query packed into a GetWorldTimelineParam body; for
    /// example timestamp 1000, count 20 and reverse false go into those three fields. Both
    /// callbacks default to null, and the loading flag defaults to false, unlike most methods here.
    /// </summary>
    public void RequestWorldTimeLineList(long timeStamp,  int count, bool breverse = false, System.Action<TimelineEventList> callback = null, System.Action<string> errorCallback = null, bool bLoading = false)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        GetWorldTimelineParam value = new GetWorldTimelineParam();
        value.timestamp = timeStamp;
        value.count = count;
        value.reverse = breverse;
        Post<TimelineEventList>(ClientInfo.instance.baseUrl + "timeline/get_world", accountToken, value, callback, errorCallback, bLoading);
    }

    /// <summary>
    /// The timeline id goes in an Int64Value body; the updated TimelineEvent is returned.
    /// </summary>
    public void Timeline_Like(long timeline_id, System.Action<TimelineEvent> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int64Value value = new Int64Value();
        value.value = timeline_id;
        Post<TimelineEvent>(ClientInfo.instance.baseUrl + "timeline/like", accountToken, value, callback);
    }
    
    /// <summary>
    /// Every adventure request in this group passes false in the loading-flag position.
    /// </summary>
    public void AdventureStatus(System.Action<UserAdventure> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserAdventure>(ClientInfo.instance.baseUrl + "adventure/status", accountToken, callback, null, false);
    }

    /// <summary>
    /// Posts the caller's roll message and passes the same trailing true flag as Timeline_Refresh.
    /// </summary>
    public void AdventureRoll(AdventureRoll roll, System.Action<AdventureResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<AdventureResult>(ClientInfo.instance.baseUrl + "adventure/roll", accountToken, roll, callback, null, false, true);
    }

    /// <summary>
    /// POST with no body; the reply is a generic Response.
    /// </summary>
    public void AdventureExit(System.Action<Response> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Response>(ClientInfo.instance.baseUrl + "adventure/exit", accountToken, null, callback, null, false);
    }

    /// <summary>
    /// POST with no body; the new UserAdventure state is returned.
    /// </summary>
    public void AdventureBegin(System.Action<UserAdventure> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<UserAdventure>(ClientInfo.instance.baseUrl + "adventure/begin", accountToken, null, callback, null, false);
    }

    /// <summary>
    /// The choice value is wrapped in an Int32Value body.
    /// </summary>
    public void AdventureChanceAgree(int data, System.Action<AdventureAgreeChanceResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = data;
        Post<AdventureAgreeChanceResult>(ClientInfo.instance.baseUrl + "adventure/chance/agree", accountToken, value, callback, null, false);
    }

    /// <summary>
    /// POST with no body; the reply is an AdventureTryChanceResult.
    /// </summary>
    public void AdventureChanceTry(System.Action<AdventureTryChanceResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<AdventureTryChanceResult>(ClientInfo.instance.baseUrl + "adventure/chance/try", accountToken, null, callback, null, false);
    }

    /// <summary>
    /// Same path as GetShopRefreshTime; POST performs the refresh and GET reads the time, so only
    /// the HTTP method tells them apart.
    /// </summary>
    public void ShopRefresh(int type, System.Action<Result> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = type;
        Post<Result>(ClientInfo.instance.baseUrl + "user/shop/refresh", accountToken, value, callback, errorcallback);
    }

    /// <summary>
    /// GET on the shop refresh path; the time comes back as an Int64Value and there is no error
    /// callback.
    /// </summary>
    public void GetShopRefreshTime(System.Action<Int64Value> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<Int64Value>(ClientInfo.instance.baseUrl + "user/shop/refresh", accountToken, callback);
    }

#endregion

#region Hero

    /// <summary>
    /// Passes true in the extra trailing flag, whereas GetHero passes false explicitly for the same
    /// position.
    /// </summary>
    public void GetHeroList(System.Action<UserHeroList> callback, System.Action<string> errorcallback = null, bool bLoading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserHeroList>(ClientInfo.instance.baseUrl + "hero/list", accountToken, callback, errorcallback, bLoading, true);
    }

    /// <summary>
    /// Builds a comma-joined path segment: ids [3, 17, 42] give "hero/3,17,42". An empty list
    /// yields "hero/" with nothing after it, and a null list throws from Select before any request
    /// is made.
    /// </summary>
    public void GetHero(List<int> idlist, System.Action<UserHeroList> callback, System.Action<string> errorcallback = null, bool bLoading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        string ids = string.Join(",", idlist.Select(i => i.ToString()).ToArray());
        Get<UserHeroList>(ClientInfo.instance.baseUrl + "hero/" + ids, accountToken, callback, errorcallback, bLoading, false);
    }

    /// <summary>
    /// The ids are copied into a fresh IntegerList with AddRange, and the reply echoes an
    /// IntegerList.
    /// </summary>
    public void RemoveHero (List<int> heroId_list, System.Action<IntegerList> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        IntegerList param = new IntegerList();
        param.values.AddRange(heroId_list);
        Post<IntegerList>(ClientInfo.instance.baseUrl + "hero/remove", accountToken, param, callback, errorcallback);
    }

    /// <summary>
    /// Packs the hero, item and item count into one TrainingParam body.
    /// </summary>
    public void TrainHero(int hero_id, int item_id, int item_cnt, System.Action<Int32Value> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        TrainingParam value = new TrainingParam();
        value.heroId = hero_id;
        value.itemId = item_id;
        value.itemCnt = item_cnt;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/training", accountToken, value, callback);
    }

    /// <summary>
    /// The hero id is sent as an Int32Value body.
    /// </summary>
    public void TierUpHero(int hero_id, System.Action<Int32Value> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = hero_id;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/tier_up", accountToken, value, callback);
    }

    /// <summary>
    /// Same body shape as TierUpHero, but posted to the skill_change path.
    /// </summary>
    public void ChangeHeroSkill(int hero_id, System.Action<Int32Value> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = hero_id;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/skill_change", accountToken, value, callback);
    }

    /// <summary>
    /// Fills the HeroUpgarde message (type name as declared) with the hero, item and requirement
    /// ids.
    /// </summary>
    public void HeroUpgrade(int hero_id, int item_id, int require_id, System.Action<HeroUpgradeResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        HeroUpgarde value = new HeroUpgarde();
        value.id = hero_id;
        value.item = item_id;
        value.require = require_id;
        Post<HeroUpgradeResult>(ClientInfo.instance.baseUrl + "hero/upgrade", accountToken, value, callback);
    }

	/// <summary>
	/// The hero id goes in an Int32Value body; the reply is a generic Result.
	/// </summary>
	public void HeroResurrect(int hero_id, System.Action<Result> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
		value.value = hero_id;
		Post<Result>(ClientInfo.instance.baseUrl + "hero/resurrect", accountToken, value, callback);
	}

    /// <summary>
    /// Sends the hero id and slot; HeroChangeGradeOptionValue sends the same message to a different
    /// path.
    /// </summary>
    public void HeroChangeGradeOption(int hero_id, int slot, System.Action<HeroChangeGradeOptionResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
		HeroChangeGradeOption value = new HeroChangeGradeOption();
		value.id = hero_id;
		value.slot = slot;
		Post<HeroChangeGradeOptionResult>(ClientInfo.instance.baseUrl + "hero/change_grade_option", accountToken, value, callback);
	}

    /// <summary>
    /// Same HeroChangeGradeOption body as above, but posted to the change_grade_option_value path.
    /// </summary>
    public void HeroChangeGradeOptionValue(int hero_id, int slot, System.Action<HeroChangeGradeOptionResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
		HeroChangeGradeOption value = new HeroChangeGradeOption();
		value.id = hero_id;
		value.slot = slot;
		Post<HeroChangeGradeOptionResult>(ClientInfo.instance.baseUrl + "hero/change_grade_option_value", accountToken, value, callback);
	}

	/// <summary>
	/// Assigns the caller's list to the message instead of copying it, so the request and the
	/// caller share one list object.
	/// </summary>
	public void LockHero(List<int> ids, System.Action<IntegerList> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        IntegerList value = new IntegerList();
		value.values = ids;
		Post<IntegerList>(ClientInfo.instance.baseUrl + "hero/protect/lock", accountToken, value, callback);
	}

	/// <summary>
	/// Shares the caller's list in the same way as LockHero, but posts to the unlock path.
	/// </summary>
	public void UnLockHero(List<int> ids, System.Action<IntegerList> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        IntegerList value = new IntegerList();
		value.values = ids;
		Post<IntegerList>(ClientInfo.instance.baseUrl + "hero/protect/unlock", accountToken, value, callback);
	}

#endregion

#region Team

    /// <summary>
    /// Fetches all teams, with the extra trailing flag set to true.
    /// </summary>
    public void GetTeamList(System.Action<UserTeamList> callback, bool bLoading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserTeamList>(ClientInfo.instance.baseUrl + "team/list", accountToken, callback, null, bLoading, true);
    }

    /// <summary>
    /// Same comma-joined path scheme as GetHero: team ids [1, 2] give "team/1,2"; a null list
    /// throws before any request is made.
    /// </summary>
    public void GetTeam(List<int> teamid_list, System.Action<UserTeamList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        string ids = string.Join(",", teamid_list.Select (i => i.ToString()).ToArray());
        Get<UserTeamList>(ClientInfo.instance.baseUrl + "team/" + ids, accountToken, callback);
    }

    /// <summary>
    /// The caller's ModifyTeamHeroes message is posted unchanged.
    /// </summary>
    public void ModifyTeamHeroes(ModifyTeamHeroes mth,
                                System.Action<Int32Value> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Int32Value>(ClientInfo.instance.baseUrl + "team/modify/heroes", accountToken, mth, callback);
    }

    /// <summary>
    /// The reply type equals the request type, so the server echoes a ModifyTeamShip.
    /// </summary>
    public void ModifyTeamShip(ModifyTeamShip mts,
                                System.Action<ModifyTeamShip> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<ModifyTeamShip>(ClientInfo.instance.baseUrl + "team/modify/ship", accountToken, mts, callback);
    }

    /// <summary>
    /// The slot type is wrapped in an Int32Value body.
    /// </summary>
    public void AddTeamSlot(int slottype, System.Action<Int32Value> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = slottype;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "team/slot/add", accountToken, value, callback, errorcallback);
    }

	/// <summary>
	/// Copies the team ids into a new IntegerList; the reply echoes an IntegerList.
	/// </summary>
	public void DepartureTeamAll(List<int> teamid_list, System.Action<IntegerList> callback,
                                System.Action<string> errorcallback = null)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
		IntegerList param = new IntegerList();
		param.values.AddRange(teamid_list);
		Post<IntegerList>(ClientInfo.instance.baseUrl + "team/departure", accountToken, param, callback, errorcallback);
	}
		
	/// <summary>
	/// Same body building as DepartureTeamAll, but posted to the return path.
	/// </summary>
	public void ReturnTeamAll(List<int> teamid_list, System.Action<IntegerList> callback,
								System.Action<string> errorcallback = null)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
		IntegerList param = new IntegerList();
		param.values.AddRange(teamid_list);
		Post<IntegerList>(ClientInfo.instance.baseUrl + "team/return", accountToken, param, callback, errorcallback);
	}

    /// <summary>
    /// Sent by PUT with a ModifyTeamName body, while the reply is typed as a StringValue.
    /// </summary>
    public void SetTeamName(int teamid, string name, System.Action<StringValue> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        ModifyTeamName param = new ModifyTeamName();
        param.teamId = teamid;
        param.name = name;
        Put<StringValue>(ClientInfo.instance.baseUrl + "team/setName", accountToken, param, callback);
    }
#endregion

#region  Item
    /// <summary>
    /// Item id and count go in an ItemParm body, and an ItemParm comes back.
    /// </summary>
    public void BuyItem(int itemId, int count, System.Action<ItemParm> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        ItemParm value = new ItemParm();
        value.itemId = itemId;
        value.count = count;
        Post<ItemParm>(ClientInfo.instance.baseUrl + "item/buy", accountToken, value, callback, errorcallback);
    }

    /// <summary>
    /// Same ItemParm body as BuyItem; no error callback parameter.
    /// </summary>
    public void SellItem(int itemId, int count, System.Action<ItemParm> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        ItemParm value = new ItemParm();
        value.itemId = itemId;
        value.count = count;
        Post<ItemParm>(ClientInfo.instance.baseUrl + "item/sell", accountToken, value, callback);
    }

    /// <summary>
    /// The qty argument fills the count field of ItemParm.
    /// </summary>
    public void UseItem(int itemId, int qty, System.Action<ItemUseResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        ItemParm value = new ItemParm();
        value.itemId = itemId;
        value.count = qty;
        Post<ItemUseResult>(ClientInfo.instance.baseUrl + "item/use", accountToken, value, callback);
    }

#endregion

#region Artifact

    /// <summary>
    /// GET of all artifact seasons; no error callback.
    /// </summary>
    public void GetSeasonList(System.Action<ArtifactSeasonList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<ArtifactSeasonList>(ClientInfo.instance.baseUrl + "artifact/season/list", accountToken, callback);
    }

    /// <summary>
    /// The season number is placed in the path: season 3 gives "artifact/3/list".
    /// </summary>
    public void GetSeason(int season, System.Action<ArtifactBidList> callback, bool bLoading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<ArtifactBidList>(ClientInfo.instance.baseUrl + "artifact/" + season.ToString() + "/list", accountToken, callback, null, bLoading);
    }

    /// <summary>
    /// The artifact id is in the path, and the POST carries no body.
    /// </summary>
    public void BidArtifact(int artifactID, System.Action<Result> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Result>(ClientInfo.instance.baseUrl + "artifact/" + artifactID.ToString() + "/bid", accountToken, null, callback);
    }

#endregion

#region Recruit

    /// <summary>
    /// Posts the caller's RecruitParam and returns an Int32Value.
    /// </summary>
    public void Recruit(RecruitParam recruit, System.Action<Int32Value> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/recruit", accountToken, recruit, callback, errorcallback);
    }

    /// <summary>
    /// GET of the recruit list; both callbacks are passed through.
    /// </summary>
    public void GetRecruitList(System.Action<RecruitList> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<RecruitList>(ClientInfo.instance.baseUrl + "hero/recruit/list", accountToken, callback, errorcallback);
    }

    /// <summary>
    /// The caller supplies the Int32Value body directly.
    /// </summary>
    public void RecruitImmediate(Int32Value recruit, System.Action<Int32Value> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/recruit/immediate", accountToken, recruit, callback, errorcallback);
    }

    /// <summary>
    /// No error callback; bloading is passed in the loading-flag position.
    /// </summary>
    public void RecruitResult(Int32Value recruit, System.Action<Int32Value> callback, bool bloading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/recruit/result", accountToken, recruit, callback, null, bloading);
    }

#endregion

#region Trade

    /// <summary>
    /// The hero ids are copied into an IntegerList body; the reply is an Int32Value.
    /// </summary>
    public void Trade(List<int> heroes, System.Action<Int32Value> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        IntegerList value = new IntegerList();
        value.values.AddRange(heroes);
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/trade", accountToken, value, callback, errorcallback);
    }

    /// <summary>
    /// The trade id is wrapped in an Int32Value, and bloading is passed through.
    /// </summary>
    public void TradeResult(int tradeid, System.Action<Int32Value> callback, bool bloading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = tradeid;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/trade/result", accountToken, value, callback, null, bloading);
    }

    /// <summary>
    /// Same body as TradeResult, posted to the immediate path with an error callback.
    /// </summary>
    public void TradeImmediate(int tradeid, System.Action<Int32Value> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = tradeid;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "hero/trade/immediate", accountToken, value, callback, errorcallback);
    }

    /// <summary>
    /// GET of the trade list with both callbacks passed through.
    /// </summary>
    public void GetTradeList(System.Action<TradeList> callback, System.Action<string> errorcallback = null)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<TradeList>(ClientInfo.instance.baseUrl + "hero/trade/list", accountToken, callback, errorcallback);
    }

#endregion

#region Ship

    /// <summary>
    /// bLoading has no default here, so every caller must pass it; the extra trailing flag is true.
    /// </summary>
    public void GetShipList(System.Action<UserShipList> callback, bool bLoading)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserShipList>(ClientInfo.instance.baseUrl + "ship/list", accountToken, callback, null, bLoading, true);
    }

    /// <summary>
    /// The ship uid is appended to the path: uid 12 gives "ship/12".
    /// </summary>
    public void GetShip(int ship_uid, System.Action<UserShipList> callback, bool bLoading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserShipList>(ClientInfo.instance.baseUrl + "ship/" + ship_uid, accountToken, callback, null, bLoading);
    }

    /// <summary>
    /// GET of the build list; no error callback.
    /// </summary>
    public void GetBuildShipList(System.Action<BuildList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<BuildList>(ClientInfo.instance.baseUrl + "ship/build/list", accountToken, callback);
    }

    /// <summary>
    /// The ship data id goes in an Int32Value body.
    /// </summary>
    public void BuildShip(int ship_dataid, System.Action<Int32Value> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = ship_dataid;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "ship/build", accountToken, value, callback);
    }

    /// <summary>
    /// The build uid is wrapped in an Int32Value; bloading is passed through.
    /// </summary>
    public void BuildShipResult(int build_uid, System.Action<Int32Value> callback, bool bloading = true)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = build_uid;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "ship/build/result", accountToken, value, callback, null, bloading);
	}

	/// <summary>
	/// The ship uid is sent as an Int32Value body.
	/// </summary>
	public void RemoveShip (int ship_uid, System.Action<Int32Value> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
		Int32Value value = new Int32Value();
		value.value = ship_uid;
		Post<Int32Value>(ClientInfo.instance.baseUrl + "ship/remove", accountToken, value, callback);
	}

	/// <summary>
	/// Same body as RemoveShip, posted to the repair path.
	/// </summary>
	public void RepairShip (int ship_uid, System.Action<Int32Value> callback)
	{
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
		Int32Value value = new Int32Value();
		value.value = ship_uid;
		Post<Int32Value>(ClientInfo.instance.baseUrl + "ship/repair", accountToken, value, callback);
	}

    /// <summary>
    /// Copies the ship ids into an IntegerList body for the all_teams repair path.
    /// </summary>
    public void RepairShipAll(List<int> shipid_list, System.Action<IntegerList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        IntegerList param = new IntegerList();
        param.values.AddRange(shipid_list);
        Post<IntegerList>(ClientInfo.instance.baseUrl + "ship/repair/all_teams", accountToken, param, callback);
    }

    /// <summary>
    /// The build id is wrapped in an Int32Value body.
    /// </summary>
    public void BuildShipImmediate(int buildid, System.Action<Int32Value> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int32Value value = new Int32Value();
        value.value = buildid;
        Post<Int32Value>(ClientInfo.instance.baseUrl + "ship/build/immediate", accountToken, value, callback);
    }

#endregion

#region Purchse

    /// <summary>
    /// productId is appended to the path as given, with no encoding applied here.
    /// </summary>
    public void GetPurchasePayload(string productId, System.Action<PayloadResult> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PayloadResult>(ClientInfo.instance.baseUrl + "purchase/payload/" + productId, accountToken, callback);
    }

    /// <summary>
    /// The enum value is cast to int for paymentType; this request goes to baseUrlSecure, unlike
    /// the other purchase calls.
    /// </summary>
    public void ApplyPurchase(PaymentType payType, string inapp_purchase_data, string inapp_data_signature, bool isTest, System.Action<PurchaseItemList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        ApplyPaymentParam value = new ApplyPaymentParam();
        value.purchaseData = inapp_purchase_data;
        value.signature = inapp_data_signature;
        value.paymentType = (int)payType;
        value.isTest = isTest;
        Post<PurchaseItemList>(ClientInfo.instance.baseUrlSecure + "purchase/apply", accountToken, value, callback);
    }

    /// <summary>
    /// GET of purchases under baseUrl; no error callback.
    /// </summary>
    public void GetPurchaseList(System.Action<PurchaseItemList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PurchaseItemList>(ClientInfo.instance.baseUrl + "purchase/list", accountToken, callback);
    }

#endregion

    // Coupon
    public void CouponConsume(string coupon, System.Action<Result> callback)
    {
        // The coupon code is sent in a StringValue body; nothing is sent and no callback fires
        // when no server is selected.
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        StringValue value = new StringValue();
        value.value = coupon;
        Post<Result>(ClientInfo.instance.baseUrl + "coupon/consume", accountToken, value, callback);
    }

    // Mail
    public void GetMailList(System.Action<UserMailList> callback)
    {
        // The path here begins with "/", unlike most paths in this class, so the full URL depends
        // on how baseUrl ends.
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<UserMailList>(ClientInfo.instance.baseUrl + "/user/mail/list", accountToken, callback);
    }

    /// <summary>
    /// The mail id is wrapped in an Int64Value body; the reply is a generic Result.
    /// </summary>
    public void RecvMail(long id, System.Action<Result> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Int64Value value = new Int64Value();
        value.value = id;
        Post<Result>(ClientInfo.instance.baseUrl + "/user/mail/apply", accountToken, value, callback);
    }

#region Tutorial
    // tutorial
    public void TutorialComplete(System.Action<Result> callback)
    {
        // POST with no body to mark the tutorial complete.
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Result>(ClientInfo.instance.baseUrl + "user/tutorial/complete", accountToken, null, callback);
    }

    /// <summary>
    /// POST with no body to reset tutorial progress.
    /// </summary>
    public void TutorialReset(System.Action<Result> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<Result>(ClientInfo.instance.baseUrl + "user/tutorial/reset", accountToken, null, callback);
    }
#endregion

#region PVP

    /// <summary>
    /// GET of the arena info; no error callback.
    /// </summary>
    public void GetArenaInfo(System.Action<PvpInfo> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PvpInfo>(ClientInfo.instance.baseUrl + "pvp/info", accountToken, callback);
    }

    /// <summary>
    /// GET of the player's arena team.
    /// </summary>
    public void GetArenaTeam(System.Action<PvpTeam> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PvpTeam>(ClientInfo.instance.baseUrl + "pvp/team", accountToken, callback);
    }

    /// <summary>
    /// lasthistoryID is placed in the path: 25 gives "pvp/history/list/25".
    /// </summary>
    public void GetArenaHistoryList(int lasthistoryID, System.Action<PvpHistoryList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PvpHistoryList>(ClientInfo.instance.baseUrl + "pvp/history/list/" + lasthistoryID, accountToken, callback);
    }

    /// <summary>
    /// The history id is appended to the path to fetch one record.
    /// </summary>
    public void GetArenaHistoryData(int id, System.Action<PvpData> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PvpData>(ClientInfo.instance.baseUrl + "pvp/history/" + id, accountToken, callback);
    }

    /// <summary>
    /// POST with no body; the reply is a BoolValue.
    /// </summary>
    public void RegisterArena(System.Action<BoolValue> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<BoolValue>(ClientInfo.instance.baseUrl + "pvp/register", accountToken, null, callback);
    }

    /// <summary>
    /// Same as RegisterArena, but posted to the unregister path.
    /// </summary>
    public void UnRegisterArena(System.Action<BoolValue> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<BoolValue>(ClientInfo.instance.baseUrl + "pvp/unregister", accountToken, null, callback);
    }

    /// <summary>
    /// Fetches the match list by POST with no body.
    /// </summary>
    public void GetArenaMatchList(System.Action<PvpMatchInfo> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<PvpMatchInfo>(ClientInfo.instance.baseUrl + "pvp/match/list", accountToken, null, callback);
    }

    /// <summary>
    /// Same empty POST as GetArenaMatchList, but to the single-match path.
    /// </summary>
    public void GetArenaMatch(System.Action<PvpMatchInfo> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<PvpMatchInfo>(ClientInfo.instance.baseUrl + "pvp/match/one", accountToken, null, callback);
    }

    /// <summary>
    /// Posts targetID to the battle path; the reply is PvpData.
    /// </summary>
    public void GetArenaBattleData(int targetID, System.Action<PvpData> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<PvpData>(ClientInfo.instance.baseUrl + "pvp/battle", accountToken, targetID, callback);
    }

    /// <summary>
    /// Puts both values in the query string: criterion 0 and count 50 give
    /// "pvp/rank?start=0&amp;limit=50".
    /// </summary>
    public void GetArenaRank(int criterion, int count, System.Action<PvpRankList> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PvpRankList>(ClientInfo.instance.baseUrl + string.Format("pvp/rank?start={0}&limit={1}", criterion, count), accountToken, callback);
    }

    /// <summary>
    /// GET of the current season information.
    /// </summary>
    public void GetArenaSeason(System.Action<PvpSeason> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Get<PvpSeason>(ClientInfo.instance.baseUrl + "pvp/season/info", accountToken, callback);
    }

    /// <summary>
    /// Claims the season reward by POST with no body.
    /// </summary>
    public void GetArenaSeasonReward(System.Action<PvpReward> callback)
    {
        if (ClientInfo.instance.serverinfo == ClientInfo.SERVER.None)
        {
            return;
        }
        Post<PvpReward>(ClientInfo.instance.baseUrl + "pvp/season/reward", accountToken, null, callback);
    }

#endregion
}
