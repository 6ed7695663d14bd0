// Stand-in for NGUI's UISpriteAnimation: cycles the sprite of its UISprite through the atlas sprites whose names
// start with namePrefix, framesPerSecond times a second.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;
	[SerializeField] protected bool mSnap = true;

	[System.NonSerialized] protected UISprite mSprite;
	[System.NonSerialized] protected float mDelta;
	[System.NonSerialized] protected int mIndex;
	[System.NonSerialized] protected bool mActive = true;
	[System.NonSerialized] protected List<string> mSpriteNames = new List<string>();

	public int frames { get { return mSpriteNames.Count; } }

	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			if (mPrefix == value) return;
			mPrefix = value;
			RebuildSpriteList();
		}
	}

	public bool loop
	{
		get { return mLoop; }
		set { mLoop = value; }
	}

	public bool isPlaying { get { return mActive; } }

	protected virtual void Start() { RebuildSpriteList(); }

	protected virtual void Update()
	{
		if (!mActive || mSpriteNames.Count <= 1 || mFPS <= 0) return;
		mDelta += Time.unscaledDeltaTime;
		float rate = 1f / mFPS;
		while (rate < mDelta)
		{
			mDelta = rate > 0f ? mDelta - rate : 0f;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = mLoop;
			}
			// mSnap is not applied here, so the sprite is not made pixel-perfect after each frame
			// change as in NGUI.
			if (mActive && mSprite != null) mSprite.spriteName = mSpriteNames[mIndex];
		}
	}

	public void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite == null || mSprite.atlas == null) return;
		foreach (UISpriteData s in mSprite.atlas.spriteList)
			if (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix)) mSpriteNames.Add(s.name);
		mSpriteNames.Sort();
	}

	public void Play() { mActive = true; }
	public void Pause() { mActive = false; }

	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[mIndex];
	}
}
