/*
 * Runs a wedding-booking panel. It builds one hidden row per configured time slot, requests the
 * booking list from the server, and, when Event_UpdateHunLiStage delivers that list, marks each
 * slot as past, the player's own, booked or free and shows it. Each row is named with its
 * zero-based slot number, so the row name, its grid position, the list index and nTagId all refer
 * to the same slot. Clicking a row moves the highlight and records nTagId; the book button then
 * checks that slot against the server time, bFlag and MyStageList before sending
 * CG_OrderWedding_Ask. The panel also fills a strip of reward items and the couple's names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class MarryYuYuePanel : ComponentBase
{
	public UIScrollView m_ScrollView;
	public UIGrid m_Grid;
	public GameObject m_Tag;
	public UILabel m_TimeLabel;
	public GameObject m_ItemList;
	public UILabel m_Name_1;
	public UILabel m_Name_2;
	/// <summary>
	/// Holds the last list received from the server, indexed by slot; OnClickBtn reads
	/// MyStageList[nTagId], so the list must be long enough for the selected slot.
	/// </summary>
	private List<SMDMarryInfo> MyStageList;
	/// <summary>
	/// Set true when an upcoming slot lists the local player as one of its two XinRen; it then
	/// blocks booking. Start resets it to false.
	/// </summary>
	private bool bFlag;
	private int m_BitNum;
	/// <summary>
	/// Counts slots whose start time has already passed on the last update; it drives the scroll
	/// offset.
	/// </summary>
	private int m_MissTimeNum;
	/// <summary>
	/// The text written on past slots; OnClickTag compares row text against it to choose the red
	/// highlight color.
	/// </summary>
	private string m_YiCuoGuo;
	private int ItemListCount = 6;
	/// <summary>
	/// The item strip reads config ids ItemFirst + 1 through ItemFirst + ItemListCount, i.e. 2504
	/// to 2509, into children named "1" to "6".
	/// </summary>
	private int ItemFirst = 2503;
	/// <summary>
	/// -1 means no slot is selected yet.
	/// </summary>
	private int nTagId = -1;
	private int m_ShowNum = 3;

	/// <summary>
	/// OnEnable runs before Start here, so the slot rows exist before the list request goes out and
	/// the reply has rows to fill.
	/// </summary>
	public override void Awake()
	{
		m_YiCuoGuo = StrDictionary.GetClientDictionaryString(2030390);
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(7303);
		AttributeList attrList = base.transform.GetComponent<AttributeList>();
		m_ScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
		m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
		m_Tag = attrList.m_lstGameObj[2];
		m_TimeLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
		m_ItemList = attrList.m_lstGameObj[4];
		m_Name_1 = attrList.m_lstGameObj[5].GetComponent<UILabel>();
		m_Name_2 = attrList.m_lstGameObj[6].GetComponent<UILabel>();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickHelp));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickBtn));
		OnEnable();
		Start();
	}

	public void Start()
	{
		MyStageList = new List<SMDMarryInfo>();
		MyStageList.Clear();
		CG_UpdateYuYueList_Ask cG_UpdateYuYueList_Ask = new CG_UpdateYuYueList_Ask();
		// The reply is not handled here; it arrives later through Event_UpdateHunLiStage, which
		// UpdateHunLiStage handles.
		NetworkSystem.Instance.SendMessage(cG_UpdateYuYueList_Ask);
		InitPanel();
		bFlag = false;
	}

	public override void OnEnable()
	{
		// Rebuilds every row hidden; rows only appear once UpdateHunLiStage has processed the
		// server list.
		InitHunLiList();
		CEventManager.Instance.RegisterEvent<List<SMDMarryInfo>>(EEventType.Event_UpdateHunLiStage, UpdateHunLiStage);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<List<SMDMarryInfo>>(EEventType.Event_UpdateHunLiStage, UpdateHunLiStage);
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	private void InitPanel()
	{
		InitItemList();
		InitName();
		UpdateTime();
	}

	private void InitItemList()
	{
		for (int i = 1; i <= ItemListCount; i++)
		{
			FB_ClientConfig dataById = FB_ClientConfigProvider.Instance.GetDataById(ItemFirst + i);
			// Config ids with no entry leave their item slot unchanged.
			if (dataById != null)
			{
				Games.Item.CItem cItem = new Games.Item.CItem();
				cItem.ItemId = dataById.Param;
				UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString()).gameObject);
				itemCtrl.ChangeItem(cItem, m_BitNum);
				itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
		}
	}

	private void InitName()
	{
		// AttrData.Sex selects the layout: with value 2 the partner's name goes in m_Name_1 and
		// the player's in m_Name_2; otherwise the two are swapped.
		if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2)
		{
			m_Name_1.text = GameManager.gameManager.PlayerDataPool.PartnerName;
			m_Name_2.text = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
		}
		else
		{
			m_Name_2.text = GameManager.gameManager.PlayerDataPool.PartnerName;
			m_Name_1.text = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.RoleName;
		}
	}

	private void UpdateTime()
	{
		if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.isHunLiOrdered))
		{
			m_TimeLabel.text = StrDictionary.GetClientDictionaryString(2030388);
		}
		else
		{
			m_TimeLabel.text = StrDictionary.GetClientDictionaryString(2030389);
		}
	}

	private void UpdateHunLiStage(List<SMDMarryInfo> StageList)
	{
		MyStageList.Clear();
		MyStageList.AddRange(StageList);
		UpdateTime();
		m_MissTimeNum = 0;
		// CurServerTime is multiplied into ticks, and the time of day is packed as HHMMSS. For
		// example, 14:05:30 becomes 140530, which is compared with the slot's StartTime in the
		// same packing.
		DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
		// Slot i uses config id i + 1 and grid child i. Checks run in a fixed order: a passed
		// start marks the slot missed, then a slot holding the player is marked as theirs, then
		// Stage 1 is booked, and anything else is free.
		for (int i = 0; i < StageList.Count; i++)
		{
			FB_MarrySceneInfo dataById = FB_MarrySceneInfoProvider.Instance.GetDataById(i + 1);
			if (dataById != null)
			{
				m_Grid.GetChild(i).Find("1").GetComponent<UILabel>().color = Utils.GetColorByString("53C7FF");
				if (dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second > dataById.StartTime)
				{
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030390);
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().color = Utils.GetColorByString("FF5D6B");
					m_MissTimeNum++;
				}
				else if (Singleton<ObjManager>.Instance.MainPlayer.GUID == StageList[i].XinRen_1.Guid || Singleton<ObjManager>.Instance.MainPlayer.GUID == StageList[i].XinRen_2.Guid)
				{
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030391);
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().color = Utils.GetColorByString("53C7FF");
					m_Grid.GetChild(i).Find("True").gameObject.SetActive(true);
					bFlag = true;
				}
				else if (StageList[i].Stage == 1)
				{
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030392);
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().color = Utils.GetColorByString("FF5D6B");
				}
				else
				{
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2030393);
					m_Grid.GetChild(i).Find("2").GetComponent<UILabel>().color = Utils.GetColorByString("53C7FF");
				}
				if (!m_Grid.GetChild(i).gameObject.activeSelf)
				{
					m_Grid.GetChild(i).gameObject.SetActive(true);
				}
			}
		}
		// Once more than m_ShowNum slots are missed, the view moves down 57 units per extra missed
		// row. For example, 5 missed gives (5 - 3) * 57 - 1 = 113, and the clip offset is set to
		// -113 to match. From 12 missed rows on, the values are fixed at 546.
		if (m_MissTimeNum > m_ShowNum)
		{
			int scrollY = 0;
			if (m_MissTimeNum < 12)
			{
				scrollY = (m_MissTimeNum - m_ShowNum) * 57 - 1;
				m_ScrollView.transform.localPosition = new Vector3(m_ScrollView.transform.localPosition.x, scrollY, m_ScrollView.transform.localPosition.z);
				m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -scrollY);
			}
			else
			{
				m_ScrollView.transform.localPosition = new Vector3(m_ScrollView.transform.localPosition.x, 546f, m_ScrollView.transform.localPosition.z);
				m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -546f);
			}
		}
	}

	private void InitHunLiList()
	{
		// Old rows are destroyed, so each enable starts from the current config list.
		NGUITools.DestroyChildren(m_Grid.transform);
		List<FB_MarrySceneInfo> listData = FB_MarrySceneInfoProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_MarrySceneInfo fB_MarrySceneInfo = listData[i];
			if (fB_MarrySceneInfo != null)
			{
				GameObject tagObj = NGUITools.AddChild(m_Grid.gameObject, m_Tag, false);
				tagObj.name = (fB_MarrySceneInfo.ID - 1).ToString();
				if (tagObj.activeSelf)
				{
					tagObj.SetActive(false);
				}
				tagObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickTag, tagObj));
				StringBuilder stringBuilder = MyStrBuilder.Get();
				// Times are packed as HHMMSS. For example, StartTime 193000 and EndTime 200000
				// give "19:30-20:00".
				stringBuilder.Append((fB_MarrySceneInfo.StartTime / 10000).ToString("00"));
				stringBuilder.Append(":");
				stringBuilder.Append((fB_MarrySceneInfo.StartTime / 100 % 100).ToString("00"));
				stringBuilder.Append("-");
				stringBuilder.Append((fB_MarrySceneInfo.EndTime / 10000).ToString("00"));
				stringBuilder.Append(":");
				stringBuilder.Append((fB_MarrySceneInfo.EndTime / 100 % 100).ToString("00"));
				string key = stringBuilder.ToString();
				MyStrBuilder.Recycle(stringBuilder);
				tagObj.transform.Find("1").GetComponent<UILabel>().text = key;
			}
		}
	}

	/// <summary>
	/// Hides the previous highlight by its path "&lt;nTagId&gt;/Active", which depends on rows
	/// being named with their slot number. It then copies this row's time and state text into its
	/// own Active child.
	/// </summary>
	public void OnClickTag(GameObject Go)
	{
		if (nTagId != -1)
		{
			m_Grid.transform.Find(nTagId + "/Active").gameObject.SetActive(false);
		}
		nTagId = int.Parse(Go.name);
		Go.transform.Find("Active").gameObject.SetActive(true);
		UILabel stateLabel = Go.transform.Find("Active").Find("2").GetComponent<UILabel>();
		Go.transform.Find("Active").Find("1").GetComponent<UILabel>().text = Go.transform.Find("1").GetComponent<UILabel>().text;
		Go.transform.Find("Active").Find("1").GetComponent<UILabel>().color = Utils.GetColorByString("2D303C");
		string stateText = Go.transform.Find("2").GetComponent<UILabel>().text;
		if (stateText == m_YiCuoGuo)
		{
			stateLabel.color = Utils.GetColorByString("FF5D6B");
		}
		else
		{
			stateLabel.color = Utils.GetColorByString("2D303C");
		}
		stateLabel.text = stateText;
	}

	/// <summary>
	/// Tests run in order: a missing config for nTagId + 1 (an unselected panel looks up id 0),
	/// then bFlag, then the ordered flag. With the flag set, a start time already reached (&gt;=
	/// here) or Stage 1 refuses the slot; otherwise the booking is sent. Without the flag, the tip
	/// shown depends on TemporaryMarryType.
	/// </summary>
	public void OnClickBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
		FB_MarrySceneInfo dataById = FB_MarrySceneInfoProvider.Instance.GetDataById(nTagId + 1);
		if (dataById == null)
		{
			MessageTipManager.ShowTips(34612);
			return;
		}
		if (bFlag)
		{
			MessageTipManager.ShowTips(34609);
			return;
		}
		if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.isHunLiOrdered))
		{
			DateTime dateTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
			if (dateTime.Hour * 10000 + dateTime.Minute * 100 + dateTime.Second >= dataById.StartTime)
			{
				MessageTipManager.ShowTips(34566);
				return;
			}
			if (MyStageList[nTagId].Stage == 1)
			{
				MessageTipManager.ShowTips(34567);
				return;
			}
			CG_OrderWedding_Ask cG_OrderWedding_Ask = new CG_OrderWedding_Ask();
			cG_OrderWedding_Ask.TimeId = nTagId;
			NetworkSystem.Instance.SendMessage(cG_OrderWedding_Ask);
		}
		else if (GameManager.gameManager.PlayerDataPool.TemporaryMarryType != 2)
		{
			MessageTipManager.ShowTips(34629);
		}
		else
		{
			MessageTipManager.ShowTips(34504);
		}
	}

	public void OnClickClose()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
		UIManager.CloseUI(392);
	}

	public void OnClickHelp()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		// The help string holds literal backslash-n pairs, which are turned into real line breaks
		// before display.
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(34544).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(34543));
	}
}
