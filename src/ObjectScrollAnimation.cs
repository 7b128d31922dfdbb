using UnityEngine;

/// <summary>
/// Scrolls a row of background pieces sideways in a seamless loop while the explore board moves.
/// The pieces are children of this object, laid side by side objectWidth apart and centred on it;
/// one that leaves the row on one side is moved to the other end, so the row repeats without a
/// gap. It runs until Stop is called.
/// </summary>
public class ObjectScrollAnimation : MonoBehaviour
{
	public Transform[] scrollObjects;

	/// <summary>
	/// Width of one piece. The loop is the whole row, objectWidth times the number of pieces.
	/// </summary>
	public float objectWidth = 720f;

	/// <summary>
	/// Units per second. Slower than the board's tiles so the background reads as farther away.
	/// </summary>
	public float speed = 100f;

	/// <summary>
	/// 1 moves the pieces right, -1 left, 0 holds them.
	/// </summary>
	private int direction = 0;

	/// <summary>
	/// Scrolls right, as the board does when the party steps back toward the map start.
	/// </summary>
	public void PlayForward()
	{
		direction = 1;
	}

	/// <summary>
	/// Scrolls left, as the board does when the party steps forward.
	/// </summary>
	public void PlayReverse()
	{
		direction = -1;
	}

	/// <summary>
	/// Holds the pieces where they are; the next Play continues from there.
	/// </summary>
	public void Stop()
	{
		direction = 0;
	}

	void Update()
	{
		if (direction == 0 || scrollObjects.Length == 0)
		{
			return;
		}

		float move = direction * speed * Time.deltaTime;
		float loopWidth = objectWidth * scrollObjects.Length;
		float half = loopWidth * 0.5f;

		for (int i = 0; i < scrollObjects.Length; i++)
		{
			if (scrollObjects[i] == null)
			{
				continue;
			}

			Vector3 pos = scrollObjects[i].localPosition;
			pos.x += move;

			// A piece past either half of the loop wraps by one full loop, e.g. three 720-wide
			// pieces wrap at 1080 and -1080.
			if (pos.x > half)
			{
				pos.x -= loopWidth;
			}
			else if (pos.x < -half)
			{
				pos.x += loopWidth;
			}

			scrollObjects[i].localPosition = pos;
		}
	}
}
