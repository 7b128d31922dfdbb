/*
 * Holds the game's audio clips as public serialized fields and plays them through the one
 * AudioSource looked up on the same GameObject in Awake. Sound effects go through PlayOneShot and
 * background music through the clip slot of that same source, each gated by its own on/off flag.
 * StopBgm fades the shared volume to zero before stopping and clearing the clip, so one-shots
 * played during the fade are quieted too. Awake must run before any play call, since the source is
 * only looked up there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundPool : Singleton<SoundPool>
{
//	System
	public AudioClip snd_bomb;
	public AudioClip snd_cheer;
	public AudioClip snd_gold;
	public AudioClip snd_countdown;
	public AudioClip snd_timeline_yes;
	public AudioClip snd_timeline_no;
	public AudioClip snd_timeline_vote;
	public AudioClip snd_timeline_get;
	public AudioClip snd_timeline_loot;

//	Popup
	public AudioClip snd_popup_open;
	public AudioClip snd_popup_close;
	public AudioClip snd_drag_press;
	public AudioClip snd_drag_up;
	public AudioClip snd_drag_pop;
	
	public AudioClip snd_team_departure;
	public AudioClip snd_team_breakup;
	public AudioClip snd_team_sailback;
	public AudioClip snd_team_container;

	public AudioClip snd_hero_recruit;
	public AudioClip snd_hero_fire;
	public AudioClip snd_hero_select;
	public AudioClip snd_hero_deselect;
	public AudioClip snd_hero_trade;
	public AudioClip snd_hero_trade_on;
	public AudioClip snd_hero_tier_up;
	public AudioClip snd_hero_exp_up;
	public AudioClip snd_hero_skill_up;

	public AudioClip snd_gold_inc;
	public AudioClip snd_gold_dec;
	public AudioClip snd_honor_inc;
	public AudioClip snd_honor_dec;
	public AudioClip snd_evil_inc;
	public AudioClip snd_evil_dec;
	public AudioClip snd_treasurebox_start;
	public AudioClip snd_treasurebox_bang;
	public AudioClip snd_treasurebox_end;
	public AudioClip snd_artifact_break;
	
	public AudioClip snd_ship_build;
	public AudioClip snd_ship_build_result;
	public AudioClip snd_ship_repair;
	public AudioClip snd_ship_select;

//	adventure
	public AudioClip snd_adv_enter;
	public AudioClip snd_adv_exit;
	public AudioClip snd_adv_lose;

	public AudioClip snd_battle_win;
	public AudioClip snd_battle_lose;

	public AudioClip snd_battle_attack;
	public AudioClip snd_battle_attack_critical;
	public AudioClip snd_battle_counteratack;
	public AudioClip snd_battle_die_boss_male;
	public AudioClip snd_battle_die_boss_female;
	public AudioClip snd_battle_die_monster_male;
	public AudioClip snd_battle_die_monster_female;
	public AudioClip snd_battle_dodge;
	public AudioClip snd_battle_miss;
	public AudioClip snd_battle_encounter_monster;
	public AudioClip snd_battle_encounter_boss;
	public AudioClip snd_battle_enter;
    public AudioClip snd_battle_exit;

    public AudioClip snd_roll_ready;

	public AudioClip snd_trade_dealer_enter;
	public AudioClip snd_trade_torch_on;

	public AudioClip snd_explore_critical;
	public AudioClip snd_explore_damage;
	public AudioClip snd_explore_goal;
	public AudioClip snd_explore_heal;
	public AudioClip snd_explore_teleport;
	public AudioClip snd_explore_walk;

	public AudioClip snd_bigwheel_spin;
    public AudioClip snd_typing;

	public AudioClip snd_skill_activate;
	public AudioClip snd_skill_icebreak;
	public AudioClip snd_skill_shield;
	public AudioClip snd_skill_specialTreatment;

	public AudioClip snd_upgrade_spin;
	public AudioClip snd_upgrade_spinstop;
	public AudioClip snd_diamond;

	public AudioClip bgm_adv_battle;
	public AudioClip bgm_adv_trade;
	public AudioClip bgm_adv_explore;

	/// <summary>
	/// Null if the GameObject has no AudioSource, in which case every play or stop call throws.
	/// </summary>
	AudioSource _audioSource;

	public bool SFX_ON = true;
	public bool BGM_ON = true;

	void Awake() {
		_audioSource = gameObject.GetComponent<AudioSource>();
	}

	public void PlayAudio(AudioClip snd) {
		// With effects off the call returns without playing; sounds already playing are not cut.
		if(!SFX_ON) return;

		_audioSource.PlayOneShot(snd);
	}

    public void PlayBgm(AudioClip bgm)
    {
        // With music off, whatever music is already playing keeps playing unchanged.
        if (!BGM_ON) return;

		// Volume is set back to full because StopBgmFade lowers it on this shared source.
		_audioSource.volume = 1;
		_audioSource.clip = bgm;
		_audioSource.Play();
		_audioSource.loop = true;
    }

	public void StopBgm() {
		StartCoroutine(StopBgmFade());
	}

	IEnumerator StopBgmFade() {
		while(_audioSource.volume > 0) {
			// Volume drops by the frame's delta time each frame, so from 1 it reaches 0 in about
			// one second at any frame rate; each extra StopBgm call adds another coroutine that
			// also subtracts, making the fade faster.
			_audioSource.volume -= Time.deltaTime;
			yield return null;
		}

		_audioSource.Stop ();
		_audioSource.clip = null;
		// Volume goes back to 1 so later one-shot effects are not left silent.
		_audioSource.volume = 1;
	}
}
