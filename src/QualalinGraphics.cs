using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the full-screen effects other screens ask for by name or id. Each effect is a copy of a
/// prefab, placed under this object so it draws above the screens, and removed after
/// effectLifeTime seconds.
/// </summary>
public class QualalinGraphics : MonoBehaviour
{
	private static QualalinGraphics _instance;
	public static QualalinGraphics instance { get { return _instance; } }

	public GameObject fx_jackpot;

	/// <summary>
	/// Indexed by effect id - 1. The ids the timeline sets: 1 chance won, 2 chance lost,
	/// 3 delivery succeeded, 4 delivery failed.
	/// </summary>
	public GameObject[] fx_effects;

	public float effectLifeTime = 2f;

	void Awake()
	{
		// A second copy destroys itself, so the first keeps the static reference.
		if (_instance != this && _instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			_instance = this;
		}
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public void ShowJackpotEffect()
	{
		Spawn(fx_jackpot);
	}

	/// <summary>
	/// An id with no effect behind it (0 or unknown) shows nothing.
	/// </summary>
	public void ShowEffect(int effectId)
	{
		int index = effectId - 1;

		if (index < 0 || index >= fx_effects.Length)
		{
			Debug.Log("QualalinGraphics: no effect for id " + effectId);
			return;
		}

		Spawn(fx_effects[index]);
	}

	private void Spawn(GameObject prefab)
	{
		if (prefab == null)
		{
			return;
		}

		GameObject fx = Instantiate(prefab, transform.position, Quaternion.identity);
		fx.transform.parent = transform;
		fx.transform.localScale = new Vector3(1f, 1f, 1f);
		fx.SetActive(true);

		StartCoroutine(Remove(fx));
	}

	private IEnumerator Remove(GameObject fx)
	{
		yield return new WaitForSeconds(effectLifeTime);

		// An effect prefab may remove itself before its time is up.
		if (fx != null)
		{
			Destroy(fx);
		}
	}
}
