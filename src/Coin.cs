/*
 * Shows a pooled popup for a change in gold. ShowEffect resets the transform and the two tweens,
 * writes the signed amount in a sign-dependent color and plays a rising or falling sound.
 * OnFinished hands the object back to its pool through Dispose. Awake precomputes the frame count,
 * the per-frame delay and both label colors, and Update steps the coin texture through
 * textureArray at framePerSecond.
 */
using UnityEngine;

public class Coin : PoolableObject
{
	public UITexture tex_coin;
	public TweenPosition tp;
	public TweenAlpha ta;
	public UILabel lbl_gold;
	public Texture[] textureArray;
	public float framePerSecond;

	int frameCount;
	int currentFrame;
	float timer;
	float delay;

	Color plus_color;
	Color minus_color;

	public void ShowEffect(long gold)
	{
		// Scale and position are reset on every call because a pooled instance keeps the transform
		// from its previous use.
		transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		transform.localPosition = new Vector3( 212.0f, 0.0f, 0.0f );

		ta.value = 0.0f;

		tp.from = new Vector3( 212.0f, 0.0f, 0.0f );
		tp.to = new Vector3( 212.0f, 85.0f, 0.0f );
		tp.ResetToBeginning();
		tp.PlayForward();

		ta.from = 1.0f;
		ta.to = 0.0f;
		ta.ResetToBeginning();
		ta.PlayForward();

		// Only amounts above zero get a plus sign. Zero gets no sign, the minus color and the
		// decrease sound, and negative amounts carry their own minus from ToString. For example,
		// 1500 becomes "+1,500", with the separator taken from the current culture.
		string v = (gold > 0) ? "+" : string.Empty;
		lbl_gold.color = (gold > 0) ? plus_color : minus_color;
		lbl_gold.text = v + gold.ToString("n0");

		if(gold > 0)		Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_inc);
		else				Singleton<SoundPool>.instance.PlayAudio(Singleton<SoundPool>.instance.snd_gold_dec);
	}

	public void OnFinished()
	{
		Dispose ();
	}

	void Awake()
	{
		frameCount = textureArray.Length;
		currentFrame = 0;
		// This is seconds per frame, so a framePerSecond of 10 gives 0.1. A framePerSecond of zero
		// gives infinity, and then the texture never advances.
		delay = 1.0f / framePerSecond;
		byte[] btColor = ConvertHex.ToHexBytes ("FFB42BFF");
		plus_color = new Color32 (btColor [0], btColor [1], btColor [2], btColor [3]);
		btColor = ConvertHex.ToHexBytes ("FF6124FF");
		minus_color = new Color32 (btColor [0], btColor [1], btColor [2], btColor [3]);
	}

	void Start()
	{
		timer = Time.time;
	}

	void OnEnable()
	{
		_OnEnableContents ();
	}

	void OnDisable()
	{
		_OnDisableContents ();
	}

	void Update()
	{
		AnimateTexture ();
	}

	public override void Create(ObjectPool<PoolableObject> pool)
	{
		base.Create (pool);
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}

	public override void _OnEnableContents()
	{
		base._OnEnableContents ();
	}
	public override void _OnDisableContents()
	{
		base._OnDisableContents ();
	}

	void AnimateTexture()
	{
		// At most one frame advances per Update, so a frame rate below framePerSecond slows the
		// animation rather than skipping frames. The index wraps to 0 after the last texture.
		if (Time.time - timer > delay)
		{
			timer = Time.time;

			currentFrame++;
			if (currentFrame >= frameCount)
				currentFrame = 0;

			tex_coin.mainTexture = textureArray [currentFrame];
		}
	}
}
