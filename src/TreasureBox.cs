/*
 * Plays a treasure box opening and applies its reward. OpenTreasureBox stores the box id, tier and
 * result, sets the glow and box sprites, and starts Sequence. Sequence waits until done is set by
 * SetDone, either through a click that skips ahead or through another caller. It then plays the
 * closing sound, marks a new or upgraded artifact, adds the reward to the user data, refreshes the
 * item viewer, and offers to open another box of the same id if one remains.
 */
using Log_ProtoBuf_Data;
using System.Collections;
using UnityEngine;

public class TreasureBox : MonoBehaviour {

	/// <summary>
	/// goodsType selects "gold", "item" or "artifact". resultValue is the gold amount or the item
	/// or artifact id, and grade is used only for artifacts.
	/// </summary>
	public class TBResult
	{
		public ItemUseEffect.ResultType resultType;
		public string goodsType;
		public long resultValue;
		public int grade;
	}

	UIWidget widget;
	Animator animator;
	AudioSource audioSource;

	public UISprite spr_Box;
	public UITexture tex_TierGlow;
	private int treasureBoxTier;
	public TweenAlpha taWhite;
	public UITextureAnimation bombFx;
	public UISprite spr_itemIcon;
	public UILabel lbl_itemName;
	public UILabel lab_grade;
	public Texture[] texs_TierGLow;
	public UIAtlas atlas_item;
	public UIAtlas atlas_artifact;

	public UserItemViewer uiv;

	/// <summary>
	/// curId is the id of the box item being opened.
	/// </summary>
	int curId;
	bool done;
	/// <summary>
	/// isSequence allows a click to skip ahead. done releases Sequence's wait.
	/// </summary>
	bool isSequence;

	public UIButton btnOpenStraight;
	public UIButton btnQuit;
	public UISprite spr_BtnBox;
	public UILabel lbl_restCount;

	/// <summary>
	/// Prefix for the remaining-count label, so 3 boxes show as "x3".
	/// </summary>
	const string x = "x";

	public bool isArtifact;
	public GameObject objNewArtifact;
	public GameObject objArtifactGradeUp;

	private TBResult value;

	void Awake()
	{
		widget = gameObject.GetComponent<UIWidget>();
		animator = gameObject.GetComponent<Animator>();
		audioSource = gameObject.GetComponent<AudioSource>();
	}

	public void OpenTreasureBox(int itemid, TBResult tbresult, int tier, bool isArtifact = false)
	{
		curId = itemid;
		// The tier is capped at 5 but must be at least 1, because it indexes texs_TierGLow at tier
		// - 1. For example, tier 7 becomes 5 and uses index 4.
		if(tier > 5)
		{
			tier = 5;
		}

		treasureBoxTier = tier;
		this.isArtifact = isArtifact;

		this.value = tbresult;

		tex_TierGlow.mainTexture = texs_TierGLow[tier - 1];

		itemTable.Row item = Singleton<CSVDataManager>.instance.GetItemInfo(curId);

		// If the box id has no table row, both sprites keep their previous names.
		if(item != null)
		{
			spr_Box.spriteName = item.icon;
			spr_BtnBox.spriteName = item.icon;
		}
			

		StartCoroutine(Sequence());


	}

