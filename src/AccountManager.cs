/*
 * Runs account sign-in for the game. Init sets up references and asks for a device push ID, and
 * when that result arrives ShowLogin calls AutoSignin. AutoSignin picks a path from the int saved
 * in PlayerPrefs under "sstype": 1 means Google, 2 means Facebook, and 0 shows the social sign-in
 * buttons. The Google, Facebook, Game Center, guest and id/password paths each start a
 * networkController coroutine whose reply goes to ResponseSignIn. On success ResponseSignIn stores
 * the account token and calls gameProc.Init; on failure it resets the saved type to 0 and shows
 * the buttons again. BootGame is a separate intro sequence that uses coins, sounds and panel
 * slides.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Networking;

using Log_ProtoBuf_Data;
using SA.Common.Models;
using SA.Common.Pattern;
using SA.iOS.GameKit;
using Log_ProtoBuf_Table;
using Log_ProtoBuf;

public class AccountManager : MonoBehaviour
{
	public UILabel label_version;
	public GameObject Editor_Obj;
	
	public UIInput	input_signin_id;
	public UIInput	input_signin_password;
	
	public UIInput	input_signup_Id;
	public UIInput	input_signup_password;
	public UIInput	input_signup_password_confirm;
	public PopUpSingUp popup_signup;

	public GameObject login_group;

	public GameObject panel_boot;
	public Rigidbody coinPrefab;

	public Animator animator_root_account;
	public Animator animator_root_game;
	public GameProc gameProc;

	private TheLog_DataManager dataManager;
	/// <summary>
	/// Assigned in Init, so every sign-in method needs Init to have run first.
	/// </summary>
	private LogNetworkController networkController;
	private bool isConnectedGooglePlayService = false;

	private string googleAccessToken = string.Empty;
	/// <summary>
	/// Sent with every sign-in request; it is "editor" from Init until the push ID result replaces
	/// it, and empty if that lookup fails.
	/// </summary>
	private string pushID = string.Empty;

	/// <summary>
	/// Set only on the Google path (when a player is available) and the Facebook path; the Game
	/// Center, guest and id/password paths leave it unchanged.
	/// </summary>
	public string curAccount = string.Empty;

	public GameObject googleSigninGroup;
	public GameObject facebookSigninGroup;
	public GameObject guestSigninGroup;
	public GameObject gamecenterSigninGroup;

	/// <summary>
	/// A saved value other than 0, 1 or 2 matches no case, so nothing happens and no buttons are
	/// shown.
	/// </summary>
	public void AutoSignin()
    {
		int signinType = GetSocialSigninType();
		switch(signinType)
        {
			case 0:	 { SocialSigninGroupActive(true); } break;
			case 1:	 { Check_GetAccountPermission(); } break;
			case 2:	 { Connect_Facebook(); } break;
		}
    }

	/// <summary>
	/// With no saved key, as on first launch, this returns 0 and AutoSignin shows the sign-in
	/// buttons.
	/// </summary>
	private int GetSocialSigninType()
    {
		if (PlayerPrefs.HasKey("sstype"))
        {
			return PlayerPrefs.GetInt("sstype");
        }

		return 0;
    }

	private void SetSocialSigninType(int type)
    {
		PlayerPrefs.SetInt("sstype", type);
    }

	/// <summary>
	/// Must be called before any sign-in method, because it sets networkController.
	/// </summary>
	public void Init()
	{
		Editor_Obj.SetActive (false);
		dataManager = Singleton<TheLog_DataManager> .instance;
		networkController = LogNetworkController.instance;

		label_version.text = string.Format("ver {0}", Singleton<ClientInfo> .instance.CLIENT_VERSION);

		pushID = "editor";

		// The handler is attached before RetrieveDevicePushId is called, so a result raised during
		// that call is still caught.
		UM_NotificationController.OnPushIdLoadResult += OnPushIdLoadResult;
		SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.RetrieveDevicePushId();
		SA.Common.Pattern.Singleton<GoogleCloudMessageService>.Instance.Init();
	}

	/// <summary>
	/// Detaches itself so it runs once. A failed lookup still goes on to login, and later requests
	/// then send an empty push ID.
	/// </summary>
	private void OnPushIdLoadResult(UM_PushRegistrationResult result)
	{
		UM_NotificationController.OnPushIdLoadResult -= OnPushIdLoadResult;
		if (result.IsSucceeded)
		{	
			pushID = result.deviceId;
			Debug.Log ("[Velmerex Log] PushID : " + result.deviceId);

		}
		else
		{
			Debug.Log ("[Velmerex Log] PushID : Null");
			pushID = string.Empty;
		}

		ShowLogin ();
	}
	
	/// <summary>
	/// gamecenterSigninGroup is not toggled here.
	/// </summary>
	private void SocialSigninGroupActive(bool active)
    {
		googleSigninGroup.SetActive(active);
		guestSigninGroup.SetActive(active);
		facebookSigninGroup.SetActive(active);
    }

	/// <summary>
	/// The permission result comes back by the method name "GetAccountPermission_Result", so that
	/// name must stay in step. If no PermissionController exists, nothing happens and no buttons
	/// appear.
	/// </summary>
	public void Check_GetAccountPermission()
	{
		PermissionController _permission = FindObjectOfType<PermissionController> ();
		if (_permission != null) _permission.Check_AccountPermission (gameObject, "GetAccountPermission_Result");
	}

	public void GetAccountPermission_Result(bool result)
	{
		if(result)
        {
			Get_GoogleToken();
        }
        else
        {
			SocialSigninGroupActive(true);
        }
	}

	/// <summary>
	/// When gameProc.isReady is set, this returns without showing the buttons again. Otherwise it
	/// hides the buttons while the token request is pending.
	/// </summary>
	public void Get_GoogleToken()
	{
		Debug.Log ("[Get_GoogleToken Start]");

		if (gameProc.isReady)
			return;
		
		SocialSigninGroupActive (false);

		Singleton<Log_GooglePlay> .instance.onGetTokenCallback += OnLoadGameServiceToken;
		Singleton<Log_GooglePlay> .instance.Get_GoogleToken ();
	}

	/// <summary>
	/// An empty token counts as failure: the buttons come back and the saved type is left as it
	/// was. Type 1 is saved only once a token arrives, so the next launch retries Google
	/// automatically.
	/// </summary>
	private void OnLoadGameServiceToken(string token)
	{
		Singleton<Log_GooglePlay> .instance.onGetTokenCallback -= OnLoadGameServiceToken;
		if (token == string.Empty)
		{
			SocialSigninGroupActive(true);
			return;
		}
		SetSocialSigninType(1);
		googleAccessToken = token;
		Debug.Log ("[GoogleAccessToken] : received");

		// If no player object is available, curAccount keeps its previous value.
		if(SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.player != null)
        {
			curAccount = SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.player.playerId;
			Debug.Log ("[Player Id] : " + SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.player.playerId);
			Debug.Log ("[Player name] : " + SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.player.name);
		}

		// This overload takes a token plus pushID, while RequestSignIn passes an id and password
		// as separate arguments.
		StartCoroutine (networkController.SignIn (googleAccessToken, pushID, ResponseSignIn, null));
	}

	public void Connect_Facebook()
	{
		Singleton<Log_Facebook>.instance.FB_Login(AccessToken_Facebook);
	}

	//페이스북 토큰값을 받아옴
	private void AccessToken_Facebook(string id, string token)
	{
		// Type 2 is saved before the server replies; ResponseSignIn puts it back to 0 if the
		// sign-in fails.
		SetSocialSigninType(2);
		SocialSigninGroupActive(false);
		curAccount = id;
		//서버로 토큰값 보냄
		StartCoroutine(networkController.SignIn_Facebook(id, token, pushID, string.Empty, ResponseSignIn));
	}

	/// <summary>
	/// Authenticates the platform local user and signs in with its id. No sign-in type is saved, so
	/// AutoSignin never reconnects through Game Center.
	/// </summary>
	public void Connect_GameCenterSignin()
    {
		UnityEngine.Social.localUser.Authenticate((bool success) => {

			if (success)
			{
				StartCoroutine(networkController.SignIn_GameCenter(UnityEngine.Social.localUser.id, pushID, ResponseSignIn));
			}
			else
			{
				DialogueParameter dp = new DialogueParameter();
				dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
				dp.spriteName = "icon_border";
				dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_GamecenterInfo");
				PopUpDialogue.instance.AddDialogueParameter(dp);
			}
		});
	}

	/// <summary>
	/// Shows a yes/no dialogue that names Request_GuestSignin as the method to receive the answer,
	/// so that name must stay in step.
	/// </summary>
	public void Connect_GuestSignin()
    {
		DialogueParameter dp = new DialogueParameter();
		dp.type = DIALOGUE_TYPE.YES_OR_NO;
		dp.target = this.gameObject;
		dp.spriteName = "icon_border";
		dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Alert_GuestLogin");
		dp.methodName = "Request_GuestSignin";
		PopUpDialogue.instance.AddDialogueParameter(dp);
	}

	/// <summary>
	/// Does nothing on "no". The advertising id is used when tracking is enabled or the id is
	/// non-empty. Example: tracking disabled and an empty id shows the ad-tracking error dialogue
	/// instead.
	/// </summary>
	public void Request_GuestSignin(bool bflag)
    {
		if (!bflag) return;

		Application.RequestAdvertisingIdentifierAsync((string advertisingId, bool trackingEnabled, string error) => {

			if (trackingEnabled || advertisingId != string.Empty)
			{
				StartCoroutine(networkController.SignIn_Guest_Google(advertisingId, pushID, ResponseSignIn));
			}
			else
			{
				DialogueParameter dp = new DialogueParameter();
				dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
				dp.spriteName = "icon_border";
				dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Error_AdTrackingCheck_Android");
				PopUpDialogue.instance.AddDialogueParameter(dp);
			}
		});
	}
	
	/// <summary>
	/// Only checks that the two password fields match. Other checks come back from the server as
	/// result codes in ResponseSignUp.
	/// </summary>
	public void RequestSignUp()
	{
		if(input_signup_password.value != input_signup_password_confirm.value) {
			
			DialogueParameter dp = new DialogueParameter();
			dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			dp.spriteName = "icon_login_fail";
			dp.message = Singleton<LocalizeSystem>.instance.GetSystemText ("Msg_Desc_PasswordFail");
			PopUpDialogue.instance.AddDialogueParameter (dp);
			return;
		}
		
		StartCoroutine (networkController.SignUp (input_signup_Id.value, input_signup_password.value, ResponseSignUp, null));
	}
	
	/// <summary>
	/// A null reply is ignored with no message. Result 0 closes the sign-up popup, -1 and -2 show
	/// specific messages, and any other code shows the generic sign-up failure.
	/// </summary>
	public void ResponseSignUp(Log_ProtoBuf_Data.Result data)
	{
		if (data == null)
			return;
		if(data.response.result != 0) {
			print ("[SignUp Fail] - result : " + data.response.result + ", message : " + data.response.message);
		} else {
			print ("[SignUp Success]");
		}
			switch (data.response.result) {
			case 0:
				popup_signup.Close_Panel(true);
				break;
                case -1:
                    {
                        DialogueParameter dp = new DialogueParameter();
                        dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                        dp.spriteName = "icon_login_fail";
                        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_OverlapEmail");
                        PopUpDialogue.instance.AddDialogueParameter(dp);
                    } break;
                case -2:
                    {
                        DialogueParameter dp = new DialogueParameter();
                        dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                        dp.spriteName = "icon_login_fail";
                        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_NotEmail");
                        PopUpDialogue.instance.AddDialogueParameter(dp);
                    } break;
                default:
                    {
                        DialogueParameter dp = new DialogueParameter();
                        dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                        dp.spriteName = "icon_login_fail";
                        dp.message = Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_SignupFail");
                        PopUpDialogue.instance.AddDialogueParameter(dp);
                    } break;
			}
	}

	public void RequestSignIn()
	{
		StartCoroutine (networkController.SignIn (input_signin_id.value, input_signin_password.value, pushID, ResponseSignIn, null));
	}
	
	/// <summary>
	/// A null reply only brings back the buttons and keeps the saved type. A non-zero result resets
	/// the type to 0 and picks a message (-2 and -3 share one). It then also deletes the saved
	/// "ServerUrl" and sets serverinfo to None.
	/// </summary>
	public void ResponseSignIn(Log_ProtoBuf_Data.StringValue data)
	{
		if(data == null) {
			SocialSigninGroupActive(true);
			return;
		}
		if (data.response.result != 0) {
			SetSocialSigninType(0);
			SocialSigninGroupActive(true);
			switch (data.response.result) {
			case -2:
				{
					DialogueParameter dp = new DialogueParameter();
					dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
					dp.spriteName = "icon_login_fail";
					dp.message = Singleton<LocalizeSystem>.instance.GetSystemText ("Msg_Desc_ErrorGoogleAccount");
					PopUpDialogue.instance.AddDialogueParameter (dp);
				}
				break;
                case -1:
                    {
                        DialogueParameter dp = new DialogueParameter();
    					dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
    					dp.spriteName = "icon_login_fail";
    					dp.message = Singleton<LocalizeSystem>.instance.GetSystemText ("Msg_Desc_NotExistAccount");
    					PopUpDialogue.instance.AddDialogueParameter (dp);
    				} break;
                case -3:
                    {
                        DialogueParameter dp = new DialogueParameter();
					    dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
					    dp.spriteName = "icon_login_fail";
					    dp.message = Singleton<LocalizeSystem>.instance.GetSystemText ("Msg_Desc_ErrorGoogleAccount");
					    PopUpDialogue.instance.AddDialogueParameter (dp);
				    } break;
                default:
				    {
					    DialogueParameter dp = new DialogueParameter();
					    dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
					    dp.spriteName = "icon_login_fail";
					    dp.message = Singleton<LocalizeSystem>.instance.GetSystemText ("Msg_Desc_SigninFail");
					    PopUpDialogue.instance.AddDialogueParameter (dp);
				    } break;
			}

			PlayerPrefs.DeleteKey("ServerUrl");
			Singleton<ClientInfo>.instance.serverinfo = ClientInfo.SERVER.None;
		} else { 
			// The token is stored before gameProc.Init runs, so it is in place for whatever that
			// call starts.
			networkController.accountToken = data.value;
			gameProc.Init ();
		}
	}

	void RetrySignIn()
	{
		if(SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) 
			SA.Common.Pattern.Singleton<GooglePlayManager> .Instance.LoadToken();
		else 
			SA.Common.Pattern.Singleton<UM_GameServiceManager> .Instance.Connect();
	}

	/// <summary>
	/// Called only from OnPushIdLoadResult, so automatic sign-in waits for the push ID lookup to
	/// finish.
	/// </summary>
	void ShowLogin()
	{
		AutoSignin ();
	}
	
	public void GoSingUp()
	{
		popup_signup.Open_Panel ();
	}
	
	public void GoSignIn()
	{
		popup_signup.Close_Panel (true);
	}
	
	public void StartBootGame()
	{
		StartCoroutine (BootGame ());
	}

	/// <summary>
	/// Hides the login UI and plays two sounds. After one frame it bursts 100 coins, and after
	/// another frame it starts the coin sound and panel slide and drops 50 more coins 0.05 s apart,
	/// about 2.5 s in all. Coins are not destroyed here.
	/// </summary>
	public IEnumerator BootGame()
	{
		login_group.SetActive (false);
		Singleton<SoundPool>.instance .PlayAudio (Singleton<SoundPool> .instance.snd_bomb);
		Singleton<SoundPool>.instance .PlayAudio (Singleton<SoundPool> .instance.snd_cheer);
		
		yield return 0;
		
		for(int i=0;i<100;i++) {
			Rigidbody coin = Instantiate(coinPrefab, Vector3.zero, Quaternion.identity) as Rigidbody;
			// Setting the parent keeps the world transform, so local position and scale are set
			// afterwards to place each coin relative to panel_boot.
			coin.transform.parent = panel_boot.transform;
			coin.transform.localPosition = new Vector3(0f, 100f, 0f);
			coin.transform.localScale = new Vector3(1f, 1f, 1f);
			// The force's x falls in -20..20 and its y in 0..40, so coins spray sideways and
			// upward but never down.
			coin.AddForce(new Vector3(UnityEngine.Random.Range(-1f,1f),UnityEngine.Random.Range(0f,2f),0f) * 20);
		}
		
		yield return 0;
		
		StartCoroutine (CoinSound ());
		StartCoroutine (SlidePanel ());
		
		for(int i=0;i<50;i++) {
			Rigidbody coin = Instantiate(coinPrefab, Vector3.zero, Quaternion.identity) as Rigidbody;
			coin.transform.parent = panel_boot.transform;
			// Each coin starts at local height 720 with a random x from -360 to 360, then falls
			// under physics.
			coin.transform.localPosition = new Vector3(UnityEngine.Random.Range(-360f,360f), 720f, 0f);
			coin.transform.localScale = new Vector3(1f, 1f, 1f);
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	/// <summary>
	/// Triggers the account root's slide-left, then the game root's slide-right 0.5 s later.
	/// </summary>
	IEnumerator SlidePanel()
	{
		animator_root_account.SetTrigger ("tSlideLeft");
		yield return new WaitForSeconds (0.5f);
		animator_root_game.SetTrigger ("tSlideRight");
	}
	
	/// <summary>
	/// Plays the gold sound 8 times, 0.3 s apart, after a 0.5 s delay, so the last one sounds at
	/// 2.6 s.
	/// </summary>
	IEnumerator CoinSound()
	{
		yield return new WaitForSeconds (0.5f);
		for(int i=0;i<8;i++) {
			Singleton<SoundPool>.instance .PlayAudio (Singleton<SoundPool> .instance.snd_gold);
			yield return new WaitForSeconds (0.3f);
		}
	}
}
