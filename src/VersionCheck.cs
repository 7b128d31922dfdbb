/*
 * Polls two remote values every five seconds through SimpleFirebaseUnity: the required client
 * version and a server maintenance flag. Each result sets its own flag to Pass or Problem, and
 * Check reports true only when both are Pass, so it stays false until both first polls succeed.
 * Moving into Problem queues a confirm-only dialogue that calls a method on this object, and a
 * failed read retries at once instead of waiting for the next cycle.
 */
using UnityEngine;
using System.Collections;
using SimpleFirebaseUnity;

public class VersionCheck : Singleton<VersionCheck>
{
    private enum CheckFlag
    {
        PreCheck = 0,
        Pass,
        Problem
    }

    /// <summary>
    /// Both flags start at PreCheck, the enum's zero value.
    /// </summary>
    CheckFlag VersionFlag;
    CheckFlag MaintenanceFlag;

    public override void Init()
    {
        base.Init();
        StartCoroutine(CheckLoop());
    }

    public bool Check()
    {
        if (VersionFlag == CheckFlag.Pass && MaintenanceFlag == CheckFlag.Pass)
            return true;
        else
            return false;
    }

    IEnumerator CheckLoop()
    {
        while (true)
        {
            CheckVersion();
            CheckMaintenance();
            // Each cycle sends new requests even if earlier ones have not yet answered.
            yield return new WaitForSeconds(5.0f);
        }
    }

    void CheckVersion()
    {
        // A new Firebase object is made per poll, and whichever callback fires removes both
        // handlers from it.
        SimpleFirebaseUnity.Firebase fire = SimpleFirebaseUnity.Firebase.CreateNew("game-data.example/info/Versions/android", "");
        fire.OnGetSuccess += GetVersion_Success;
        fire.OnGetFailed += GetVersion_Failed;
        fire.GetValue("");
    }

    void GetVersion_Success(SimpleFirebaseUnity.Firebase sender, DataSnapshot snapshot)
    {
        sender.OnGetSuccess -= GetVersion_Success;
        sender.OnGetFailed -= GetVersion_Failed;

        // Example: server "1.2.0" against client "1.1.9" has equal majors and minor 2 > 1, so it
        // is a problem; client "1.3.0" against server "1.2.5" passes.
        string[] pv = snapshot.Value<string>().Split('.');
        string[] cv = Singleton<ClientInfo>.instance.CLIENT_VERSION.Split('.');
        bool f = false;

        // A part count other than three is treated as a problem; parts go through int.Parse, which
        // throws on non-numeric text.
        if (pv.Length != 3 || cv.Length != 3)
            f = true;
        else if (int.Parse(pv[0]) > int.Parse(cv[0]))
            f = true;
        else if (int.Parse(pv[0]) == int.Parse(cv[0]) && int.Parse(pv[1]) > int.Parse(cv[1]))
            f = true;
        else if (int.Parse(pv[0]) == int.Parse(cv[0]) && int.Parse(pv[1]) == int.Parse(cv[1]) && int.Parse(pv[2]) > int.Parse(cv[2]))
            f = true;

        if (f == true)
        {
            // Once Problem is set, a later passing response sets Pass again; a dialogue is queued
            // only when a failing poll first sets Problem.
            if (VersionFlag == CheckFlag.Problem)
                return;
            VersionFlag = CheckFlag.Problem;

            DialogueParameter dp = new DialogueParameter();

            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_negative";

            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                dp.message = "버전 업데이트가 필요합니다.";
            }
            else
            {
                dp.message = "Please update the version.";
            }

            dp.target = this.gameObject;
            dp.methodName = "OnClick_VersionUpdate";

            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else
            VersionFlag = CheckFlag.Pass;
    }

    public void OnClick_VersionUpdate()
    {
        // Going back to PreCheck lets the next failing poll queue the dialogue again, and Check
        // stays false until a poll passes.
        VersionFlag = CheckFlag.PreCheck;
    }

    void GetVersion_Failed(SimpleFirebaseUnity.Firebase sender, FirebaseError err)
    {
        sender.OnGetSuccess -= GetVersion_Success;
        sender.OnGetFailed -= GetVersion_Failed;
        // Retries immediately, on top of the five-second loop.
        CheckVersion();
    }

    void CheckMaintenance()
    {
        SimpleFirebaseUnity.Firebase fire = SimpleFirebaseUnity.Firebase.CreateNew("game-data.example/info/servermaintenance", "");
        fire.OnGetSuccess += GetMaintenance_Success;
        fire.OnGetFailed += GetMaintenance_Failed;
        fire.GetValue("");
    }

    void GetMaintenance_Success(SimpleFirebaseUnity.Firebase sender, DataSnapshot snapshot)
    {
        sender.OnGetSuccess -= GetMaintenance_Success;
        sender.OnGetFailed -= GetMaintenance_Failed;

        // A true value at the maintenance path blocks play, and confirming the dialogue quits the
        // app. The dialogue is queued only when a poll first sets Problem.
        if (snapshot.Value<bool>() == true)
        {
            if (MaintenanceFlag == CheckFlag.Problem)
                return;
            MaintenanceFlag = CheckFlag.Problem;

            DialogueParameter dp = new DialogueParameter();
            dp.type = DIALOGUE_TYPE.CONFIRM_ONLY;
            dp.spriteName = "icon_negative";

            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                dp.message = "현재 서버 점검 상태입니다.";
            }
            else
            {
                dp.message = "Now is the server's maintenance time.";
            }

            dp.target = this.gameObject;
            dp.methodName = "OnClick_Maintenance";

            PopUpDialogue.instance.AddDialogueParameter(dp);
        }
        else
            MaintenanceFlag = CheckFlag.Pass;
    }

    public void OnClick_Maintenance()
    {
        Application.Quit();
    }

    void GetMaintenance_Failed(SimpleFirebaseUnity.Firebase sender, FirebaseError err)
    {
        sender.OnGetSuccess -= GetMaintenance_Success;
        sender.OnGetFailed -= GetMaintenance_Failed;
        // Retries immediately, on top of the five-second loop.
        CheckMaintenance();
    }
}
