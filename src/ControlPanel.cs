/*
 * Turns horizontal swipes into page changes on a paging panel of up to five pages. Start registers
 * a touch-start and a swipe-finish callback with DeviceInputMgr, and OnDestroy removes the same
 * two. GetTouchStart records where and when the touch began. GetTouchEnd measures horizontal speed
 * against that record and either steps one page or, for a slow swipe, snaps to the page under the
 * panel's current offset. Every path ends in JumpToPage, which sets ChangePage.CurrentPage,
 * highlights one page circle and springs the panel to that page.
 */
using UnityEngine;



public class ControlPanel : MonoBehaviour {
	bool StartDrag = false;
	/// <summary>
	/// Set by GetTouchStart and cleared by GetTouchEnd, so a swipe-finish with no recorded start is
	/// ignored rather than measured against an old StartPos.
	/// </summary>
	public static bool flag = false;
	bool IsPressed_ = false;
	Vector3 newPos;
	/// <summary>
	/// Highest page a swipe may reach: 5 from Start, then lowered in GetTouchEnd from the page
	/// circles' active states.
	/// </summary>
	int TotalPage;

	Vector2 FingerPos ;
	Vector2 StartPos ;
	Vector2 EndPos ;
	float StartTime ;
	float EndTime ;
	void Start(){
		Debug.Log("Enter ControlPanel");
		DeviceInputMgr.SetTouchCallback (GetTouchStart);
		DeviceInputMgr.SetSwipeTrackFinishCallback (GetTouchEnd);
		newPos = new Vector3 (0, 0, 0);

		FingerPos = new Vector2 (0.0f, 0.0f);
		StartPos = new Vector2 (0.0f, 0.0f);
		EndPos = new Vector2 (0.0f, 0.0f);

		// Each time this component starts, the shared page counter goes back to the first page.
		ChangePage.CurrentPage = 1;
		TotalPage = 5;
	}
	// Update is called once per frame
	void Update () {

	}

	void OnDestroy(){
		DeviceInputMgr.RemoveTouchCallback (GetTouchStart);
		DeviceInputMgr.RemoveSwipeTrackFinishCallback (GetTouchEnd);
	}

	/// <summary>
	/// Horizontal speed in input units per second, not an acceleration: start x 500 and end x 300
	/// over 0.5 s gives -400. A zero PassTime gives an infinite result, or NaN when both x values
	/// match; NaN fails both thresholds in GetTouchEnd and falls through to the position snap.
	/// </summary>
	float XdirectionCaculateAcceleration(Vector3 _StartPos,Vector3 _EndPos,float PassTime){
		return (_EndPos.x - _StartPos.x)/PassTime;
	}

	void GetTouchStart(Vector2 tmp){
		flag = true;
		StartPos = tmp;
		StartTime = Time.time;
		Debug.Log ("StartPos : (" + StartPos.x + " , " + StartPos.y + " )");
		Debug.Log ("StartTime : " + StartTime);
	}

