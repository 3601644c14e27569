using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The project's sprite animation for NGUI (not part of NGUI): plays the sprites of this object's
/// UISprite atlas whose names start with mPrefix, in name order, mRate frames a second. The first
/// frame shows mDelay seconds after start; a looping animation waits mPeriod seconds more on its
/// last frame before it starts again, one that does not loop stays on its last frame. The frames
/// are taken from the atlas when the animation starts.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class UISpriteAnimationPlus : MonoBehaviour
{
    public float mDelay = 0f;
    public int mRate = 30;
    public float mPeriod = 0f;
    public string mPrefix = string.Empty;
    public bool mLoop = true;

    private UISprite mSprite = null;
    private List<string> mSpriteNames = new List<string>();
    private int mIndex = -1;
    private float mWait = 0f;
    private bool mActive = true;

    void Start()
    {
        mSprite = GetComponent<UISprite>();
        foreach (UIAtlas.Sprite oSprite in mSprite.atlas.spriteList)
        {
            if (oSprite.name.StartsWith(mPrefix, System.StringComparison.Ordinal))
            {
                mSpriteNames.Add(oSprite.name);
            }
        }
        mSpriteNames.Sort(string.CompareOrdinal);
        mWait = mDelay;
    }

    void Update()
    {
        if (!mActive || mSpriteNames.Count == 0)
        {
            return;
        }

        mWait -= Time.deltaTime;
        while (mWait <= 0f)
        {
            int iNext = mIndex + 1;
            if (iNext >= mSpriteNames.Count)
            {
                if (!mLoop)
                {
                    mActive = false;
                    return;
                }
                iNext = 0;
            }

            mIndex = iNext;
            mSprite.spriteName = mSpriteNames[mIndex];
            mWait += 1f / mRate;
            if (mLoop && mIndex == mSpriteNames.Count - 1)
            {
                mWait += mPeriod;
            }
        }
    }
}
