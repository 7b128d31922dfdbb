using System.Collections;
using UnityEngine;

/// <summary>
/// One hit of the multi-attack skill. AdventureBattle instantiates a copy per hit and hands it the
/// skill's total damage and hit count; the copy shows the per-hit damage on the target, floats it
/// up while it fades, then removes itself.
/// </summary>
public class AdventureBattle_MultiAttack : MonoBehaviour
{
	public UILabel lab_damage;
	public ParticleSystem fx_hit;

	/// <summary>
	/// Seconds the damage text floats before the copy is destroyed.
	/// </summary>
	public float duration = 0.6f;

	/// <summary>
	/// How far the damage text rises over the duration.
	/// </summary>
	private readonly float RISE = 40f;

	/// <summary>
	/// Hits land at random points within this distance of the target's centre, so numbers spawned
	/// 0.1 s apart do not cover each other.
	/// </summary>
	private readonly float SPREAD = 50f;

	/// <summary>
	/// value is the skill's total damage and skillValue its hit count. The shown damage uses the
	/// same integer division as the battle log, e.g. 1000 over 3 hits shows 333.
	/// </summary>
	public void Play(Transform target, int value, int skillValue)
	{
		// Parented to the target so the hit is drawn with the monster and follows it.
		transform.parent = target;
		transform.localScale = new Vector3(1f, 1f, 1f);
		transform.localPosition = new Vector3(Random.Range(-SPREAD, SPREAD), Random.Range(-SPREAD, SPREAD), 0f);

		// A hit count of 0 would divide by zero, so the whole value is shown as a single hit.
		int damage = (skillValue > 0) ? value / skillValue : value;
		lab_damage.text = $"-{damage:n0}";
		lab_damage.alpha = 1f;

		fx_hit.Play();
		Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_battle_attack);

		StartCoroutine(FloatAndRemove());
	}

	private IEnumerator FloatAndRemove()
	{
		Vector3 start = lab_damage.transform.localPosition;
		Vector3 end = new Vector3(start.x, start.y + RISE, start.z);
		float time = 0f;

		while (time < duration)
		{
			time += Time.deltaTime;
			float factor = Mathf.Clamp(time / duration, 0f, 1f);

			lab_damage.transform.localPosition = Vector3.Lerp(start, end, factor);
			lab_damage.alpha = 1f - factor;

			yield return null;
		}

		Destroy(gameObject);
	}
}
