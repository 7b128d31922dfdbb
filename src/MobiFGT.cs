/*
 * Tracks two test missions against a remote HTTP service, keyed by the device's advertising ID.
 * SetAdid fills adid asynchronously. AddTester registers both mission keys. CheckTest clears both
 * states, queries mission 1, and only on success queries mission 2. StateChange shows a summary
 * popup once both states are known. Arena entries are counted in PlayerPrefs, and Mission_Check
 * posts a completion for a mission when its goal is met. Every completion response starts
 * CheckTest again. All calls go through the Request coroutine, which parses JSON into the result
 * classes.
 */
using System.Collections;
using UnityEngine;

public class MobiFGT : Singleton<MobiFGT>
{
   
    string key = "MOBI_MISSION_KEY_1";
    string key_2 = "MOBI_MISSION_KEY_2";
    /// <summary>
    /// Stays "empty" until the SetAdid callback runs, so any request sent before then carries that
    /// text as its adid.
    /// </summary>
    string adid = "empty";

    bool missioncomplete = true;

    /// <summary>
    /// A value of -1 means the server has not reported this mission in the current check round.
    /// Otherwise it holds the server's state of 0, 1 or 2.
    /// </summary>
    int state_001 = -1;
    int state_002 = -1;

    /// <summary>
    /// JsonUtility fills these public fields by name, so the names must match the response keys.
    /// </summary>
    public class MobiResult_State
    {
        public int result;
        public string state;
        public int error_code;
        public string error_msg;
    }

    public class MobiResult_Basic
    {
        public int result;
        public int error_code;
        public string error_msg;
    }

    /// <summary>
    /// Mission 1 writes state_001 and any other number writes state_002. A popup appears only when
    /// both are known. When either is 0, the popup names the remaining mission or missions; when
    /// both are 1, it asks for the survey. Other combinations, such as 1 and 2, show nothing.
    /// </summary>
    void StateChange(int mission, int state)
    {
        if (mission == 1)
        {
            state_001 = state;
        }
        else
        {
            state_002 = state;
        }

        if(state_001 != -1 && state_002 != -1)
        {
            if(state_001 == 0 && state_002 == 0)
            {
                DialogueParameter dp = new DialogueParameter();
                dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                dp.spriteName = "icon_border";
                dp.message = "FGT 대상 유저임을 확인 하였습니다.\n정예 근위단 달성, 아레나 10회 참여 \n미션이 남아 있습니다.";
                PopUpDialogue.instance.AddDialogueParameter(dp);
            }
            else if (state_001 == 0 && state_002 != 0)
            {
                DialogueParameter dp = new DialogueParameter();
                dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                dp.spriteName = "icon_border";
                dp.message = "FGT 대상 유저임을 확인 하였습니다.\n정예 근위단 달성\n미션이 남아 있습니다.";
                PopUpDialogue.instance.AddDialogueParameter(dp);
            }
            else if (state_001 != 0 && state_002 == 0)
            {
                DialogueParameter dp = new DialogueParameter();
                dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                dp.spriteName = "icon_border";
                dp.message = "FGT 대상 유저임을 확인 하였습니다.\n아레나 10회 참여\n미션이 남아 있습니다.";
                PopUpDialogue.instance.AddDialogueParameter(dp);
            }
            else if (state_001 == 1 && state_002 == 1)
            {
                DialogueParameter dp = new DialogueParameter();
                dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
                dp.spriteName = "icon_border";
                dp.message = "FGT 목표를 모두 달성하셨습니다.\n설문에 응해주시기 바랍니다.";
                PopUpDialogue.instance.AddDialogueParameter(dp);
            }
        }
    }

    /// <summary>
    /// 광고 ID 받아오기
    /// </summary>
    public void SetAdid()
    {
        Application.RequestAdvertisingIdentifierAsync(
            (string advertisingId, bool trackingEnabled, string error) => {
                Debug.Log("advertisingId " + advertisingId + " " + trackingEnabled + " " + error);
                // Only an empty string is replaced. A null identifier is not equal to
                // string.Empty, so it is stored as null.
                adid = advertisingId == string.Empty ? "empty" : advertisingId;
            }
        );
    }

    public void Mission_AddArenaEnter()
    {
        // Entries count only while the arena mission is reported as 0. Before a check round
        // finishes, state_002 is -1, so entries are ignored.
        if(state_002 != 0)
            return;

        // The counter is kept in PlayerPrefs and survives restarts. The first counted entry
        // creates it with the value 1.
        if (PlayerPrefs.HasKey ("mobi_mission_arena")) 
        {
            int temp = PlayerPrefs.GetInt("mobi_mission_arena");
            PlayerPrefs.SetInt("mobi_mission_arena", temp + 1);
        }
        else
        {
            PlayerPrefs.SetInt("mobi_mission_arena", 1);
        }

        Mission_Check();
    }

    public void Mission_Check()
    {
        // For example, the tenth counted entry makes arenaCount 10 and posts the key_2 completion.
        // Later entries post again while state_002 stays 0.
        if (state_002 == 0 && PlayerPrefs.HasKey("mobi_mission_arena"))
        {
            int arenaCount = PlayerPrefs.GetInt("mobi_mission_arena");
            if (arenaCount >= 10)
            {
                //아레나 미션 등록               
                CompleteTest(key_2);
            }
        }

        if(state_001 == 0)
        {
            if(Singleton<TheLog_DataManager>.instance.Data_UserInfo.honortitle.Value >= 5)
            {
                //명예 근위단 미션 등록
                CompleteTest(key);
            }
        }
 
    }

