/*
 * Shows the notice table as a column of tabs, with the selected notice on the right. Awake caches
 * the child widgets and hides the tab template. Each OnEnable clones new tabs only once the table
 * has grown past m_Tabs, hides any spare tabs and selects the first notice. A clicked tab's
 * position in m_Tabs is its table row for ShowNotice. Closing clears the login flag, hides the
 * panel and fires Event_OnClosePlacardUI.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 公告界面：左边一列公告标签，右边显示选中公告的标题、正文与落款；关闭时通知登录界面
/// 节点：Tabs（UIGrid，下挂标签模板 TabItem：Label、Selected）、Title、RightTitle、Content、Signature/Name、Signature/Date、CloseBtn
/// </summary>
public class PlacardUI : ComponentBase
{
	UIGrid m_TabGrid;
	GameObject m_TabTemplate;
	UILabel m_TitleLabel;
	UILabel m_RightTitleLabel;
	UILabel m_ContentLabel;
	GameObject m_SignatureGo;
	UILabel m_SignatureNameLabel;
	UILabel m_SignatureDateLabel;

	/// <summary>
	/// Tabs are kept and reused across enables; tab i always shows notice row i.
	/// </summary>
	readonly List<GameObject> m_Tabs = new List<GameObject>();

	public override void Awake()
	{
		m_TabGrid = transform.Find("Tabs").GetComponent<UIGrid>();
		m_TabTemplate = transform.Find("Tabs/TabItem").gameObject;
		// The template stays hidden so that only its clones appear in the grid.
		m_TabTemplate.SetActive(false);
		m_TitleLabel = transform.Find("Title").GetComponent<UILabel>();
		m_RightTitleLabel = transform.Find("RightTitle").GetComponent<UILabel>();
		m_ContentLabel = transform.Find("Content").GetComponent<UILabel>();
		m_SignatureGo = transform.Find("Signature").gameObject;
		m_SignatureNameLabel = transform.Find("Signature/Name").GetComponent<UILabel>();
		m_SignatureDateLabel = transform.Find("Signature/Date").GetComponent<UILabel>();
		UIEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = OnClickClose;
	}

	public override void OnEnable()
	{
		List<Tab_gonggao> notices = DataInstance<Tab_gonggao>.Instance.ListData;
		// Starts at the existing count, so with 3 tabs and 5 notices only tabs 3 and 4 are
		// created.
		for (int i = m_Tabs.Count; i < notices.Count; i++)
		{
			GameObject tab = NGUITools.AddChild(m_TabGrid.gameObject, m_TabTemplate);
			tab.name = "TabItem" + i;
			UIEventListener.Get(tab).onClick = OnClickTab;
			m_Tabs.Add(tab);
		}
		for (int i = 0; i < m_Tabs.Count; i++)
		{
			bool used = i < notices.Count;
			m_Tabs[i].SetActive(used);
			if (used)
			{
				m_Tabs[i].transform.Find("Label").GetComponent<UILabel>().text = notices[i].Name;
			}
		}
		m_TabGrid.Reposition();
		// Passing -1 for an empty table blanks the right side and leaves no tab selected.
		ShowNotice(notices.Count > 0 ? 0 : -1);
	}

	void OnClickTab(GameObject tab)
	{
		ShowNotice(m_Tabs.IndexOf(tab));
	}

	void ShowNotice(int index)
	{
		List<Tab_gonggao> notices = DataInstance<Tab_gonggao>.Instance.ListData;
		for (int i = 0; i < m_Tabs.Count; i++)
		{
			m_Tabs[i].transform.Find("Selected").gameObject.SetActive(i == index);
		}
		// This also catches -1 from an empty table, and a tab index that has outgrown a smaller
		// table.
		if (index < 0 || index >= notices.Count)
		{
			m_TitleLabel.text = string.Empty;
			m_RightTitleLabel.text = string.Empty;
			m_ContentLabel.text = string.Empty;
			m_SignatureGo.SetActive(false);
			return;
		}
		Tab_gonggao notice = notices[index];
		m_TitleLabel.text = notice.Name;
		m_RightTitleLabel.text = notice.RightTitle;
		// Escaped \n sequences in the table text become real line breaks.
		m_ContentLabel.text = notice.Content.Replace("\\n", "\n");
		m_SignatureGo.SetActive(notice.SignatureVisible);
		m_SignatureNameLabel.text = notice.SignatureName;
		m_SignatureDateLabel.text = notice.SignatureDate;
	}

	void OnClickClose(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
		GameManager.gameManager.LoginInfo.m_isOpenedPlacardUI = false;
		gameObject.SetActive(false);
		CEventManager.Instance.FireEvent(EEventType.Event_OnClosePlacardUI);
	}
}
