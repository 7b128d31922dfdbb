using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena's own sounds, played by clip name (the battle table names each skill's sound). It
/// follows the player's sound settings in SoundPool.
/// </summary>
public class Arena_Personal_Audio : MonoBehaviour
{
	public AudioClip[] clips;
	public AudioSource audio_fx;
	public AudioSource audio_bgm;

	private Dictionary<string, AudioClip> clipTable;

	/// <summary>
	/// Plays the named effect, after delay seconds when one is given. Names with no clip (the
	/// table leaves a skill's sound empty for the default) play nothing.
	/// </summary>
	public void PlayAudio(string clipName, float delay = 0)
	{
		AudioClip clip = FindClip(clipName);
		if (clip == null)
			return;

		if (delay > 0f)
		{
			StartCoroutine(PlayDelayed(clip, delay));
		}
		else
		{
			PlayFx(clip);
		}
	}

	/// <summary>
	/// Replaces the looping music; the same clip already playing is left running.
	/// </summary>
	public void PlayBGM(string clipName)
	{
		if (!Singleton<SoundPool>.instance.BGM_ON)
			return;

		AudioClip clip = FindClip(clipName);
		if (clip == null)
			return;

		if (audio_bgm.clip == clip && audio_bgm.isPlaying)
			return;

		audio_bgm.volume = 1f;
		audio_bgm.clip = clip;
		audio_bgm.loop = true;
		audio_bgm.Play();
	}

	private IEnumerator PlayDelayed(AudioClip clip, float delay)
	{
		yield return new WaitForSeconds(delay);
		PlayFx(clip);
	}

	/// <summary>
	/// Effects are layered with PlayOneShot, so overlapping hits do not cut each other off.
	/// </summary>
	private void PlayFx(AudioClip clip)
	{
		if (!Singleton<SoundPool>.instance.SFX_ON)
			return;

		audio_fx.PlayOneShot(clip);
	}

	/// <summary>
	/// The name table is built on first use from the clips list.
	/// </summary>
	private AudioClip FindClip(string clipName)
	{
		if (string.IsNullOrEmpty(clipName))
			return null;

		if (clipTable == null)
		{
			clipTable = new Dictionary<string, AudioClip>();
			foreach (AudioClip clip in clips)
			{
				if (clip != null && !clipTable.ContainsKey(clip.name))
				{
					clipTable.Add(clip.name, clip);
				}
			}
		}

		AudioClip found;
		if (!clipTable.TryGetValue(clipName, out found))
		{
			Debug.Log("Arena audio clip not found : " + clipName);
			return null;
		}
		return found;
	}
}
