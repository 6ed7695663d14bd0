/*
 * Shows a titled list of attribute lines at a given position, and closes when a click or new touch
 * lands off its background and container. Each public entry point calls one of two Init overloads.
 * One takes id and value lists looked up in the string dictionary; the other takes ready-made name
 * and value strings. Existing grid rows are reused, extra ones hidden and missing ones cloned from
 * the template, then the grid is laid out and the root moved. Awake must run first, and the frame
 * timer it creates drives Update.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class TipsAttrUILogic : ComponentBase
{
	private AttributeList m_AttrList;

	private UILabel m_NameLab;

	private UIGrid m_Grid;

	private GameObject m_AttrPrefab;

	private GameObject m_Root;

	private GameObject m_BG;

	private GameObject m_Container;

	public override void Awake()
	{
		m_AttrList = GetAttrList();
		m_NameLab = m_AttrList.m_lstLabel[0];
		m_Grid = m_AttrList.m_lstGameObj[0].GetComponent<UIGrid>();
		m_AttrPrefab = m_AttrList.m_lstGameObj[1];
		m_Root = m_AttrList.m_lstGameObj[2];
		m_BG = m_AttrList.m_lstGameObj[3];
		m_Container = m_AttrList.m_lstGameObj[4];
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// nAllAttrNum is read at the same index as nAllAttr, so it needs at least as many entries.
	/// </summary>
	private void Init(Vector3 nPos, List<int> nAllAttr, List<long> nAllAttrNum, string nNameStr, bool IsBossAttr)
	{
		int childCount = m_Grid.transform.childCount;
		m_NameLab.text = nNameStr;
		if (IsBossAttr)
		{
			UIManager.SetLabelColor(m_NameLab, "[ffeac5ff]");
		}
		else
		{
			UIManager.SetLabelColor(m_NameLab, "[B8D7FFff]");
		}
		// Activates the first nAllAttr.Count existing rows and hides the rest. With 5 rows and 3
		// attributes, rows 3 and 4 are hidden.
		for (int i = 0; i < childCount; i++)
		{
			if (i >= nAllAttr.Count)
			{
				m_Grid.GetChild(i).gameObject.SetActive(false);
			}
			else
			{
				m_Grid.GetChild(i).gameObject.SetActive(true);
			}
		}
		for (int j = 0; j < nAllAttr.Count; j++)
		{
			FB_StrDictionary attrName = FB_StrDictionaryProvider.Instance.GetDataById(nAllAttr[j]);
			if (attrName == null)
			{
				continue;
			}
			// Builds an NGUI colour-tagged line. Boss lines use a space between name and value;
			// other lines use a colon and a sign, a minus for id 55 and a plus for any other id.
			StringBuilder stringBuilder = MyStrBuilder.Get();
			if (IsBossAttr)
			{
				stringBuilder.Append("[ffeac5]");
				stringBuilder.Append(attrName.StrDictionary);
				stringBuilder.Append("  [FBFFFF]");
				stringBuilder.Append(UIManager.GetAttrValueTxt(nAllAttrNum[j], (EPropertyType)nAllAttr[j], 0));
			}
			else if (nAllAttr[j] == 55)
			{
				stringBuilder.Append("[FBFFFF]");
				stringBuilder.Append(attrName.StrDictionary);
				stringBuilder.Append(":    [5FFFB9]-");
				stringBuilder.Append(UIManager.GetAttrValueTxt(nAllAttrNum[j], (EPropertyType)nAllAttr[j], 0));
			}
			else
			{
				stringBuilder.Append("[FBFFFF]");
				stringBuilder.Append(attrName.StrDictionary);
				stringBuilder.Append(":    [5FFFB9]+");
				stringBuilder.Append(UIManager.GetAttrValueTxt(nAllAttrNum[j], (EPropertyType)nAllAttr[j], 0));
			}
			string str = stringBuilder.ToString();
			// The builder goes back to the pool only after ToString has produced the string.
			MyStrBuilder.Recycle(stringBuilder);
			GameObject itemObj = null;
			// Rows past the starting child count are cloned from the template. Because childCount
			// is read before the loop, rows added here are not reused within the same call.
			itemObj = ((childCount <= j) ? NGUITools.AddChild(m_Grid.gameObject, m_AttrPrefab, false) : m_Grid.GetChild(j).gameObject);
			CheckAndAddComp<TipsAttrItem>(itemObj, true, null).InitInfo(str);
		}
		m_Grid.Reposition();
		m_Root.transform.localPosition = nPos;
	}

	/// <summary>
	/// Handles rows like the id overload, but shows names and values exactly as given. It does no
	/// lookup, adds no sign and skips no entry.
	/// </summary>
	private void Init(Vector3 nPos, List<string> nAllAttr, List<string> nAllAttrNum, string nNameStr, bool IsBossAttr)
	{
		int childCount = m_Grid.transform.childCount;
		m_NameLab.text = nNameStr;
		if (IsBossAttr)
		{
			UIManager.SetLabelColor(m_NameLab, "[ffeac5ff]");
		}
		else
		{
			UIManager.SetLabelColor(m_NameLab, "[B8D7FFff]");
		}
		for (int i = 0; i < childCount; i++)
		{
			if (i >= nAllAttr.Count)
			{
				m_Grid.GetChild(i).gameObject.SetActive(false);
			}
			else
			{
				m_Grid.GetChild(i).gameObject.SetActive(true);
			}
		}
		for (int j = 0; j < nAllAttr.Count; j++)
		{
			StringBuilder stringBuilder = MyStrBuilder.Get();
			if (IsBossAttr)
			{
				stringBuilder.Append("[ffeac5]");
				stringBuilder.Append(nAllAttr[j]);
				stringBuilder.Append("  [FBFFFF]");
				stringBuilder.Append(nAllAttrNum[j]);
			}
			else
			{
				stringBuilder.Append("[FBFFFF]");
				stringBuilder.Append(nAllAttr[j]);
				stringBuilder.Append(":    [5FFFB9]");
				stringBuilder.Append(nAllAttrNum[j]);
			}
			string str = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			GameObject itemObj = null;
			itemObj = ((childCount <= j) ? NGUITools.AddChild(m_Grid.gameObject, m_AttrPrefab, false) : m_Grid.GetChild(j).gameObject);
			CheckAndAddComp<TipsAttrItem>(itemObj, true, null).InitInfo(str);
		}
		m_Grid.Reposition();
		m_Root.transform.localPosition = nPos;
	}

	public void BossAttrInit(Vector3 nPos, List<int> nAllAttr, List<long> nAllAttrNum, string nNameStr)
	{
		// Boss mode changes the title and line colours and drops the colon and sign.
		Init(nPos, nAllAttr, nAllAttrNum, nNameStr, true);
	}

	public void AttrInit(Vector3 nPos, List<int> nAllAttr, List<long> nAllAttrNum, string nNameStr)
	{
		Init(nPos, nAllAttr, nAllAttrNum, nNameStr, false);
	}

	public void StrAttrInit(Vector3 nPos, List<string> nAllAttr, List<string> nAllAttrNum, string nNameStr)
	{
		Init(nPos, nAllAttr, nAllAttrNum, nNameStr, false);
	}

	public override void Update()
	{
		CheckToClose();
	}

	/// <summary>
	/// Matches hits against the cached background and container objects rather than by name. Any
	/// touch in the Moved, Ended or Stationary phase ends the check without closing.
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
				if (hits[i].collider.gameObject == m_BG)
				{
					shouldClose = false;
					break;
				}
				if (hits[i].collider.gameObject == m_Container)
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
				if (touchHits[k].collider.gameObject == m_BG)
				{
					shouldCloseByTouch = false;
					break;
				}
				if (touchHits[k].collider.gameObject == m_Container)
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
		UIManager.CloseUI(477);
		UIManager.CloseUI(484);
	}
}
