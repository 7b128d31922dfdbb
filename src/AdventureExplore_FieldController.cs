/*
 * Lays out a row of field slots for the exploration mode, fills them from a map list and scrolls
 * them one field at a time while the character hops. CreateFields filters the map into fieldDatas
 * and places the slots. The player's field is the third slot (index 2), and curFieldIndex is the
 * data index of the first slot. The ScrollField coroutine moves the slots across one WIDTH per
 * step, then rotates the list through SwitchField and shifts curFieldIndex. MoveFrom and MoveTo
 * start that coroutine, and isScrolling stays true while it runs. Teleport plays the goal effects
 * and the character's exit tweens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdventureExplore_FieldController : MonoBehaviour
{
	public enum Direction
	{
		Left = 0,
		Right
	}

	public AdventureExplore advGame = null;
	public List<UISprite> BGList = null;

	public AdventureExplore_Field prefab = null;
	/// <summary>
	/// Horizontal spacing between neighbouring slots, and the distance covered by one scroll step.
	/// </summary>
	readonly float WIDTH = 144;

	public Transform fieldRoot = null;
	public int BasePosition = -263;
	public int charJumpPos = 150;

	public TweenPosition charTweenPosition = null;
	public TweenAlpha charTweenAlpha = null;
	public Character player_character = null;

	public bool isScrolling = false;
	public List<AdventureExplore_Field> fieldList = new List<AdventureExplore_Field>();
	private List<FieldData> fieldDatas = new List<FieldData>();
	public int curFieldIndex = 0;
	public AnimationCurve fieldAniCurve;
	public AnimationCurve charAniCurve;

	readonly float scrollDurationFactor = 0.5f;

	public ObjectScrollAnimation BGScroll = null;


	public void SetPlayerCharacter(TheLogData.Hero hero)
	{
        player_character.SetCharacterImage(hero.character_parts, 0,0);
        player_character.ResetBottomPivot();
        player_character.ResetHorizontalPivot();
        player_character.Widget.alpha = 1.0f;
    }
    public void CreateFields(List<Log_ProtoBuf_Data.AdventureExplorationField> map, int position)
	{
		charTweenAlpha.value = 1.0f;

		fieldDatas.Clear();

		foreach (Log_ProtoBuf_Data.AdventureExplorationField entry in map)
		{
			FieldData fieldData = new FieldData();

			if (fieldData.Set(entry) == true)
			{
				fieldDatas.Add(fieldData);
			}
		}

		// Puts map position in slot 2. For example, position 0 gives curFieldIndex -2, so slots 0
		// and 1 are blank and slot 2 shows fieldDatas[0]. fieldDatas holds only entries whose Set
		// returned true, so indices count accepted entries only.
		curFieldIndex = position - 2;

		for (int i = 0; i < fieldList.Count; i++)
		{
			// Data indices before the start or past the end of fieldDatas get a blank slot.
			if (curFieldIndex + i < 0 || fieldDatas.Count <= (curFieldIndex + i))
			{
				fieldList[i].SetBlankField();
			}
			else
			{
				fieldList[i].SetField(curFieldIndex + i, fieldDatas[curFieldIndex + i]);
			}

			// Slots sit left to right from BasePosition, 144 apart: -263, -119, 25 and so on.
			if (i == 0)
			{
				fieldList[i].transform.localPosition = new Vector3(BasePosition, 0, 0);
			}
			else
			{
				fieldList[i].transform.localPosition = new Vector3(fieldList[i - 1].transform.localPosition.x + WIDTH, 0, 0);
			}
		}
	}

	public void SwitchField(Direction dir)
	{
		if (dir == Direction.Left)
		{
			// The slot moved to the front takes the index one below the old first slot, or stays
			// blank (-1) if that slot was blank.
			int index = ((fieldList[0].cur_index == -1)? -1 : fieldList[0].cur_index - 1);

			AdventureExplore_Field temp = fieldList[fieldList.Count - 1];
			fieldList.RemoveAt(fieldList.Count - 1);
			fieldList.Insert(0, temp);

			SwitchFieldData(index, temp);
		}
		else
		{
			// The slot moved to the end takes the index one above the old last slot, or stays
			// blank (-1) if that slot was blank.
			int index = ((fieldList[fieldList.Count - 1].cur_index == -1)? -1 : fieldList[fieldList.Count - 1].cur_index + 1);

			AdventureExplore_Field temp = fieldList[0];
			fieldList.RemoveAt(0);
			fieldList.Add(temp);

			SwitchFieldData(index, temp);
		}
	}

	private void SwitchFieldData(int index, AdventureExplore_Field field)
	{
		// Blank for -1 or any index at or past the data count.
		if (index == -1 || fieldDatas.Count <= index)
		{
			field.SetBlankField();
		}
		else
		{
			field.SetField(index, fieldDatas[index]);
		}
	}


	private IEnumerator ScrollField(float duration, int count)
	{
		isScrolling = true;
		// duration is seconds per step. timevalue grows by deltaTime / duration, so with 0.5 it
		// reaches 1 after half a second.
		float durationvalue = 1.0f / duration;
		float timevalue = 0.0f;
        float charBasepos = player_character.spr_Bottom.transform.localPosition.y;
		
		for (int i = 0; i < Mathf.Abs(count); i++)
		{
			// Backward steps stop once slot 2 shows data index 0 or less. Forward steps stop once
			// it shows the last data index. Any remaining steps of count are skipped.
			if (count > 0 && (curFieldIndex + 2) <= 0) break;
			if (count < 0 && (curFieldIndex + 2) >= fieldDatas.Count - 1) break;

			timevalue = 0.0f;

			if(count < 0)
			{
				BGScroll.PlayReverse();
			}
			else
			{
				BGScroll.PlayForward();
			}


            while (true)
			{
				timevalue += durationvalue * Time.deltaTime;

				// Clamped to exactly 1 so the equality test below can end the step.
				if(timevalue >= 1.0f)
				{
					timevalue = 1.0f;
				}

				// count > 0 makes movevalue negative, so BasePosition - movevalue pushes the slots
				// right by up to one WIDTH. count < 0 pushes them left.
				float movevalue = ((count > 0)? WIDTH * -1.0f : WIDTH * 1.0f) * fieldAniCurve.Evaluate(timevalue);

				for (int j = 0; j < fieldList.Count; j++)
				{
					if (j == 0)
					{
						fieldList[j].transform.localPosition = new Vector3(BasePosition - movevalue, 0, 0);
					}
					else
					{
						fieldList[j].transform.localPosition = new Vector3(fieldList[j - 1].transform.localPosition.x + WIDTH, 0, 0);
					}
				}
                // Lifts the character's bottom sprite by charJumpPos times the curve, measured
                // from the height captured before the loop.
                movevalue = charJumpPos * charAniCurve.Evaluate(timevalue);
                player_character.spr_Bottom.transform.localPosition = new Vector3(player_character.spr_Bottom.transform.localPosition.x, charBasepos + movevalue, 0);

                if(timevalue == 1.0f)
				{
					Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_walk);
					break;
				}

                
                yield return 0;
			}

			

			// A forward step rotates the first slot to the end and advances curFieldIndex. A
			// backward step does the reverse. Either way the slots again map to data indices
			// curFieldIndex + i.
			if (count < 0)
			{
				SwitchField(Direction.Right);
				curFieldIndex++;
			}
			else if (count > 0)
			{
				SwitchField(Direction.Left);
				curFieldIndex--;
			}

			// Fields left after the player's slot. For example, 10 fields with curFieldIndex 3 put
			// slot 2 at index 5 and show "x 4".
			advGame.lab_restField.text = string.Format("x {0}", fieldDatas.Count - (curFieldIndex + 3));

			BGScroll.Stop();
		}

		// Snaps the rotated list back to the base layout, so the slots end exactly WIDTH apart
		// whatever the curve's last value was.
		for (int i = 0; i < fieldList.Count; i++)
		{
			if (i == 0)
			{
				fieldList[i].transform.localPosition = new Vector3(BasePosition, 0, 0);
			}
			else
			{
				fieldList[i].transform.localPosition = new Vector3(fieldList[i - 1].transform.localPosition.x + WIDTH, 0, 0);
			}
		}

		isScrolling = false;
	}

	public void MoveFrom(int count, float customSpeed = 0)
	{
		// A customSpeed of 0 uses the default 0.5 seconds per step; any other value is used as the
		// step duration. The count is negated because ScrollField treats negative counts as
		// forward.
		if (customSpeed == 0)
		{
			StartCoroutine(ScrollField(scrollDurationFactor, -count));
		}
		else
		{
			StartCoroutine(ScrollField(customSpeed, -count));
		}
	}

	public void MoveTo(float duration, int targetPosition)
	{
		// Steps needed to bring targetPosition into slot 2. For example, with curFieldIndex 1 and
		// target 6, diff is 3, and ScrollField(-3) walks three fields forward.
		int diff = (targetPosition - 2) - curFieldIndex;

		StartCoroutine(ScrollField(duration, -diff));
	}

	public void Teleport()
	{
		Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_goal);
        Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_explore_teleport);

        advGame.fx_Goal.Play();

		charTweenPosition.ResetToBeginning();
        player_character.ResetBottomPivot();
        player_character.ResetHorizontalPivot();
        // Pivots are reset first so the tween starts from the sprite's reset position. It keeps
        // that x and uses the tween's preset target y and z.
        charTweenPosition.from = player_character.spr_Bottom.transform.localPosition;
		charTweenPosition.to = new Vector3(player_character.spr_Bottom.transform.localPosition.x, charTweenPosition.to.y, charTweenPosition.to.z);
		charTweenPosition.PlayForward();

		charTweenAlpha.value = 1.0f;
		charTweenAlpha.ResetToBeginning();
		charTweenAlpha.PlayForward();
	}
}
