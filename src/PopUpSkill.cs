/*
 * Shows a skill's icon, name and description and closes itself after four seconds. It keeps one
 * live instance, the same way the material popup does.
 */
using UnityEngine;
using System.Collections;

public class PopUpSkill : PopUpPanel {

	private static PopUpSkill _instance;
	public static PopUpSkill instance { get { return _instance; } }
	
	public UISprite sprBg;

	public SkillIcon skillIcon;
	
	public UILabel lblSkillName;
	public UILabel lblSkilLDesc;

	private Coroutine coroutine = null;
	
	void Awake()
	{
		if(_instance != this && _instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			_instance = this;
			
			sprBg.alpha = 0f;
		}
	}

	IEnumerator AutoCloser()
	{
		yield return new WaitForSeconds(4f);
		if(isOpen)
			Request_Close();
	}

	public override void Request_Open ()
	{
		// Every call opens through the base and restarts the four-second timer.
		base.Request_Open ();
		sprBg.alpha = 1f;

		if(coroutine != null)
			StopCoroutine(coroutine);
		
		coroutine = StartCoroutine(AutoCloser());
	}
	
	public override void Request_Close ()
	{
		base.Request_Close ();
		sprBg.alpha = 0f;
		StopCoroutine(coroutine);
		coroutine = null;
	}

	public void ShowSkillDetailInfo(int id)
	{
		skillTable.Row info = CSVDataManager.instance.GetSkillInfo(id);
		// An id missing from the skill table leaves the popup as it was.
		if(info == null)
		{
			return;
		}
		skillIcon.SetIconID(info.id, false, false);
		lblSkillName.text = info.name;
		lblSkilLDesc.text = info.description;
		Request_Open();
	}
}
