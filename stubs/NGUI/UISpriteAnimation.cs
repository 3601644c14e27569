// Stand-in for NGUI 2's UISpriteAnimation: plays the sprites of its UISprite's atlas whose names start with
// namePrefix (in name order) on that sprite, framesPerSecond of them a second of game time, over and over when
// loop is set; otherwise it stops after the last one and isPlaying turns false. Reset plays it again from the
// first frame. With no matching sprite, one frame's time still passes before a non-looping animation stops.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public bool loop = true;
    [SerializeField] string mPrefix = "";

    List<string> mSpriteNames = new List<string>();
    bool mActive = true;
    int mIndex = 0;
    float mDelta = 0f;

    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }

    public bool isPlaying { get { return mActive; } }

    void Start()
    {
        RebuildSpriteList();
    }

    void Update()
    {
        if (!mActive || framesPerSecond <= 0)
        {
            return;
        }
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (mActive && mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = loop;
            }
            if (mActive)
            {
                ShowFrame();
            }
        }
    }

    public void Reset()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        RebuildSpriteList();
        ShowFrame();
    }

    void RebuildSpriteList()
    {
        mSpriteNames.Clear();
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && sprite.atlas != null)
        {
            foreach (UIAtlas.Sprite s in sprite.atlas.spriteList)
            {
                if (s.name != null && s.name.StartsWith(mPrefix, System.StringComparison.Ordinal))
                {
                    mSpriteNames.Add(s.name);
                }
            }
            mSpriteNames.Sort(System.StringComparer.Ordinal);
        }
    }

    void ShowFrame()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && mIndex < mSpriteNames.Count)
        {
            sprite.spriteName = mSpriteNames[mIndex];
        }
    }
}
