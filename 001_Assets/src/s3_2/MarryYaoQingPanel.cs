/*
 * Runs a wedding guest-invitation panel. The first grid lists friends or guild members who may
 * still be invited, the second grid lists guests already invited, and a label shows the invited
 * count against the capacity. On enable it takes ordered copies of the friend and guild
 * dictionaries, subscribes InitPanelInfo to a refresh event, and redraws; BtnStage decides which
 * source fills the first grid. Rows are pooled: existing grid children are reused in order, new
 * ones are cloned from m_Tag, and leftovers are hidden. Each row's GameObject name holds the guid
 * that its invite button sends to the server.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shark;
using UnityEngine;

public class MarryYaoQingPanel : ComponentBase
{
	public UIScrollView m_ScrollView_1;
	public UIGrid m_Grid_1;
	public UIScrollView m_ScrollView_2;
	public UIGrid m_Grid_2;
	public GameObject m_Tag;
	public UILabel m_Time;
	public UILabel m_Label;
	public GameObject m_Active_Btn_1;
	public GameObject m_Active_Btn_2;
	/// <summary>
	/// NGUI color tags, each ten characters long. The row code writes the same strings as literals,
	/// and OnClickYaoQing strips exactly ten characters from a row label, so every row name must
	/// start with one such tag.
	/// </summary>
	private const string color_1 = "[F4EDC6FF]";
	private const string color_2 = "[ABABABFF]";
	private GameObject m_Label1;
	private GameObject m_Label2;
	/// <summary>
	/// 1 shows the friend list and 2 shows the guild list in m_Grid_1; InitPanelInfo redraws
	/// whichever tab is stored here.
	/// </summary>
	private int BtnStage = 1;
	/// <summary>
	/// Both dictionaries are rebuilt from a LINQ ordering (online first, then higher level) each
	/// time the panel is enabled, and the update methods enumerate them.
	/// </summary>
	private Dictionary<long, FriendUnit> vFriendList = new Dictionary<long, FriendUnit>();
	private Dictionary<long, SMDGuildMember> vGuildList = new Dictionary<long, SMDGuildMember>();

	public override void Awake()
	{
		// Widgets are bound by position, so these indices must match the AttributeList layout on
		// the prefab; button index 2 is left unwired here.
		AttributeList attrList = base.transform.GetComponent<AttributeList>();
		m_ScrollView_1 = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
		m_Grid_1 = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
		m_ScrollView_2 = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
		m_Grid_2 = attrList.m_lstGameObj[3].GetComponent<UIGrid>();
		m_Tag = attrList.m_lstGameObj[4];
		m_Time = attrList.m_lstGameObj[5].GetComponent<UILabel>();
		m_Label = attrList.m_lstGameObj[6].GetComponent<UILabel>();
		m_Active_Btn_1 = attrList.m_lstGameObj[7];
		m_Active_Btn_2 = attrList.m_lstGameObj[8];
		m_Label1 = attrList.m_lstGameObj[9];
		m_Label2 = attrList.m_lstGameObj[10];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickAddBtn));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickFriend));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickGuid));
		// Calling OnEnable here builds the lists, subscribes to the event and draws the panel
		// during Awake.
		OnEnable();
	}

	public override void OnEnable()
	{
		InitFriendListToSort();
		InitGuildListToSort();
		// Paired with the UnRegisterEvent in OnDisable, so the handler only fires while the panel
		// is enabled.
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateYaoQingBinKePanel, InitPanelInfo);
		Init();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateYaoQingBinKePanel, InitPanelInfo);
	}

	public override void OnDestroy()
	{
		// Reuses OnDisable so the event handler is also removed when the object is destroyed.
		OnDisable();
	}

	private void InitGuildListToSort()
	{
		// Without a guild (GuildId 0 or less) the list is not rebuilt and keeps its earlier
		// contents, which start out empty.
		if (GameManager.gameManager.PlayerDataPool.GuildId <= 0)
		{
			return;
		}
		// Sorting on !IsOnline puts online members (false) first, with ties by level descending;
		// for example online 120, offline 150 and online 130 order as 130, 120, 150.
		vGuildList = (from o in GameManager.gameManager.GuildManager.GuildMemberDict
			orderby !o.Value.IsOnline, o.Value.CharLevel descending
			select o).ToDictionary((KeyValuePair<long, SMDGuildMember> p) => p.Key, (KeyValuePair<long, SMDGuildMember> o) => o.Value);
	}

	private int SortToGuild(SMDGuildMember vMember1, SMDGuildMember vMember2)
	{
		if (vMember1.IsOnline && !vMember2.IsOnline)
		{
			return 1;
		}
		if (!vMember1.IsOnline && vMember2.IsOnline)
		{
			return -1;
		}
		if (vMember1.CharLevel > vMember2.CharLevel)
		{
			return 1;
		}
		return -1;
	}

	private void InitFriendListToSort()
	{
		vFriendList = (from o in GameManager.gameManager.FriendManager.FriendDict
			orderby !o.Value.IsOnline, o.Value.Level descending
			select o).ToDictionary((KeyValuePair<long, FriendUnit> p) => p.Key, (KeyValuePair<long, FriendUnit> o) => o.Value);
	}

	private void Init()
	{
		m_Label.text = StrDictionary.GetClientDictionaryString(34548);
		InitPanelInfo();
	}

	/// <summary>
	/// Serves both as the first draw and as the event callback: it redraws the selected tab, then
	/// the count label, then the invited list.
	/// </summary>
	private void InitPanelInfo()
	{
		if (BtnStage == 1)
		{
			UpdateFriendPanel();
		}
		else
		{
			UpdateGuidPanel();
		}
		UpdateMaxLabel();
		UpdateBinKeList();
	}

	private void UpdateMaxNum()
	{
		UpdateMaxLabel();
	}

	/// <summary>
	/// Invited guests are drawn with the same row prefab, but the "Btn" child is hidden because
	/// these players are already invited. Their names always carry the cream tag so the
	/// ten-character strip still works. With zero guests the m_Label2 placeholder is shown instead.
	/// </summary>
	private void UpdateBinKeList()
	{
		int count = GameManager.gameManager.PlayerDataPool.MarryBinKeList.Count;
		Transform gridTrans = m_Grid_2.transform;
		for (int i = 0; i < count; i++)
		{
			GameObject tagObj = null;
			if (i < gridTrans.childCount)
			{
				tagObj = gridTrans.GetChild(i).gameObject;
			}
			else
			{
				tagObj = NGUITools.AddChild(m_Grid_2.gameObject, m_Tag, false);
			}
			tagObj.name = GameManager.gameManager.PlayerDataPool.MarryBinKeList[i].Guid.ToString();
			if (!tagObj.activeSelf)
			{
				tagObj.SetActive(true);
			}
			tagObj.transform.Find("Name").GetComponent<UILabel>().text = "[F4EDC6FF]" + GameManager.gameManager.PlayerDataPool.MarryBinKeList[i].Name;
			tagObj.transform.Find("Btn").gameObject.SetActive(false);
			tagObj.GetComponentInChildren<UIButton>().onClick.Clear();
			tagObj.GetComponentInChildren<UIButton>().onClick.Add(new EventDelegate(OnClickYaoQing, tagObj));
		}
		// Rows left over from a longer earlier list are hidden rather than destroyed, so they can
		// be reused on the next refresh.
		if (gridTrans.childCount > count)
		{
			for (int j = count; j < gridTrans.childCount; j++)
			{
				gridTrans.GetChild(j).gameObject.SetActive(false);
			}
		}
		m_Grid_2.Reposition();
		if (count > 0)
		{
			if (m_Label2.activeSelf)
			{
				m_Label2.SetActive(false);
			}
		}
		else if (!m_Label2.activeSelf)
		{
			m_Label2.SetActive(true);
		}
	}

	private void UpdateMaxLabel()
	{
		// Builds text such as "3/20": invited count, a slash, then HunLiPeopleMaxNum. The builder
		// comes from a pool and is recycled right after ToString.
		StringBuilder stringBuilder = MyStrBuilder.Get();
		stringBuilder.Append(GameManager.gameManager.PlayerDataPool.MarryBinKeList.Count.ToString());
		stringBuilder.Append("/");
		stringBuilder.Append(GameManager.gameManager.PlayerDataPool.HunLiPeopleMaxNum.ToString());
		string countText = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		m_Time.text = countText;
	}

	/// <summary>
	/// shownCount is both the number of rows filled so far and the index of the next pooled child
	/// to reuse. A friend is listed only if they are not the partner, have Level 110 or more, have
	/// a Group other than 5, and are not already in MarryBinKeList.
	/// </summary>
	private void UpdateFriendPanel()
	{
		Transform gridTrans = m_Grid_1.transform;
		if (!m_Active_Btn_1.activeSelf)
		{
			m_Active_Btn_1.SetActive(true);
		}
		if (m_Active_Btn_2.activeSelf)
		{
			m_Active_Btn_2.SetActive(false);
		}
		IDictionaryEnumerator enumerator = vFriendList.GetEnumerator();
		int shownCount = 0;
		while (enumerator.MoveNext())
		{
			bool canInvite = true;
			FriendUnit friendUnit = enumerator.Value as FriendUnit;
			// Linear scan of the invited list that stops at the first guid match.
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.MarryBinKeList.Count; i++)
			{
				if (friendUnit.Guid == GameManager.gameManager.PlayerDataPool.MarryBinKeList[i].Guid)
				{
					canInvite = false;
					break;
				}
			}
			// The partner is skipped outright, even when every other check would pass.
			if (friendUnit.Guid == GameManager.gameManager.PlayerDataPool.PartnerGuid)
			{
				continue;
			}
			if (friendUnit.Level >= 110 && friendUnit.Group != 5 && canInvite)
			{
				GameObject tagObj = null;
				if (shownCount < gridTrans.childCount)
				{
					tagObj = gridTrans.GetChild(shownCount).gameObject;
				}
				else
				{
					tagObj = NGUITools.AddChild(m_Grid_1.gameObject, m_Tag, false);
				}
				shownCount++;
				tagObj.name = friendUnit.Guid.ToString();
				if (!tagObj.activeSelf)
				{
					tagObj.SetActive(true);
				}
				// Offline players are drawn grey and online players cream; the tag always comes
				// first in the label.
				string colorText = "[ABABABFF]";
				if (friendUnit.IsOnline)
				{
					colorText = "[F4EDC6FF]";
				}
				tagObj.transform.Find("Name").GetComponent<UILabel>().text = colorText + friendUnit.Name;
				tagObj.transform.Find("Btn").gameObject.SetActive(true);
				tagObj.GetComponentInChildren<UIButton>().onClick.Clear();
				tagObj.GetComponentInChildren<UIButton>().onClick.Add(new EventDelegate(OnClickYaoQing, tagObj));
			}
		}
		if (gridTrans.childCount > shownCount)
		{
			for (int j = shownCount; j < gridTrans.childCount; j++)
			{
				gridTrans.GetChild(j).gameObject.SetActive(false);
			}
		}
		m_Grid_1.Reposition();
		// Scrolls the list back to the start after it has been repopulated.
		m_ScrollView_1.ResetPosition();
		if (shownCount > 0)
		{
			if (m_Label1.activeSelf)
			{
				m_Label1.SetActive(false);
			}
		}
		else if (!m_Label1.activeSelf)
		{
			m_Label1.SetActive(true);
		}
	}

	/// <summary>
	/// Shares m_Grid_1 and its row pool with the friend tab. A guild member is listed only if they
	/// are not already invited, not the local player, not the partner, and have CharLevel 110 or
	/// more. Unlike the friend tab, there is no Group check.
	/// </summary>
	private void UpdateGuidPanel()
	{
		if (m_Active_Btn_1.activeSelf)
		{
			m_Active_Btn_1.SetActive(false);
		}
		if (!m_Active_Btn_2.activeSelf)
		{
			m_Active_Btn_2.SetActive(true);
		}
		Transform gridTrans = m_Grid_1.transform;
		IDictionaryEnumerator enumerator = vGuildList.GetEnumerator();
		int shownCount = 0;
		while (enumerator.MoveNext())
		{
			SMDGuildMember sMDGuildMember = enumerator.Value as SMDGuildMember;
			// Entries whose value is not an SMDGuildMember are skipped and take no row.
			if (sMDGuildMember == null)
			{
				continue;
			}
			bool canInvite = true;
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.MarryBinKeList.Count; i++)
			{
				if (sMDGuildMember.CharGuid == GameManager.gameManager.PlayerDataPool.MarryBinKeList[i].Guid)
				{
					canInvite = false;
				}
			}
			if (sMDGuildMember.CharGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
			{
				canInvite = false;
			}
			if (sMDGuildMember.CharGuid == GameManager.gameManager.PlayerDataPool.PartnerGuid)
			{
				canInvite = false;
			}
			if (sMDGuildMember.CharLevel < 110)
			{
				canInvite = false;
			}
			if (canInvite)
			{
				GameObject tagObj = null;
				if (shownCount < gridTrans.childCount)
				{
					tagObj = gridTrans.GetChild(shownCount).gameObject;
				}
				else
				{
					tagObj = NGUITools.AddChild(m_Grid_1.gameObject, m_Tag, false);
				}
				shownCount++;
				tagObj.name = sMDGuildMember.CharGuid.ToString();
				if (!tagObj.activeSelf)
				{
					tagObj.SetActive(true);
				}
				string colorText = "[ABABABFF]";
				if (sMDGuildMember.IsOnline)
				{
					colorText = "[F4EDC6FF]";
				}
				tagObj.transform.Find("Name").GetComponent<UILabel>().text = colorText + sMDGuildMember.CharName;
				tagObj.transform.Find("Btn").gameObject.SetActive(true);
				tagObj.GetComponentInChildren<UIButton>().onClick.Clear();
				tagObj.GetComponentInChildren<UIButton>().onClick.Add(new EventDelegate(OnClickYaoQing, tagObj));
			}
		}
		if (gridTrans.childCount > shownCount)
		{
			for (int j = shownCount; j < gridTrans.childCount; j++)
			{
				gridTrans.GetChild(j).gameObject.SetActive(false);
			}
		}
		m_Grid_1.Reposition();
		m_ScrollView_1.ResetPosition();
		if (shownCount > 0)
		{
			if (m_Label1.activeSelf)
			{
				m_Label1.SetActive(false);
			}
		}
		else if (!m_Label1.activeSelf)
		{
			m_Label1.SetActive(true);
		}
	}

	public void OnClickClose()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
		UIManager.CloseUI(394);
	}

	/// <summary>
	/// The row name was set from the guid, so long.Parse recovers it. Remove(0, 10) drops the color
	/// tag, so "[ABABABFF]Abc" is sent as "Abc".
	/// </summary>
	public void OnClickYaoQing(GameObject m_Go)
	{
		if (!(m_Go == null))
		{
			CG_InviteGuest_Ask cG_InviteGuest_Ask = new CG_InviteGuest_Ask();
			cG_InviteGuest_Ask.PlayerGuid = long.Parse(m_Go.name);
			cG_InviteGuest_Ask.PlayerName = m_Go.transform.Find("Name").GetComponent<UILabel>().text.Remove(0, 10);
			NetworkSystem.Instance.SendMessage(cG_InviteGuest_Ask);
		}
	}

	public void OnClickFriend()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
		// Storing the tab lets later refresh events redraw the same tab. Only the first grid is
		// redrawn here; the count label and invited list stay as they are.
		BtnStage = 1;
		UpdateFriendPanel();
	}

	public void OnClickGuid()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
		BtnStage = 2;
		UpdateGuidPanel();
	}

	/// <summary>
	/// Requests a larger guest capacity. Once HunLiPeopleMaxNum has reached 50 it only shows a tip.
	/// If IsHunLiAdd is already set, it sends the request without asking; otherwise it opens an
	/// OK/Cancel box whose confirm callback is SrueOpen.
	/// </summary>
	public void OnClickAddBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
		if (GameManager.gameManager.PlayerDataPool.HunLiPeopleMaxNum >= 50)
		{
			MessageTipManager.ShowTips(34513);
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.IsHunLiAdd)
		{
			CG_AddWeddingMaxNum_Ask cG_AddWeddingMaxNum_Ask = new CG_AddWeddingMaxNum_Ask();
			NetworkSystem.Instance.SendMessage(cG_AddWeddingMaxNum_Ask);
			return;
		}
		string clientDictionaryString = StrDictionary.GetClientDictionaryString(34579, 5);
		string clientDictionaryString2 = StrDictionary.GetClientDictionaryString(34580);
		MessageBoxLogic.OpenOptionOkCancelBox(clientDictionaryString, null, SrueOpen, null, clientDictionaryString2);
	}

	/// <summary>
	/// param is cast straight to bool and stored in IsHunLiAdd, which decides whether later add
	/// clicks skip the confirmation box; the request is sent either way.
	/// </summary>
	public void SrueOpen(object param)
	{
		GameManager.gameManager.PlayerDataPool.IsHunLiAdd = (bool)param;
		CG_AddWeddingMaxNum_Ask cG_AddWeddingMaxNum_Ask = new CG_AddWeddingMaxNum_Ask();
		NetworkSystem.Instance.SendMessage(cG_AddWeddingMaxNum_Ask);
	}
}
