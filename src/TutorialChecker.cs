/*
 * On click, reports its configured checkStep to the TutorialManager singleton.
 */
using UnityEngine;
using SA.Common.Models;

public class TutorialChecker : MonoBehaviour {

	public int checkStep;
	public void OnClick()
	{
		Singleton<TutorialManager>.instance.Check (checkStep);
	}
}
