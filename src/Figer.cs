/*
 * Animates a pointer sprite either by cycling sprite names on a timer in Update or by looping a
 * TweenPosition along a line; Init must set the sprite before either StartAnim is called.
 */
using UnityEngine;

public class Figer : MonoBehaviour
{
	public enum FigerAnimType
	{
		None,
		MoveLine,
	}

	private UISprite mSprite;
	private float mTime;
	private int mIndex;
	private float mMaxTime;

	private string[] mAnimFrame;
	private TweenPosition mTweenPosition;
	private FigerAnimType mType = FigerAnimType.None;


	public void Init(UISprite figer)
	{
		mSprite = figer;
	}

	public void StartAnim(string[] arr, float changetime) 
	{
		mTime = 0f;
		mAnimFrame = arr;
		mSprite.spriteName = mAnimFrame[0];
		mIndex = 0;
		mMaxTime = changetime;
		mType = FigerAnimType.None;
		// Stops a tween left by line mode so that only Update changes the frames.
		if (mTweenPosition != null)
			mTweenPosition.enabled = false;
	}

	public void StartAnim(string[] arr, Vector3 dir, float dis)
	{
		mTime = 0f;
		mAnimFrame = arr;
		// Shows the second name, so arr needs at least two entries.
		mSprite.spriteName = mAnimFrame[1];
		mIndex = 0;
		mMaxTime = 0f;
		mType = FigerAnimType.MoveLine;
		mTweenPosition = mSprite.gameObject.AddComponent<TweenPosition>();
		mTweenPosition.from = mSprite.transform.localPosition;
		mTweenPosition.to = mTweenPosition.from + dis * dir;
		mTweenPosition.duration = 1f;
		mTweenPosition.style = UITweener.Style.Loop;
		mTweenPosition.ResetToBeginning();
	}

	void Update()
	{
		if (mType == FigerAnimType.None)
		{
			mTime += Time.deltaTime;
			// Example: a changetime of 0.5 with three frames shows frames 0, 1, 2, then 0 again,
			// each after half a second.
			if (mMaxTime <= mTime)
			{
				++mIndex;
				mIndex %= mAnimFrame.Length;
				mSprite.spriteName = mAnimFrame[mIndex];
				mTime = 0;
			}
		}
	}
}
