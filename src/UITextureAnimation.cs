/*
 * Flipbook animation that switches a UITexture through textureArray at framePerSecond, either
 * looping or destroying its object after the last frame when playOnce is set.
 */
using UnityEngine;

public class UITextureAnimation : MonoBehaviour
{
	public UITexture tex;
	public Texture [] textureArray;
	public bool playOnce;

	public float framePerSecond;

	int frameCount;
	int currentFrame;
	float timer;
	float delay;

	void Awake()
	{
		frameCount = textureArray.Length;
		currentFrame = 0;
		// A framePerSecond of 0 gives an infinite delay, so the frames never change. Each Update
		// advances at most one frame.
		delay = 1.0f / framePerSecond;
	}

	void Start()
	{
		timer = Time.time;
	}

	void Update()
	{
		AnimateTexture();
	}

	void AnimateTexture()
	{
		if(Time.time - timer > delay)
		{
			timer = Time.time;

			currentFrame++;
			if(currentFrame >= frameCount)
			{
				currentFrame = 0;

				if(playOnce == true)
					Destroy(this.gameObject);
			}

			tex.mainTexture = textureArray [currentFrame];
		}
	}
}
