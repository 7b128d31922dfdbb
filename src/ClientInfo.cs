using UnityEngine;

/// <summary>
/// The client's version, the chosen game server with its URLs, and the chosen language. The server
/// choice is kept in PlayerPrefs under "ServerUrl" and the language under "Language", so both
/// survive a restart; sign-in failure and logout delete "ServerUrl".
/// </summary>
public class ClientInfo : Singleton<ClientInfo>
{
	public enum SERVER
	{
		None,
		Global,
		Korea,
		Test_Internal,
		Test_External,
	}

	// Must equal the database's info/Versions/android, or VersionCheck blocks play.
	public string CLIENT_VERSION = "1.3.0";

	public SERVER serverinfo = SERVER.None;
	public string baseUrl = string.Empty;
	public string baseUrlSecure = string.Empty;

	// Game server host of each server; None has none.
	static readonly string[] serverHosts = { "", "global.game-server.example", "kr.game-server.example", "test-internal.game-server.example", "test-external.game-server.example" };

	public override void Init()
	{
		base.Init();

		string saved = PlayerPrefs.GetString("ServerUrl");
		for (int i = 1; i < serverHosts.Length; i++)
		{
			if (saved == "https://" + serverHosts[i] + "/")
				SetBaseUrl((SERVER)i);
		}
	}

	public void SetBaseUrl(SERVER server)
	{
		serverinfo = server;
		baseUrl = "http://" + serverHosts[(int)server] + "/";
		baseUrlSecure = "https://" + serverHosts[(int)server] + "/";
		PlayerPrefs.SetString("ServerUrl", baseUrlSecure);
	}

	/// <summary>
	/// The game database of the chosen language, the same for every server: Korean has its own under
	/// ko/, every other language reads the English one, as LocalizeSystem.ChangeLanguage loads them.
	/// </summary>
	public string GetDBUrl()
	{
		if (GetLanguage() == SystemLanguage.Korean)
			return "game-data.example/ko";
		return "game-data.example";
	}

	/// <summary>
	/// The language chosen in the settings, else the device's.
	/// </summary>
	public SystemLanguage GetLanguage()
	{
		if (PlayerPrefs.HasKey("Language"))
			return (SystemLanguage)PlayerPrefs.GetInt("Language");
		return Application.systemLanguage;
	}

	public void SetLanguage(SystemLanguage lang)
	{
		PlayerPrefs.SetInt("Language", (int)lang);
	}
}
