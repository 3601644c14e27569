/*
 * Drives one slot of an album carousel. When played, the slot tweens its own transform and album
 * sprite from its base pose toward the pose of its Right or Left neighbour. It then snaps back to
 * base and reloads the cover for its new offset from the selected song. Awake records the base
 * pose and the neighbour poses; Play sets the direction and enables the component, so Update
 * advances a factor that Update_Step2 eases and Update_Step3 applies. SetAlbumIndex loads a
 * "Preview_<id>" bundle, and the callbacks swap in its "Album" atlas. The static IsWorking flag,
 * shared by every node, blocks input until five finish reports arrive.
 */
using System;
using UnityEngine;
using static MD;

[RequireComponent(typeof(BoxCollider))]
public class CAlbumNodeUI : IgnoreTimeScale
{
    /// <summary>
    /// Click cooldown shared by all nodes; CMainAlbumNodeUI reads it and pushes it forward.
    /// </summary>
    protected static float m_fNextWorkTime = 0.0f;
    /// <summary>
    /// Holds one bundle name waiting to be unloaded. SetAlbumIndex(true) sets it and the fifth
    /// finish report unloads it. A second release request before then replaces the first name.
    /// </summary>
    private static string rReleasingImageName = null;
    public static string ALBUM = "Album";

    private static bool bIsWorking = false;
    private static short sFinishCount = 0;
    /// <summary>
    /// Assigning true marks a move as running and resets the count. Each false assignment counts
    /// one finish report, and the flag reads true until the fifth, which unloads the queued bundle
    /// and resets. A sixth false starts a new count at 1.
    /// </summary>
    public static bool IsWorking 
    {
        get { return bIsWorking; }
        set 
        {
            if (value == true)
            {
                bIsWorking = true;
                sFinishCount = 0;
            }
            else
            {
                ++sFinishCount;
                if (sFinishCount == 5)
                {
                    if (rReleasingImageName != null && rReleasingImageName.Length > 0)
                    {
                        Libs.ResourceMgr.UnloadAsset(rReleasingImageName, true);
                        rReleasingImageName = null;
                    }
                    bIsWorking = false;
                    sFinishCount = 0;
                }
            }
        }
    }

    /// <summary>
    /// The atlas of the first node to wake becomes the fallback for bundles without an "Album"
    /// atlas. Any node's OnDestroy clears it for all nodes.
    /// </summary>
    protected static UIAtlas m_DefaultAtlas = null;
    public static int DataNumber = 0;

    /// <summary>
    /// Selects the easing branch in Update_Step2; Linear leaves the clamped factor unchanged.
    /// </summary>
    public Method method = Method.Linear;
    public bool steeperCurves = false;
    public AnimationCurve animationCurve = new AnimationCurve(
        new Keyframe(0f, 0f, 0f, 1f),
        new Keyframe(1f, 1f, 1f, 0f));

    /// <summary>
    /// Neighbour slots whose captured pose is the tween target. A null neighbour makes Play skip
    /// the tween in that direction and reload the cover at once.
    /// </summary>
    public Transform Right;
    public Transform Left;
    public bool ignoreTimeScale = true;
    public float duration = 1f;
    /// <summary>
    /// Added to SelectMusicMgr.Index to pick which song this slot shows, so each slot shows a
    /// different song relative to the selection.
    /// </summary>
    public int m_AlbumItemShift = 0;

    /// <summary>
    /// Progress gained per second of delta. For example, duration 0.25 gives 4, and a duration of 0
    /// or less gives 1000, so the tween ends within a frame.
    /// </summary>
    protected float mAmountPerDelta = 1f;
    protected UISprite m_AlbumImg = null;
	protected GameObject m_LoadingObj;

	protected Vector3 m_BasePosition;
	protected Vector3 m_BaselocalScale;
	protected Quaternion m_BaseRotation;
	protected int m_BaseDepth;
    protected Color m_BaseColor;