	public void CreateBombFx()
	{
		// The effect is a copy placed under this box at a fixed offset. The copy's own playOnce
		// setting decides whether it removes itself.
		UITextureAnimation temp = Instantiate(bombFx) as UITextureAnimation;
		temp.transform.parent = transform;
		temp.transform.localPosition = new Vector3(-40, 30, 0);
		temp.transform.localScale = new Vector3(1,1,1);
		temp.tex.depth = 9;

		Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_treasurebox_bang);
	}

	public void IncAlpha()
	{
		// The tween is reset on each call, so every flash starts from its beginning.
		taWhite.from = 0;
		taWhite.to = 1.0f;
		taWhite.ResetToBeginning();
		taWhite.PlayForward();
	}
	public void DecAlpha()
	{
		taWhite.from = 1.0f;
		taWhite.to = 0;
		taWhite.ResetToBeginning();
		taWhite.PlayForward();
	}
	public void SetDone()
	{
		
		done = true;
	}

	void Update()
	{
		if(isSequence == false)
			return;
		
		// A click while the sequence runs jumps to the result. Clicks after done are ignored.
		if(Input.GetMouseButtonDown(0))
		{
			if(done == true)
				return;

			OpenImmediately();
		}
	}

	public void OpenImmediately()
	{
		// The tResult trigger moves the animator to the result, and SetDone lets Sequence
		// continue.
		animator.SetTrigger ("tResult");
		SetDone();
		
	}

	public void ShowItem()
	{
		spr_itemIcon.alpha = 1f;
		// Gold uses an exchange icon chosen by tier and an amount with group separators. For
		// example, tier 3 and 12345 give "icon_exchange_3" and "12,345".
		if (value.goodsType == "gold") {
			spr_itemIcon.atlas = atlas_item;
			spr_itemIcon.spriteName = "icon_exchange_" + treasureBoxTier.ToString();
			lbl_itemName.text = value.resultValue.ToString ("n0") + Singleton<LocalizeSystem>.instance.GetSystemText ("Text_Gold");
			lab_grade.text = string.Empty;
		}
		else if (value.goodsType == "item") {
			itemTable.Row item = Singleton<CSVDataManager>.instance.GetItemInfo ((int)value.resultValue);
			if (item != null) {
				spr_itemIcon.atlas = atlas_item;
				spr_itemIcon.spriteName = item.icon;
				lbl_itemName.text = item.name;
				lab_grade.text = string.Empty;

			} else {
				spr_itemIcon.atlas = atlas_artifact;
				spr_itemIcon.spriteName = "icon_artifact_break";
				lbl_itemName.text = Singleton<LocalizeSystem>.instance.GetSystemText ("ArtifactBreak");
			}
		} 
		else if(value.goodsType == "artifact")
		{
			artifactTable.Row artifact = Singleton<CSVDataManager>.instance.GetArtifactInfo ((int)value.resultValue);
			if (artifact != null) {
				spr_itemIcon.atlas = atlas_artifact;
				spr_itemIcon.spriteName = artifact.icon;
				lbl_itemName.text = artifact.name;
				lab_grade.text = value.grade.ToString ();
				// Grade maps to a colour tier as grade / 20 + 1, clamped to 1–5. Grade 45 gives 3,
				// and grade 100 gives 6, which is clamped to 5.
				int tier = Mathf.Clamp (value.grade / 20 + 1, 1, 5);
				lab_grade.color = QualalinLibrary.GetTierColor (tier);
			} 
			else 
			{
				spr_itemIcon.atlas = atlas_artifact;
				spr_itemIcon.spriteName = "icon_artifact_break";
				lbl_itemName.text = Singleton<LocalizeSystem>.instance.GetSystemText ("ArtifactBreak");
			}
		}
	}

	IEnumerator Sequence()
	{
		if(Singleton<SoundPool>.instance.SFX_ON == true)
		{
			audioSource.clip = Singleton<SoundPool>.instance.snd_treasurebox_start;

			audioSource.Play ();
		}
			

		btnOpenStraight.gameObject.SetActive (false);
		btnQuit.gameObject.SetActive (false);
		objNewArtifact.SetActive (false);
		objArtifactGradeUp.SetActive (false);
		done = false;
		widget.alpha = 1;
		animator.SetTrigger ("tSequence");
		isSequence = true;
		yield return new WaitUntil(() =>
			{
				bool result = true;
				return done == result;
			}
		);
		// Stops the start sound if the wait ended before it finished.
		if(audioSource.isPlaying == true)
			audioSource.Stop();
		
		
		// A zero resultValue for an artifact or an item plays the break sound instead of the
		// normal end sound.
		if (value.goodsType == "artifact" && value.resultValue == 0)
			Singleton<SoundPool> .instance.PlayAudio (Singleton<SoundPool>.instance.snd_artifact_break);
		else if (value.goodsType == "item" && value.resultValue == 0)
			Singleton<SoundPool> .instance.PlayAudio (Singleton<SoundPool>.instance.snd_artifact_break);
		else
			Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_treasurebox_end);
			

		if(value.goodsType == "artifact")
		{
			// These checks run before AddArtifact below, so they compare against what the user
			// owned before this box. Owning the artifact at a lower grade shows the grade-up mark.
			if ((int)value.resultValue > 0 && Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasArtifact((int)value.resultValue) == false) {
				objNewArtifact.SetActive (true);
			} 
			else if (
				(int)value.resultValue > 0 &&
				Singleton<TheLog_DataManager>.instance.Data_UserInfo.artifacts [(int)value.resultValue] < value.grade
			) {
				objArtifactGradeUp.SetActive (true);
			}
		}

		switch(value.goodsType)
		{
		case "gold":
			Singleton<TheLog_DataManager>.instance.UpdateGold(value.resultValue);
			break;
		case "item":
			Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddItem((int)value.resultValue, 1);
			break;
		case "artifact":
			// A zero artifact id adds nothing.
			if (value.resultValue != 0)
				Singleton<TheLog_DataManager>.instance.Data_UserInfo.AddArtifact((int)value.resultValue, value.grade);
			break;
		}

		//end result
		yield return 0;

		// The viewer is refreshed one frame after the reward was applied.
		uiv.SetAllSlots();

		


		// If another box of this id remains, the open-again and quit buttons sit side by side at x
		// -90 and 90, with the count shown. Otherwise quit is centred.
		if(Singleton<TheLog_DataManager>.instance.Data_UserInfo.HasItem(curId, 1) == true)
		{
			btnOpenStraight.gameObject.SetActive(true);
			btnOpenStraight.transform.localPosition = new Vector3(-90f, -350, 0);
			lbl_restCount.text = x + Singleton<TheLog_DataManager>.instance.Data_UserInfo.items[curId].ToString("n0");
			btnQuit.gameObject.SetActive(true);
			btnQuit.transform.localPosition = new Vector3(90, -350, 0);

		}
		else
		{
			btnQuit.gameObject.SetActive(true);
			btnQuit.transform.localPosition = new Vector3(0, -350, 0);

		}

	}

	/// <summary>
	/// Hides this view and stops click handling before asking the viewer to open another box of the
	/// same id.
	/// </summary>
	public void OnClickOpenStraight()
	{

		spr_itemIcon.alpha = 0;
		widget.alpha = 0;
		isSequence = false;
		uiv.Request_OpenBoxAndArtifactStraight(curId);

	}

	public void OnClickQuit()
	{

		spr_itemIcon.alpha = 0;
		widget.alpha = 0;
		isSequence = false;
	}



}
