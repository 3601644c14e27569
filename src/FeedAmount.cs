/*
 * Badge showing a feed count. SetFeedAmount stores the value, hides the badge at zero, and
 * otherwise writes the number and sizes the background; GetFeedAmount returns the stored value.
 */
using UnityEngine;

public class FeedAmount : MonoBehaviour
{
	private GameObject				m_objFeedAmount;
	private Transform				m_tfmFeedAmountBG;
	private UILabel					m_oFeedAmountLabel;
	private uint					m_uiFeedAmount;

	private const float FEED_AMOUNT_BG_SIZE_NORMAL = 40.0f;
	private const float FEED_AMOUNT_BG_SIZE_LARGE = 50.0f;
	
	void Awake()
	{
		m_objFeedAmount = this.gameObject;
		m_tfmFeedAmountBG = transform.FindChild("Sprite_FeedAmountBG");
		m_oFeedAmountLabel = transform.FindChild("Label_FeedAmount").GetComponent<UILabel>();
	}
	
	public void SetFeedAmount( uint uiFeedAmount )
	{
		// Before Awake has cached the object, the call returns without storing the amount.
		if( m_objFeedAmount == null )
		{
			return;
		}

		m_uiFeedAmount = uiFeedAmount;
		// For a uint this is true only at 0.
		if ( 0 >= uiFeedAmount )
		{
			m_objFeedAmount.SetActive( false );
		}
		else
		{
			m_objFeedAmount.SetActive( true );
			m_oFeedAmountLabel.text = uiFeedAmount.ToString();
			// Three or more digits widen the background, e.g. 120 gives 50×40 while 99 gives
			// 40×40.
			if(uiFeedAmount > 99)
			{
				m_tfmFeedAmountBG.localScale = new Vector3(FEED_AMOUNT_BG_SIZE_LARGE,FEED_AMOUNT_BG_SIZE_NORMAL,1.0f);
			}
			else
			{
				m_tfmFeedAmountBG.localScale = new Vector3(FEED_AMOUNT_BG_SIZE_NORMAL,FEED_AMOUNT_BG_SIZE_NORMAL,1.0f);
			}
		}
	}
	
	public uint GetFeedAmount()
	{
		return m_uiFeedAmount;
	}
}