	protected Vector3 m_RightPosition;
	protected Vector3 m_RightlocalScale;
	protected Quaternion m_RightRotation;
	protected int m_RightDepth;
	protected Color m_RightColor;

	protected Vector3 m_LeftPosition;
	protected Vector3 m_LeftlocalScale;
	protected Quaternion m_LeftRotation;
	protected int m_LeftDepth;
	protected Color m_LeftColor;

	/// <summary>
	/// Tween progress, reset to 0 by Play and finished once it reaches 1.
	/// </summary>
	protected float mFactor;
	/// <summary>
	/// True tweens toward Right, false toward Left.
	/// </summary>
	protected bool m_forward;
	/// <summary>
	/// Name of the bundle this slot currently wants; load callbacks for any other name are ignored
	/// as stale.
	/// </summary>
	protected string m_rBoundleName;

    /// <summary>
    /// Poses are captured once here, so moving a neighbour later does not change the target.
    /// Position and scale are local while rotation is world. The node needs children named "Album"
    /// and "Loading".
    /// </summary>
    protected virtual void Awake()
    {
        if (Right != null || Left != null)
        {
            UISprite sprite = null;
            // Converts duration into progress per second, e.g. duration 2 gives 0.5, so the tween
            // takes two seconds.
            mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f);
            m_BasePosition = transform.localPosition;
            m_BaselocalScale = transform.localScale;
            m_BaseRotation = transform.rotation;
            m_AlbumImg = transform.FindChild(ALBUM).GetComponent<UISprite>();
            m_BaseDepth = m_AlbumImg.depth;
            m_BaseColor = m_AlbumImg.color;
            if (m_DefaultAtlas == null)
            { m_DefaultAtlas = m_AlbumImg.atlas; }
            m_LoadingObj = transform.FindChild("Loading").gameObject;

            if (Right != null)
            {
                m_RightPosition = Right.localPosition;
                m_RightlocalScale = Right.localScale;
                m_RightRotation = Right.rotation;
                sprite = Right.Find(ALBUM).GetComponent<UISprite>();
                m_RightDepth = sprite.depth;
                m_RightColor = sprite.color;
            }

            if (Left != null)
            {
                m_LeftPosition = Left.localPosition;
                m_LeftlocalScale = Left.localScale;
                m_LeftRotation = Left.rotation;
                sprite = Left.Find(ALBUM).GetComponent<UISprite>();
                m_LeftDepth = sprite.depth;
                m_LeftColor = sprite.color;
            }
        }

