/*
 * Steps the paging panel back one page on click, sharing ChangePage.CurrentPage with the swipe
 * handler. Only results 1 and 2 update circles 1 and 2 and spring dragPanel to that page. The left
 * arrow hides below page 2 and the right arrow shows below page 3.
 */
using UnityEngine;

public class LeftArrowBtn : MonoBehaviour {

	public UIDraggablePanel dragPanel;

	void OnClick(){
		// The decrement has no lower bound: from page 1 it yields 0, which matches no case and
		// only hides the left arrow.
		ChangePage.CurrentPage -= 1;

		switch (ChangePage.CurrentPage) {
		case 1:
			NewsUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle1";
			NewsUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle2";
			Vector3 newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(NewsUIMgr.Instance.goSprite_Page1.transform.position);
			SpringPanel.Begin(dragPanel.gameObject,-newPos,16);
			break;
		case 2:
			NewsUIMgr.Instance.goSprite_PageCircle1.GetComponent<UISprite>().spriteName = "PageCircle2";
			NewsUIMgr.Instance.goSprite_PageCircle2.GetComponent<UISprite>().spriteName = "PageCircle1";
			newPos = dragPanel.transform.worldToLocalMatrix.MultiplyPoint3x4(NewsUIMgr.Instance.goSprite_Page2.transform.position);
			SpringPanel.Begin(dragPanel.gameObject,-newPos,16);
			break;
		default:
			break;
		}
		if (ChangePage.CurrentPage < 2) {
			NewsUIMgr.Instance.goLeftArrow.SetActive(false);
		}
		if (ChangePage.CurrentPage < 3) {
			NewsUIMgr.Instance.goRightArrow.SetActive(true);
		}

	}
}
