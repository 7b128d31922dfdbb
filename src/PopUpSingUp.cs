/*
 * A popup that also drives an Animator on the same object. It fires "tOpen" on open and "tClose"
 * on close and plays the matching sounds.
 */
using UnityEngine;

public class PopUpSingUp : PopUpPanel {

	private Animator animator;
	// Use this for initialization
	void Awake () {
		animator = gameObject.GetComponent<Animator>();
	}

	public override void Open_Panel()
	{
		base.Open_Panel();
		animator.SetTrigger("tOpen");
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_popup_open);
	}

	public override void Close_Panel(bool isEffect = true)
	{
		// Passes true whatever value isEffect holds.
		base.Close_Panel(true);
		animator.SetTrigger("tClose");
		SoundPool.instance.PlayAudio(SoundPool.instance.snd_popup_close);
	}

}
