/*
 * Base for the adventure modes. It shows one adventure, sends roll commands and closes with a
 * fade. Show stores the adventure, looks up its team, maps its skills, fades in and calls
 * StartGame. In state 101, StartGame asks the player through the wheel prompt. Response_PlayChoice
 * turns that answer into a Request_Roll of 1 or 0, and Response_Roll acts on the server's
 * nextState. Hide fades out and registers OnHideFinished, which clears the manager's flags and
 * deactivates the object.
 */
using UnityEngine;

public class AdventureGame : MonoBehaviour
{
    public FloatingActionButton fab;

    public AdventureManager advMng = null;
    public TweenAlpha tween_alpha = null;

    protected Log_ProtoBuf_Data.UserAdventure curAdv = null;
    public TheLogData.Team curTeam;
    protected Coroutine cor_init = null;
    public bool canRoll = false;
    protected const string DICE = "tDice";
    /// <summary>
    /// Records the player's wheel choice. It is read when a state 101 adventure reaches nextState
    /// 30.
    /// </summary>
    bool isPlayBigwheel = false;

    public virtual void Show(Log_ProtoBuf_Data.UserAdventure data)
	{
        advMng.isAdv = true;
        advMng.panel.alpha = 1.0f;

		curAdv = data;
        curTeam = Singleton<TheLog_DataManager>.instance.GetTeamData(curAdv.teamId);
        advMng.advSkillController.MapSkills(data.data.skillsStatus);
        advMng.advSkillController.Show();
		// Makes sure the result has an item dictionary before the game starts.
		if (curAdv.result.items == null)
		{
			curAdv.result.items = new System.Collections.Generic.Dictionary<int, int>();
		}

		// Removes any OnHideFinished left from an earlier Hide, so the fade-in does not deactivate
		// the object when it ends.
		tween_alpha.onFinished.Clear();
		tween_alpha.from = 0.0f;
		tween_alpha.to = 1.0f;
		tween_alpha.ResetToBeginning();
		tween_alpha.PlayForward();

		StartGame();
	}

	public virtual void Hide()
	{
		curAdv = null;
        advMng.advSkillController.Hide();

        tween_alpha.onFinished.Clear();
		// NGUI resolves this delegate by method name, so renaming OnHideFinished stops it from
		// running.
		tween_alpha.AddOnFinished(new EventDelegate(this, "OnHideFinished"));
		tween_alpha.from = 1.0f;
		tween_alpha.to = 0.0f;
		tween_alpha.ResetToBeginning();
		tween_alpha.PlayForward();

        fab.UpdatePrevDistrict(); // fix exit to ui_districtmaprpg
    }
	public virtual void OnHideFinished()
	{
        advMng.panel.alpha = 0;
    	advMng.curDungeon = AdventureManager.Dungeon.None;
        advMng.isAdv = false;

        gameObject.SetActive(false);
	}

	public virtual void StartGame()
	{
        // Stops an init coroutine left from a previous start and drops the stored wheel choice.
        if(cor_init != null)
        {
            isPlayBigwheel = false;
            StopCoroutine(cor_init);
            cor_init = null;
        }

        // State 101 opens the wheel prompt, and the player's answer comes back through
        // Response_PlayChoice.
        if (curAdv.data.state == 101)
        {
            Singleton<Bigwheel>.instance.onPlayerChoice = Response_PlayChoice;
            Singleton<Bigwheel>.instance.ShowMessage(Bigwheel.WheelType.bard);
        }
	}

	public virtual void Request_Roll(int select)
	{
        // AdventureSkill checks canRoll before firing a held skill. Clearing it here blocks skill
        // use while this roll is pending.
        canRoll = false;
        Log_ProtoBuf_Data.AdventureRoll pkt = new Log_ProtoBuf_Data.AdventureRoll();
		pkt.command = select;
		LogNetworkController.instance.AdventureRoll(pkt, Response_Roll);
	}

    void CheckSkill(int index)
    {
        // A negative index means no skill result.
        if (index < 0)
            return;
            
        AdventureSkill advSkill = advMng.advSkillController.GetSkillBtn(index);
        if (advSkill != null)
        {
            advSkill.ApplySkill();
        }
    }
    public virtual void Response_Roll(Log_ProtoBuf_Data.AdventureResult data)
	{
		// Any nonzero result shows a network error, sends an exit request and closes the game.
		if (data.response.result != 0)
		{
            PopUpDialogue.instance.NetworkError();
            LogNetworkController.instance.AdventureExit(Response_AdventureExit);
			Hide();
			return;
		}

        if(data.generalSkillResult != null)
            CheckSkill(data.generalSkillResult.index);

        // From state 101, nextState 30 spins the wheel for 10 seconds with the bard result if the
        // player chose to play; OnWheelEnd then hides the game. If the player declined, or the
        // state was not 101, the game closes at once. nextState 101 asks again.
        switch (data.nextState)
		{
            case 30:
                {
                    if(data.state == 101)
                    {
                        if(isPlayBigwheel)
                        {
                            Singleton<Bigwheel>.instance.onWheelEnd = OnWheelEnd;
                            Singleton<Bigwheel>.instance.StartRotateWheel(data.bardSkillResult, 10.0f);
                        }
                        else
                        {
                            Singleton<Bigwheel>.instance.Hide();
                            Hide();
                        }
                    }
                    else
                    {
                        Hide();
                    }
                }
				break;
			case 101:
                Singleton<Bigwheel>.instance.onPlayerChoice = Response_PlayChoice;
                Singleton<Bigwheel>.instance.ShowMessage(Bigwheel.WheelType.bard);
                break;
		}
	}

    public void Response_PlayChoice(bool value)
    {
        if(value)
        {
            isPlayBigwheel = true;
            Request_Roll(1);
        }
        else
        {
            isPlayBigwheel = false;
            Request_Roll(0);
        }
    }

    void OnWheelEnd()
    {
        // Clears the callback so a later wheel end does not hide the game again.
        Singleton<Bigwheel>.instance.onWheelEnd = null;
        Hide();
    }

    public void Request_AdventureExit()
    {
        // Does nothing unless an adventure is showing, so no exit is sent twice.
        if (advMng.isAdv == false)
            return;

        LogNetworkController.instance.AdventureExit(Response_AdventureExit);
        Hide();
    }

    public void Response_AdventureExit(Log_ProtoBuf_Data.Response data)
    {
        if(data.result == 0)
        {
        }
    }
}
