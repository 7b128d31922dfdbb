using System.Collections;
using UnityEngine;

/// <summary>
/// The slide-in side menu of the main scene. btn_menu opens it (and closes it again), btn_close
/// and the back key close it. isOpen turns false as soon as the menu starts closing, while the
/// panel stays enabled until it has slid out, so sideMenu.enabled means "on screen".
/// </summary>
public class SideMenuManager : MonoBehaviour
{
	public UIPanel sideMenu;
	public UIButton btn_menu;
	public UIButton btn_close;

	[HideInInspector]
	public bool isOpen = false;

	readonly Vector3 vOpened = new Vector3(0f, 0f, 0f);
	readonly Vector3 vClosed = new Vector3(-720f, 0f, 0f);
	private const float SLIDE_DURATION = 0.25f;

	private Coroutine slide = null;

	void Awake()
	{
		QualalinLibrary.AddOnClickEvent(this, btn_menu, "OnClickMenu");
		QualalinLibrary.AddOnClickEvent(this, btn_close, "HideMenu");

		// Starts closed: off screen, faded out and disabled.
		isOpen = false;
		sideMenu.transform.localPosition = vClosed;
		sideMenu.alpha = 0f;
		sideMenu.enabled = false;
	}

	private void OnClickMenu()
	{
		if (isOpen)
		{
			HideMenu();
		}
		else
		{
			ShowMenu();
		}
	}

	private void ShowMenu()
	{
		if (isOpen)
		{
			return;
		}

		isOpen = true;
		sideMenu.enabled = true;
		sideMenu.alpha = 1f;

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_popup_open);
		StartSlide(vOpened, false);
	}

	/// <summary>
	/// Closing a menu that is already closed (or closing) does nothing.
	/// </summary>
	public void HideMenu()
	{
		if (!isOpen)
		{
			return;
		}

		isOpen = false;

		SoundPool.instance.PlayAudio(SoundPool.instance.snd_popup_close);
		StartSlide(vClosed, true);
	}

	/// <summary>
	/// A new slide replaces a running one and starts from where the menu is now, so reopening
	/// during the close turns it around without a jump.
	/// </summary>
	private void StartSlide(Vector3 to, bool hideAtEnd)
	{
		if (slide != null)
		{
			StopCoroutine(slide);
		}

		slide = StartCoroutine(Slide(sideMenu.transform.localPosition, to, hideAtEnd));
	}

	private IEnumerator Slide(Vector3 from, Vector3 to, bool hideAtEnd)
	{
		float time = 0f;

		while (time < SLIDE_DURATION)
		{
			time += Time.deltaTime;
			sideMenu.transform.localPosition = Vector3.Lerp(from, to, Mathf.Clamp(time / SLIDE_DURATION, 0f, 1f));

			yield return null;
		}

		sideMenu.transform.localPosition = to;

		if (hideAtEnd)
		{
			sideMenu.alpha = 0f;
			sideMenu.enabled = false;
		}

		slide = null;
	}
}
