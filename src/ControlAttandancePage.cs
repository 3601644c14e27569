/*
 * Turns swipes into page changes for a horizontally scrolling check-in panel of up to four pages.
 * Touch-start and swipe-finish callbacks registered with DeviceInputMgr record the finger's
 * position and time. A fast enough swipe steps the shared ChangePage.CurrentPage by one page, and
 * a slow one snaps to the page nearest the panel's x offset. Every jump relights the page dots and
 * springs dragPanel so the chosen page sits at the panel origin. The Event*PageNum fields map
 * event slots to pages and shift down when an event is removed.
 */
using UnityEngine;
using System.Timers;
using static Libs;

public class ControlAttandancePage : MonoBehaviour
{
	/// <summary>
	/// Scrolled container: every jump moves it with SpringPanel, and the slow-swipe snap reads its
	/// local x.
	/// </summary>
	public UIDraggablePanel dragPanel;

	bool StartDrag = false;
	bool IsPressed_;

	Vector3 newPos;


	Vector2 FingerPos;
	Vector2 StartPos;
	Vector2 EndPos;

	float StartTime;
	float EndTime;




	/// <summary>
	/// Set by touch start and cleared by swipe finish, so a swipe finish with no touch start before
	/// it is ignored. Being static, it is shared by every instance.
	/// </summary>
	public static bool flag = false;

	/// <summary>
	/// Page each event slot is shown on. They start as 1 to 4, and SetEventPageNum lowers the later
	/// ones when a slot is removed.
	/// </summary>
	private int Event1PageNum = 1;
	private int Event2PageNum = 2;
	private int Event3PageNum = 3;
	private int Event4PageNum = 4;

	/// <summary>
	/// Count of visible pages, set by SetPageNumber. A fast left swipe never moves past it.
	/// </summary>
	private int PageNums;

	void Start ()
	{
		DeviceInputMgr.SetTouchCallback(GetTouchStart_);
		DeviceInputMgr.SetSwipeTrackFinishCallback(GetTouchEnd_);

		FingerPos = new Vector2(0 , 0);
		StartPos = new Vector2(0 , 0);
		EndPos = new Vector2(0 , 0);

		// Only the shared page index is reset here; the panel itself is not moved.
		ChangePage.CurrentPage = 1;

	}

	void OnDestroy()
	{
		dragPanel = null;
		// Unregistering stops DeviceInputMgr from calling into this component once it is
		// destroyed.
		DeviceInputMgr.RemoveTouchCallback(GetTouchStart_);
		DeviceInputMgr.RemoveSwipeTrackFinishCallback(GetTouchEnd_);
	}