        // Starts hidden and idle; Update does not run until Play enables the component.
        m_AlbumImg.enabled = false;
        enabled = false;
        bIsWorking = false;
    }

    public void OnDestroy()
    {
        m_DefaultAtlas = null;
        Right = null;
        Left = null;
        m_AlbumImg = null;
        m_LoadingObj = null;
    }

    protected void Update()
    {
        // With ignoreTimeScale the base class's UpdateRealTimeDelta is used instead of
        // Time.deltaTime.
        float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
        mFactor += mAmountPerDelta * delta;
        // The frame that crosses 1 never draws the full target pose; Finish snaps straight back to
        // base.
        if (mFactor >= 1f)
        {
            Finish();
        }
        else
        {
            Update_Step2(mFactor);
        }
    }

    protected void Update_Step2(float factor)
    {
        // Clamping keeps the easing formulas inside the range they are built for.
        float val = Mathf.Clamp01(factor);

        #region DEFAULT TWEEN FROM CODE ANALOG
        if (method == CAlbumNodeUI.Method.EaseIn)
        {
            // Sine ease-in. For example, 0.5 becomes 1 - sin(π/4) ≈ 0.293, and steeperCurves
            // squares that to about 0.086.
            val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));

            if (steeperCurves) val *= val;
        }
        else if (method == CAlbumNodeUI.Method.EaseOut)
        {
            // Sine ease-out, so 0.5 becomes about 0.707. With steeperCurves it becomes 1 - 0.293²
            // ≈ 0.914.
            val = Mathf.Sin(0.5f * Mathf.PI * val);

            if (steeperCurves)
            {
                val = 1f - val;
                val = 1f - val * val;
            }
        }
        else if (method == CAlbumNodeUI.Method.EaseInOut)
        {
            const float pi2 = Mathf.PI * 2f;
            // Smooth in-out: 0.25 becomes 0.25 - 1/(2π) ≈ 0.091, while 0.5 stays at 0.5.
            val -= Mathf.Sin((val * pi2)) / pi2;

            if (steeperCurves)
            {
                // Maps to [-1,1], applies an ease-out to the magnitude, and maps back. For
                // example, 0.091 becomes -0.818, then magnitude 0.967, then about 0.017.
                val = val * 2f - 1f;
                float f1, sign = Mathf.Sign(val);
                f1 = Mathf.Abs(val);
                f1 = 1f - f1;
                f1 = 1f - f1 * f1;
                val = sign * f1 * 0.5f + 0.5f;
            }
        }
        else if (method == CAlbumNodeUI.Method.BounceIn)
        {
            val = BounceLogic(val);
        }
        else if (method == CAlbumNodeUI.Method.BounceOut)
        {
            // Mirrors BounceLogic so the bounces happen at the end instead of the start.
            val = 1f - BounceLogic(1f - val);
        }
        #endregion !DEFAULT TWEEN FROM CODE ANALOG

        // The inspector curve is applied on top of the eased value, so a non-linear curve stacks
        // with method; a null curve passes the value through.
        Update_Step3((animationCurve != null) ? animationCurve.Evaluate(val) : val);
    }

    /// <summary>
    /// Four parabolas with the same 7.5625 coefficient, each touching 1 at its upper end. Each dip
    /// bottoms at 0.75, 0.9375 and 0.984375; for example, 0.545454 gives 0.75, and an input of 1
    /// gives 0.015625 + 0.984375 = 1.
    /// </summary>
    protected float BounceLogic(float val)
    {
        float f1 = 7.5625f;

        if (val < 0.363636f)
        {
            val = f1 * val * val;
        }
        else if (val < 0.727272f)
        {
            val -= 0.545454f;
            f1 = f1 * val * val + 0.75f;
            val = f1;
        }
        else if (val < 0.90909f)
        {
            val -= 0.818181f;
            f1 = f1 * val * val + 0.9375f;
            val = f1;
        }
        else
        {
            val -= 0.9545454f;
            f1 = f1 * val * val + 0.984375f;
            val = f1;
        }

        return val;
    }

    /// <summary>
    /// Position and scale are blended linearly, rotation with Slerp and colour with Lerp. Depth
    /// switches to the target's at the halfway point so the sprite draws in the neighbour's layer
    /// for the second half.
    /// </summary>
    protected void Update_Step3(float factor)
    {
        if (m_forward == true)
        {
            transform.localPosition = m_BasePosition * (1 - factor) + m_RightPosition * factor;
            transform.localScale = m_BaselocalScale * (1 - factor) + m_RightlocalScale * factor;
            transform.rotation = Quaternion.Slerp(m_BaseRotation, m_RightRotation, factor);
            m_AlbumImg.color = Color.Lerp(m_BaseColor, m_RightColor, factor);

            if (factor >= 0.5f)
            { m_AlbumImg.depth = m_RightDepth; }
        }
        else
        {
            transform.localPosition = m_BasePosition * (1 - factor) + m_LeftPosition * factor;
            transform.localScale = m_BaselocalScale * (1 - factor) + m_LeftlocalScale * factor;
            transform.rotation = Quaternion.Slerp(m_BaseRotation, m_LeftRotation, factor);
            m_AlbumImg.color = Color.Lerp(m_BaseColor, m_LeftColor, factor);

            if (factor >= 0.5f)
            { m_AlbumImg.depth = m_LeftDepth; }
        }
    }

    /// <summary>
    /// The node always ends where it started. The apparent shift comes from SetAlbumIndex loading
    /// the cover for the already-changed selected index.
    /// </summary>
    protected void Finish()
    {
        enabled = false;
        transform.localPosition = m_BasePosition;
        transform.localScale = m_BaselocalScale;
        transform.rotation = m_BaseRotation;
        m_AlbumImg.depth = m_BaseDepth;
        m_AlbumImg.color = m_BaseColor;

        SetAlbumIndex();
    }

    /// <summary>
    /// A node with no neighbour in the requested direction skips the tween. It reloads straight
    /// away and queues its old bundle for unloading.
    /// </summary>
    public virtual void Play(bool forward)
    {
        if (forward == true && Right == null)
        {
            SetAlbumIndex(true);
            return;
        }

        if (forward == false && Left == null)
        {
            SetAlbumIndex(true);
            return;
        }

        m_forward = forward;
        mFactor = 0f;
        enabled = true;
    }

    /// <summary>
    /// Reading the ID relies on SelectMusicMgr.Index being updated before this call. When the
    /// bundle is loaded, the finish report waits for OnDownloadFinish2. Otherwise the loading
    /// indicator shows and the report is sent at once, so a download does not hold up the move.
    /// </summary>
    public virtual void SetAlbumIndex(bool bReleaseOldImage = false)
    {
        if (bReleaseOldImage)
        {
            rReleasingImageName = m_rBoundleName;
        }
        
        uint id = MusicDataMgr.GetMusicData(SelectMusicMgr.Index + m_AlbumItemShift).ID;
        m_rBoundleName = string.Format("Preview_{0}", id);

        if (Libs.ResourceMgr.IsResourceLoaded(m_rBoundleName))
        {
            Libs.ResourceMgr.LoadAsset(m_rBoundleName, OnDownloadFinish2);
        }
        else
        {
            m_LoadingObj.SetActive(true);
            m_AlbumImg.enabled = false;

            IsWorking = false;

            Libs.ResourceMgr.LoadAsset(m_rBoundleName, OnDownloadFinish);
        }
    }

    protected void OnDownloadFinish(ResourcePack res)
    {
        // Drops results for a bundle this slot no longer wants, for example after a quick second
        // move.
        if (string.Compare(res.BundleName, m_rBoundleName) != 0) { return; }

        UIAtlas atlas = res.GetAtlas(ALBUM);
        if (atlas != null)
        {
            m_AlbumImg.atlas = atlas;
        }
        else
        {
            m_AlbumImg.atlas = m_DefaultAtlas;
        }

        m_LoadingObj.SetActive(false);
        m_AlbumImg.enabled = true;
    }

    protected void OnDownloadFinish2(ResourcePack res)
    {
        if (string.Compare(res.BundleName, m_rBoundleName) != 0) { return; }

        UIAtlas atlas = res.GetAtlas(ALBUM);
        if (atlas != null)
        {
            m_AlbumImg.atlas = atlas;
        }
        else
        {
            m_AlbumImg.atlas = m_DefaultAtlas;
        }

        m_LoadingObj.SetActive(false);
        m_AlbumImg.enabled = true;

        // Only this callback reports a finish; OnDownloadFinish does not, because that path
        // already reported in SetAlbumIndex.
        IsWorking = false;
    }

    #region Input

    /// <summary>
    /// Ignored while a move is running. A positive horizontal drag asks for a move with true, a
    /// negative one with false, and zero does nothing.
    /// </summary>
    protected void OnDrag(Vector2 vShift)
    {
        if (IsWorking == true) { return; }

        if (vShift.x > 0f)
        {
            UIMgr.Refresh(ENUM_UI.Album, ENUM_UI_UPDATE.Album_Move, true);
        }
        else if (vShift.x < 0f)
        {
            UIMgr.Refresh(ENUM_UI.Album, ENUM_UI_UPDATE.Album_Move, false);
        }
    }

    #endregion

    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }
}