    public  void AddTester()
    {
        // Both registrations run in parallel, and their responses are only logged.
        StartCoroutine(Request<MobiResult_Basic>(string.Format("http://www.mobi.co.kr/AddTester.php?key={0}&adid={1}", key, adid) , null, Response_AddTester));
        StartCoroutine(Request<MobiResult_Basic>(string.Format("http://www.mobi.co.kr/AddTester.php?key={0}&adid={1}", key_2, adid) , null, Response_AddTester));

    }

    /// <summary>
    /// This posts a form rather than a query string. Its response always ends by starting a new
    /// CheckTest.
    /// </summary>
    public void CompleteTest(string keycode)
    {

        WWWForm form = new WWWForm();
        form.AddField("key", keycode);
        form.AddField("adid", adid);

        StartCoroutine(Request<MobiResult_Basic>("http://www.mobi.co.kr/MissionComplete.php" , form, Response_CompleteTest));

    }

    public void CheckTest()
    {
        // Resetting both states makes StateChange wait for two fresh answers, so the summary popup
        // appears at most once per round.
        state_001 = -1;
        state_002 = -1;
        CheckTester_001();
    }

    public void CheckTester_001()
    {
        // The mission 2 query starts only from the mission 1 response, so the two queries never
        // overlap.
        StartCoroutine(Request<MobiResult_State>(string.Format("http://www.mobi.co.kr/Tester.php?key={0}&adid={1}", key, adid) , null, Response_CheckTester_001));
    }
    public void CheckTester_002()
    {
        StartCoroutine(Request<MobiResult_State>(string.Format("http://www.mobi.co.kr/Tester.php?key={0}&adid={1}", key_2, adid) , null, Response_CheckTester_002));
    }

    void Response_CheckTester_001(MobiResult_State data) 
    {
        if (data == null)
        {
            print("Mobi FGT - Response_CheckTester Response data null");
            return;
        }

        // A result of 0 means failure: a popup shows the error code and the chain stops, so
        // mission 2 is not queried in this round.
        if (data.result == 0)
        {

            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_border";
            dp.message = string.Format( "FGT 대상 유저임을 확인하지 못 하였습니다.\n에러코드 [{0}]번으로 문의해 주시기 바랍니다.", data.error_code);
            PopUpDialogue.instance.AddDialogueParameter(dp);
            return;
        }

        print("Mobi FGT - Response_CheckTester Success");

        // An unrecognised state string leaves state_001 at -1. Mission 2 is still queried, but no
        // summary popup can follow.
        if (data.state == "0")
        {
            StateChange(1, 0);
        }
        else if (data.state == "1")
        {
            StateChange(1, 1);
        }
        else if (data.state == "2")
        {
            StateChange(1, 2);
        }

        CheckTester_002();
    }

    void Response_CheckTester_002(MobiResult_State data)
    {
        if (data == null)
        {
            print("Mobi FGT - Response_CheckTester Response data null");
            return;
        }

        if (data.result == 0)
        {

            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_border";
            dp.message = string.Format("FGT 대상 유저임을 확인하지 못 하였습니다.\n에러코드 [{0}]번으로 문의해 주시기 바랍니다.", data.error_code);
            PopUpDialogue.instance.AddDialogueParameter(dp);
            return;
        }

        print("Mobi FGT - Response_CheckTester Success");

        // An unrecognised state leaves state_002 at -1. In that case no summary popup is shown.
        if (data.state == "0")
        {
            StateChange(2, 0);
        }
        else if (data.state == "1")
        {
            StateChange(2, 1);
        }
        else if (data.state == "2")
        {
            StateChange(2, 2);
        }
    }

    void Response_CompleteTest(MobiResult_Basic data)
    {
        if (data == null)
        {
            print("Mobi FGT - Response_CompleteTest Response data null");
            return;
        }

        // On failure a popup shows the error code; on success a line is logged. Either way
        // CheckTest runs afterwards to refresh both states.
        if (data.result == 0)
        {
            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_border";
            dp.message = string.Format("FGT 목표달성 등록이 되지 않았습니다.\n에러코드 [{0}]번으로 문의해 주시기 바랍니다.", data.error_code);
            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else
        {
            print("Mobi FGT - Response_CompleteTest Success");
        }
        CheckTest();
    }

    void Response_AddTester(MobiResult_Basic data)
    {
        if (data == null)
        {
            print("Mobi FGT - Response_AddTester Response data null");
            return;
        }

        // Registration failures are only printed, and no popup is shown.
        if (data.result == 0)
        {
            print(string.Format("Mobi FGT - Response_AddTester Error Code : {0} // Error Msg : {1}", data.error_code, data.error_msg));
        }
        else
        {
            print("Mobi FGT - Response_AddTester Success");
        }
    }

    /// <summary>
    /// 네트워크 통신
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="url"></param>
    /// <param name="form"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    IEnumerator Request<T>(string url, WWWForm form, System.Action<T> callback)
    {
          // With no form the request is a GET; with a form it is a POST. On a network error the
          // error is printed and the callback never runs, which ends chains such as mission 1 to
          // mission 2. The try block also wraps the callback, so an exception thrown inside a
          // callback is reported as a JSON error.
          WWW www;

        if (form == null)
        {
            www = new WWW(url);
        }
        else
        {
            www = new WWW(url, form);
        }

     

        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
            yield break;
        }

        T ret = default(T);
        try
        {
            ret = JsonUtility.FromJson<T>(www.text);
            callback(ret);
        }
        catch
        {
            print("Mobi FGT - Json Error");
        }

    }

}