	public void SetToPage1Position()
	{
		ChangePage.CurrentPage = 1;
		// The current page's dot gets sprite PageCircle1 and the others get PageCircle2.
		// JumpToPage and JumpToPageNoSet use the same scheme.
		AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle1";
		AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";

		// Converts page 1's world position into the panel's local space. Springing the panel to
		// the negated offset, with strength 16, brings that page to the panel origin. The other
		// SetToPage methods repeat this for their own page.
		newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page1.transform.position);
		SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
	}

	public void SetToPage2Position()
	{
		ChangePage.CurrentPage = 2;
		AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle1";
		AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";

		newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page2.transform.position);
		SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
	}

	public void SetToPage3Position()
	{
		ChangePage.CurrentPage = 3;
		AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle1";
		AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";

		newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page3.transform.position);
		SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
	}

	public void SetToPage4Position()
	{
		ChangePage.CurrentPage = 4;
		AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
		AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle1";

		newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page4.transform.position);
		SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
	}

	public void SetPageNumber(int num)
	{
		PageNums = num;
		// Hides the dots beyond the count and shifts the dots' shared parent left by 17.5 for each
		// extra page. One page gives x 0 and four pages give -52.5. Values outside 1 to 4 change
		// nothing.
		switch(PageNums)
		{
		case 1:
			AttandanceUIMgr.Instance.goSprite_PageCircle2.SetActive(false);
			AttandanceUIMgr.Instance.goSprite_PageCircle3.SetActive(false);
			AttandanceUIMgr.Instance.goSprite_PageCircle4.SetActive(false);
			AttandanceUIMgr.Instance.goSprite_PageCircle1.transform.parent.localPosition = new Vector3(0 , 125 , 0);
			break;
		case 2:
			AttandanceUIMgr.Instance.goSprite_PageCircle3.SetActive(false);
			AttandanceUIMgr.Instance.goSprite_PageCircle4.SetActive(false);
			AttandanceUIMgr.Instance.goSprite_PageCircle1.transform.parent.localPosition = new Vector3(-17.5f , 125 , 0);
			break;
		case 3:
			AttandanceUIMgr.Instance.goSprite_PageCircle4.SetActive(false);
			AttandanceUIMgr.Instance.goSprite_PageCircle1.transform.parent.localPosition = new Vector3(-35 , 125 , 0);
			break;
		case 4:
			AttandanceUIMgr.Instance.goSprite_PageCircle1.transform.parent.localPosition = new Vector3(-52.5f , 125 , 0);
			break;
		}
	}


    void Update()
    {
    }
		

	
	/// <summary>
	/// Divides the x distance by the elapsed seconds, giving horizontal speed; y is ignored.
	/// Vector2 arguments convert to Vector3 with z 0. Example: x from 500 to 300 in 0.5 s gives
	/// -400.
	/// </summary>
	float XdirectionCaculateAcceleration(Vector3 _StartPos ,Vector3 _EndPos , float PassTime )
	{
		return (_EndPos.x - _StartPos.x)/PassTime;
	}

	void GetTouchStart_(Vector2 tmp)
	{
		// Marks a touch in progress so that the matching GetTouchEnd_ acts on it.
		flag = true;
		StartPos = tmp;
		StartTime = Time.time;

		Debug.Log("StartPos : (" + StartPos.x + " , " + StartPos.y + " )");
		Debug.Log("StartTime : " + StartTime );
	}

	void GetTouchEnd_(Vector2 tmp)
	{
		if(!flag)
			return;
		flag = false;
		EndPos = tmp;
		EndTime = Time.time;

		Debug.Log("EndPos : (" + EndPos.x + " , " + EndPos.y + " )");
		Debug.Log("EndTime : " + EndTime );
		Debug.Log("XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)) : " + XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)) );


		// A value below -200 is a fast leftward swipe, which advances one page. At the last page
		// (PageNums) it only re-centres the current page. With zero elapsed time, the float
		// division gives an infinity, which still picks a direction. If x also did not change, it
		// gives NaN, which fails both tests and falls through to the snap branch.
		if(XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)) < -200)
		{
			if(ChangePage.CurrentPage == PageNums)
			{
				JumpToPage(ChangePage.CurrentPage);
				return;
			}
			ChangePage.CurrentPage++;
			JumpToPage(ChangePage.CurrentPage);
		}
		else if(XdirectionCaculateAcceleration(StartPos,EndPos,(EndTime-StartTime)) > 200)
		{
			// At page 1, a fast rightward swipe re-centres page 1 instead of stepping below it.
			if(ChangePage.CurrentPage == 1)
			{
				JumpToPage(ChangePage.CurrentPage);
				return;
			}
			ChangePage.CurrentPage--;
			JumpToPage(ChangePage.CurrentPage);
		}
		else
		{
			// A slow swipe snaps by the panel's x offset, with boundaries at -384, -1152 and
			// -1920. This gives ranges 768 wide around 0, -768 and -1536. Example: x -800 picks
			// page 2. An x of exactly -384 or -1152 fails the first three tests and lands on page
			// 4.
			if(dragPanel.transform.localPosition.x > -384)
			{
				JumpToPage(1);
			}
			else if(dragPanel.transform.localPosition.x < -384 && dragPanel.transform.localPosition.x > -1152 )
			{
				JumpToPage(2);
			}
			else if(dragPanel.transform.localPosition.x < -1152 && dragPanel.transform.localPosition.x > -1920 )
			{
				JumpToPage(3);
			}
			else
			{
				JumpToPage(4);
			}
		}
	}

	void GetTouchPos(Vector2 tmp)
	{
		FingerPos = tmp;
		Debug.Log(" tmp : " + tmp.x  + " . " +  tmp.y);
	}

	/// <summary>
	/// 由幾個活動 , 後面往前移動1
	/// </summary>
	/// <param name="DeleteEventNum">Delete event number.</param>
	public void SetEventPageNum(int DeleteEventNum)
	{
		// Removing slot 2 from the starting values gives Event3PageNum 2 and Event4PageNum 3.
		// Calls add up: removing slot 1 and then slot 2 leaves Event3PageNum at 1.
		switch(DeleteEventNum)
		{
		case 1:
			Event2PageNum--;
			Event3PageNum--;
			Event4PageNum--;
			break;
		case 2:
			Event3PageNum--;
			Event4PageNum--;
			break;
		case 3:
			Event4PageNum--;
			break;
		case 4:
			break;
		}
	}

	void JumpToPage(int page)
	{
		// First makes page the current page and lights its dot, before translating it to an event
		// slot below.
		switch(page)
		{
		case 1:
			ChangePage.CurrentPage = 1;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle1";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			break;
		case 2:
			ChangePage.CurrentPage = 2;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle1";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			break;
		case 3:
			ChangePage.CurrentPage = 3;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle1";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			break;
		case 4:
			ChangePage.CurrentPage = 4;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle1";
			break;
		}

		// Example: after slot 2 is removed, Event2PageNum and Event3PageNum are both 2. Page 2
		// therefore resolves to slot 3, and page 3 resolves to slot 4 via Event4PageNum 3. A page
		// that no slot 2 to 4 claims keeps its own number.
		int PageNumber = page;
		// Checked in order 4, 3, 2, so the first event that matches the page wins.
		if(PageNumber == Event4PageNum)
			PageNumber = 4;
		else if(PageNumber == Event3PageNum)
			PageNumber = 3;
		else if(PageNumber == Event2PageNum)
			PageNumber = 2;

		switch(PageNumber)
		{
		// Each case springs to that slot's page object and asks AttandanceUIMgr to set up the
		// slot's UI, passing false.
		case 1:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page1.transform.position);
			SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
			AttandanceUIMgr.Instance.SetAttandanceUI(1 , false);
			break;
		case 2:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page2.transform.position);
			SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
			AttandanceUIMgr.Instance.SetAttandanceUI(2 , false);
			break;
		case 3:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page3.transform.position);
			SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
			AttandanceUIMgr.Instance.SetAttandanceUI(3 , false);
			break;
		case 4:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page4.transform.position);
			SpringPanel.Begin(dragPanel.gameObject , -newPos , 16);
			AttandanceUIMgr.Instance.SetAttandanceUI(4 , false);
			break;
		}
	}

	/// <summary>
	/// Unlike JumpToPage, this treats page as an event slot. It scrolls to that slot's page object
	/// at once and lights the dot of the page the slot now occupies, without calling
	/// SetAttandanceUI.
	/// </summary>
	public void JumpToPageNoSet(int page)
	{
		switch(page)
		{
		case 1:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page1.transform.position);
			SpringPanel.Begin(dragPanel.gameObject, -newPos, 16);
			// Besides starting the spring, this places the parent directly at the negated page
			// offset. It also moves the clip range's x to the page's x, so the visible window
			// matches without waiting for the animation.
			AttandanceUIMgr.Instance.go_Page1.transform.parent.localPosition = -AttandanceUIMgr.Instance.go_Page1.transform.localPosition;
			// tmp is declared in this case but reused by the later cases, since all switch
			// sections share one scope.
			Vector4 tmp = AttandanceUIMgr.Instance.go_Page1.transform.parent.GetComponent<UIPanel>().clipRange;
			tmp.x = AttandanceUIMgr.Instance.go_Page1.transform.localPosition.x;
			AttandanceUIMgr.Instance.go_Page1.transform.parent.GetComponent<UIPanel>().clipRange = tmp;
			break;
		case 2:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page2.transform.position);
			SpringPanel.Begin(dragPanel.gameObject, -newPos, 16);
			AttandanceUIMgr.Instance.go_Page2.transform.parent.localPosition = -AttandanceUIMgr.Instance.go_Page2.transform.localPosition;
			tmp = AttandanceUIMgr.Instance.go_Page2.transform.parent.GetComponent<UIPanel>().clipRange;
			tmp.x = AttandanceUIMgr.Instance.go_Page2.transform.localPosition.x;
			AttandanceUIMgr.Instance.go_Page2.transform.parent.GetComponent<UIPanel>().clipRange = tmp;
			break;
		case 3:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page3.transform.position);
			SpringPanel.Begin(dragPanel.gameObject, -newPos, 16);
			AttandanceUIMgr.Instance.go_Page3.transform.parent.localPosition = -AttandanceUIMgr.Instance.go_Page3.transform.localPosition;
			tmp = AttandanceUIMgr.Instance.go_Page3.transform.parent.GetComponent<UIPanel>().clipRange;
			tmp.x = AttandanceUIMgr.Instance.go_Page3.transform.localPosition.x;
			AttandanceUIMgr.Instance.go_Page3.transform.parent.GetComponent<UIPanel>().clipRange = tmp;
			break;
		case 4:
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(AttandanceUIMgr.Instance.go_Page4.transform.position);
			SpringPanel.Begin(dragPanel.gameObject, -newPos, 16);
			AttandanceUIMgr.Instance.go_Page4.transform.parent.localPosition = -AttandanceUIMgr.Instance.go_Page4.transform.localPosition;
			tmp = AttandanceUIMgr.Instance.go_Page4.transform.parent.GetComponent<UIPanel>().clipRange;
			tmp.x = AttandanceUIMgr.Instance.go_Page4.transform.localPosition.x;
			AttandanceUIMgr.Instance.go_Page4.transform.parent.GetComponent<UIPanel>().clipRange = tmp;
			break;
		}

		int PageNumber = page;
		// Maps the slot to the page it now sits on. Example: after slot 2 is removed, slot 3
		// lights dot 2 and sets CurrentPage to 2.
		switch(page)
		{
		case 1:
			PageNumber = Event1PageNum;
			break;		
		case 2:
			PageNumber = Event2PageNum;
			break;
		case 3:
			PageNumber = Event3PageNum;
			break;
		case 4:
			PageNumber = Event4PageNum;
			break;
		}

		switch(PageNumber)
		{
		case 1:
			ChangePage.CurrentPage = 1;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle1";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			break;
		case 2:
			ChangePage.CurrentPage = 2;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle1";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			break;
		case 3:
			ChangePage.CurrentPage = 3;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle1";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle2";
			break;
		case 4:
			ChangePage.CurrentPage = 4;
			AttandanceUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle3.GetComponent<UISprite>().spriteName = "PageCircle2";
			AttandanceUIMgr.Instance.goSprite_PageCircle4.GetComponent<UISprite>().spriteName = "PageCircle1";
			break;
		}
	}

}
