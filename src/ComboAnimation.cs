/*
 * Shows a combo counter popup: SetCombo writes the number to a shared label and restarts the scale
 * and alpha tweens, and Update hides the object once its lifetime runs out. PlayCombo steps the
 * scale tween through four from/to phases tracked by a counter.
 */
using UnityEngine;

public class ComboAnimation : MonoBehaviour {
	// Use this for initialization
	private int iComboAniNum;
	/// <summary>
	/// Seconds left before deactivation; SetCombo shortens this to 0.4.
	/// </summary>
	private float lifetime = 0.9f;
	void Start () {
		iComboAniNum = 0;
		}
	
	// Update is called once per frame
	void Update () {
		lifetime -= Time.deltaTime;
		if (lifetime < 0)
		{
			DestroySelf();
		}
	
	}
	public void DestroySelf()
	{
		this.gameObject.SetActive(false);
	}
	void PlayCombo(UITweener tween)
	{
		// After phase 3 the counter wraps to 0 and this call plays nothing, so the next call
		// starts again at phase 0.
		if(iComboAniNum > 3){
			iComboAniNum = 0;
			return;
		}
		switch(iComboAniNum)
		{
			case 0:
				this.gameObject.GetComponent<TweenScale>().from = new Vector3(150 ,150 ,1);
				this.gameObject.GetComponent<TweenScale>().to = new Vector3(104 ,104 ,1);
				break;
			case 1:
				this.gameObject.GetComponent<TweenScale>().from = new Vector3(150 , 150 , 1);
				this.gameObject.GetComponent<TweenScale>().to = new Vector3(104, 104 , 1);
				break;
			case 2:
				this.gameObject.GetComponent<TweenScale>().from = new Vector3(104 , 104 , 1);
				this.gameObject.GetComponent<TweenScale>().to = new Vector3(180 , 180 , 1);
				break;
			case 3:

				this.gameObject.GetComponent<TweenScale>().from = new Vector3(180, 180, 1);
				this.gameObject.GetComponent<TweenScale>().to = new Vector3(150, 150, 1);
				break;
			default:

				break;
		}
		iComboAniNum ++;
		this.gameObject.GetComponent<TweenScale>().Reset();
		this.gameObject.GetComponent<TweenScale>().Play(true);

	}
	public void SetCombo(int Combo_Num)
	{
		// This leaves the phase counter at 1, so a following PlayCombo call starts at phase 1, not
		// 0.
		iComboAniNum = 0;
		DianDianMgr.Instance.ComboObj.SetActive(true);
			iComboAniNum ++;
		this.gameObject.GetComponent<TweenScale>().Reset();
		this.gameObject.GetComponent<TweenScale>().Play(true);

		this.gameObject.GetComponent<TweenAlpha>().Reset();
		this.gameObject.GetComponent<TweenAlpha>().Play(true);
		lifetime = 0.4f;
		DianDianMgr.Instance.Combo.text = Combo_Num.ToString();
		DianDianMgr.Instance.PlayPass();
	}

}