	void GetTouchEnd(Vector2 tmp){
		// Later checks overwrite earlier ones, so the lowest-numbered inactive circle decides:
		// with circles 3 and 5 inactive, TotalPage ends at 2. These checks only lower the value,
		// and nothing here raises it back to 5.
		if (NewsUIMgr.Instance.goSprite_PageCircle5.activeSelf == false){
			TotalPage = 4;
		}

		if (NewsUIMgr.Instance.goSprite_PageCircle4.activeSelf == false){
			TotalPage = 3;
		}

		if (NewsUIMgr.Instance.goSprite_PageCircle3.activeSelf == false){
			TotalPage = 2;
		}

		if (NewsUIMgr.Instance.goSprite_PageCircle2.activeSelf == false){
			TotalPage = 1;
		}

		// Runs after the TotalPage update, so an unmatched end still refreshes the page count
		// before returning.
		if (flag == false)
			return;
		flag = false;
		EndPos = tmp;
		EndTime = Time.time;
		Debug.Log ("EndPos : (" + EndPos.x + " , " + EndPos.y + " )");
		Debug.Log ("EndTime : " + EndTime);

		Debug.Log ("XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)) : " + XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)));
		// Faster than 200 units per second leftward (negative) moves forward one page, and
		// rightward moves back one; at the last or first page the panel is sprung back to the
		// current page instead.
		if (XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)) < -200){

			if(ChangePage.CurrentPage == TotalPage){
				JumpToPage (ChangePage.CurrentPage) ;
				return;
			}else{
				ChangePage.CurrentPage += 1;
				JumpToPage (ChangePage.CurrentPage) ;
			}
		}else if(XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)) > 200){
			if (ChangePage.CurrentPage == 1){
				JumpToPage (ChangePage.CurrentPage) ;
				return ;
			}else{
				ChangePage.CurrentPage -= 1;
				JumpToPage (ChangePage.CurrentPage);
			}
		}else{
			// Slow swipe: snap by the panel's local x, with each page after the first spanning 768
			// units. Above -384 is page 1, -384 to -1152 page 2, -1152 to -1920 page 3, -1920 to
			// -2688 page 4, and below -2688 page 5. For x = -1500 with TotalPage 3 or more, page 3
			// is chosen. A band beyond TotalPage, or an x exactly on a boundary, keeps the current
			// page.
			if (NewsUIMgr.Instance.dragPanel.transform.localPosition.x > -384){
				JumpToPage (1);
			}else {
				if(NewsUIMgr.Instance.dragPanel.transform.localPosition.x < -384 && NewsUIMgr.Instance.dragPanel.transform.localPosition.x > -384 * 3 && TotalPage >= 2){
					JumpToPage (2);
				}else if(NewsUIMgr.Instance.dragPanel.transform.localPosition.x < -384 * 3 ){
					if(NewsUIMgr.Instance.dragPanel.transform.localPosition.x > -384 * 5 && TotalPage >= 3){
						JumpToPage (3);
					}else if(NewsUIMgr.Instance.dragPanel.transform.localPosition.x < -384 * 5){
						if(NewsUIMgr.Instance.dragPanel.transform.localPosition.x > -384 * 7  && TotalPage >= 4){
							JumpToPage (4);
						}else if(NewsUIMgr.Instance.dragPanel.transform.localPosition.x < -384 * 7  && TotalPage == 5){
							JumpToPage (5);
						}else{
							JumpToPage (ChangePage.CurrentPage);
						}
					}else{
						JumpToPage (ChangePage.CurrentPage);
					}
				}else{
					JumpToPage (ChangePage.CurrentPage);
				}
			}
		}



	}

	void GetTouchPos(Vector2 tmp){
		FingerPos = tmp;
		Debug.Log (" tmp : " + tmp.x + " . " + tmp.y);
	}

	/// <summary>
	/// Pages 1 to 5 set ChangePage.CurrentPage, give that page's circle the PageCircle1 sprite and
	/// the rest PageCircle2, then spring the panel; any other value does nothing and leaves
	/// CurrentPage unchanged.
	/// </summary>
	void JumpToPage(int page){
		switch (page) {
		case 1:
			ChangePage.CurrentPage = 1;
			NewsUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle1";
			NewsUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle5.GetComponent<UISprite>().spriteName = "PageCircle2";
			if (NewsUIMgr.Instance.dragPanel == null){
				Debug.Log ("dragPanel NULL!!!");
			}
			if (NewsUIMgr.Instance.goSprite_Page1 == null){
				Debug.Log ("NewsUIMgr.Instance.goSprite_Page1 NULL!!!");
			}
			// Expresses the page sprite's world position in the drag panel's local space;
			// SpringPanel.Begin then moves the panel toward the negated offset with strength 16,
			// and each case repeats this pattern.
			newPos = NewsUIMgr.Instance.dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(NewsUIMgr.Instance.goSprite_Page1.transform.position);
			SpringPanel.Begin(NewsUIMgr.Instance.dragPanel.gameObject,-newPos,16);
			break;
		case 2:
			ChangePage.CurrentPage = 2;
			if (NewsUIMgr.Instance.dragPanel == null){
				Debug.Log ("dragPanel NULL!!!");
			}
			if (NewsUIMgr.Instance.goSprite_Page2 == null){
				Debug.Log ("NewsUIMgr.Instance.goSprite_Page2 NULL!!!");
			}
			NewsUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle1";
			NewsUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle5.GetComponent<UISprite>().spriteName = "PageCircle2";
			newPos = NewsUIMgr.Instance.dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(NewsUIMgr.Instance.goSprite_Page2.transform.position);
			SpringPanel.Begin(NewsUIMgr.Instance.dragPanel.gameObject,-newPos,16);
			break;
		case 3:
			ChangePage.CurrentPage = 3;
			if (NewsUIMgr.Instance.dragPanel == null){
				Debug.Log ("dragPanel NULL!!!");
			}
			if (NewsUIMgr.Instance.goSprite_Page3 == null){
				Debug.Log ("NewsUIMgr.Instance.goSprite_Page3 NULL!!!");
			}
			NewsUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle1";
			NewsUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle5.GetComponent<UISprite>().spriteName = "PageCircle2";
			newPos = NewsUIMgr.Instance.dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(NewsUIMgr.Instance.goSprite_Page3.transform.position);
			SpringPanel.Begin(NewsUIMgr.Instance.dragPanel.gameObject,-newPos,16);	
			break;
		case 4:
			ChangePage.CurrentPage = 4;
			if (NewsUIMgr.Instance.dragPanel == null){
				Debug.Log ("dragPanel NULL!!!");
			}
			if (NewsUIMgr.Instance.goSprite_Page4 == null){
				Debug.Log ("NewsUIMgr.Instance.goSprite_Page4 NULL!!!");
			}
			NewsUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle1";
			NewsUIMgr.Instance.goSprite_PageCircle5.GetComponent<UISprite>().spriteName = "PageCircle2";
			newPos = NewsUIMgr.Instance.dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(NewsUIMgr.Instance.goSprite_Page4.transform.position);
			SpringPanel.Begin(NewsUIMgr.Instance.dragPanel.gameObject,-newPos,16);	
			break;
		case 5:
			ChangePage.CurrentPage = 5;
			if (NewsUIMgr.Instance.dragPanel == null){
				Debug.Log ("dragPanel NULL!!!");
			}
			if (NewsUIMgr.Instance.goSprite_Page5 == null){
				Debug.Log ("NewsUIMgr.Instance.goSprite_Page5 NULL!!!");
			}
			NewsUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle5.GetComponent<UISprite>().spriteName = "PageCircle1";
			newPos = NewsUIMgr.Instance.dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(NewsUIMgr.Instance.goSprite_Page5.transform.position);
			SpringPanel.Begin(NewsUIMgr.Instance.dragPanel.gameObject,-newPos,16);	
			break;
		default:
			break;
		}
	}
}
