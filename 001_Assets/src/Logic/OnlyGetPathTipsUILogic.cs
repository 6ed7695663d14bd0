/*
 * Places a path tip panel beside a point and sizes its background to the item's valid path
 * entries. It passes the path data to a GettingPathTipsUILogic on the same object. It closes UI
 * 474 when a click or new touch lands outside the tip. Awake must run before Init, because Init
 * uses the panel and sprite cached there. The frame timer created in Awake drives Update.
 */
using hotfix.FB;
using Shark;
using UnityEngine;

public class OnlyGetPathTipsUILogic : ComponentBase
{
	private AttributeList m_AttriList;

	private GameObject m_PanelObj;

	private UISprite m_BgSprite;

	public override void Awake()
	{
		m_AttriList = GetAttrList();
		m_PanelObj = m_AttriList.m_lstGameObj[2];
		m_BgSprite = m_AttriList.m_lstSprite[0];
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// Shifts x by 175 toward the centre, so x=300 becomes 125 and x=-300 becomes -125.
	/// </summary>
	public void Init(Vector3 pos, Games.Item.CItem nCItem)
	{
		if (pos.x > 0f)
		{
			pos.x -= 175f;
		}
		else
		{
			pos.x += 175f;
		}
		FB_GetPathInfo pathInfo = FB_GetPathInfoProvider.Instance.GetDataById(nCItem.GetCommonItemTab.GetPathID);
		// Counts only listed ids that have a FB_GetPathBase row; ids with no row add no height.
		int pathCount = 0;
		for (int i = 0; i < FBTools.GetListInt(new FBTools.DelegateGetListValue(pathInfo.GetGetPathInfoIDList), pathInfo.GetPathInfoIDListLength).Count; i++)
		{
			if (FB_GetPathBaseProvider.Instance.GetDataById(FBTools.GetListInt(new FBTools.DelegateGetListValue(pathInfo.GetGetPathInfoIDList), pathInfo.GetPathInfoIDListLength)[i]) != null)
			{
				pathCount++;
			}
		}
		// Up to three valid paths fit the base height of 204, and each extra one adds 49, so five
		// paths give 204+2*49=302. From here pathCount holds only the extra count, which also
		// shifts the y threshold below.
		if (pathCount <= 3)
		{
			pathCount = 0;
			m_BgSprite.height = 204;
		}
		else
		{
			pathCount -= 3;
			m_BgSprite.height = 204 + pathCount * 49;
		}
		// With two extra rows the threshold is 4, so y=-50 is set to -217+98=-119, while y=100
		// becomes -16.
		if (pos.y < -94 + pathCount * 49)
		{
			pos.y = -217 + pathCount * 49;
		}
		else
		{
			pos.y -= 116f;
		}
		m_PanelObj.transform.localPosition = pos;
		// Hands the same path row and item to the list component, adding that component if absent.
		CheckAndAddComp<GettingPathTipsUILogic>(gameObject, true, null).Init(pathInfo, nCItem);
	}

	public override void Update()
	{
		CheckToClose();
	}

	/// <summary>
	/// Closes when a mouse press, or a touch, has no raycast hit on an object named TipsBg or
	/// TipsContainer. On touch devices, any touch in the Moved, Ended or Stationary phase ends the
	/// check for this frame without closing.
	/// </summary>
	private void CheckToClose()
	{
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (!Input.GetMouseButtonDown(0))
			{
				return;
			}
			bool shouldClose = true;
			Vector3 mousePosition = Input.mousePosition;
			RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
			for (int i = 0; i < hits.Length; i++)
			{
				if (hits[i].collider.gameObject.name == "TipsBg")
				{
					shouldClose = false;
					break;
				}
				if (hits[i].collider.gameObject.name == "TipsContainer")
				{
					shouldClose = false;
					break;
				}
			}
			if (shouldClose)
			{
				OnCloseBtnClick();
			}
			return;
		}
		if (Input.touchCount <= 0)
		{
			return;
		}
		bool shouldCloseByTouch = true;
		for (int j = 0; j < Input.touchCount; j++)
		{
			Touch touch = Input.GetTouch(j);
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
			{
				shouldCloseByTouch = false;
				break;
			}
			RaycastHit[] touchHits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
			for (int k = 0; k < touchHits.Length; k++)
			{
				if (touchHits[k].collider.gameObject.name == "TipsBg")
				{
					shouldCloseByTouch = false;
					break;
				}
				if (touchHits[k].collider.gameObject.name == "TipsContainer")
				{
					shouldCloseByTouch = false;
					break;
				}
			}
			if (!shouldCloseByTouch)
			{
				break;
			}
		}
		if (shouldCloseByTouch)
		{
			OnCloseBtnClick();
		}
	}

	private void OnCloseBtnClick()
	{
		UIManager.CloseUI(474);
	}
}
