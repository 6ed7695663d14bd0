/*
 * Drives the card-bond panel. Five quality tabs (6 down to 2) each list that quality's bonds in a
 * recycling scroll view, a second grid lists the activation rewards, and red points mark tabs that
 * hold a bond ready to activate. A bond is ready when its level is 0 and every card id other than
 * -1 in it has a card level above 0. Awake wires the widgets, registers two refresh events and
 * builds everything; a tab click rebuilds ShowJiBanList and then the rows.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class CardRankJiBanPanel : ComponentBase
{
	private int index;

	/// <summary>
	/// Index of the selected tab (0..4). It stays -1 until the first tab click, so UpdateBtnState
	/// shows no tab as selected before that.
	/// </summary>
	private int SelectType = -1;

	private int NotHaveCount;

	private CardGameData m_cardGameData;

	private UILabel m_UnLockCountLabel;

	private GameObject m_CardRankJiBanItemPrefab;

	private UIScrollView m_UIScrollView;

	private UIGrid m_Grid;

	private UIWrapContent m_UIWrapContent;

	private Transform m_UIWrapContentTr;

	private UIScrollView m_UIScrollView2;

	private UIGrid m_Grid2;

	private Transform m_Grid2Tr;

	private GameObject m_CardRankJiBanRewardItem;

	private GameObject m_RedPointOfType6;

	private GameObject m_RedPointOfType5;

	private GameObject m_RedPointOfType4;

	private GameObject m_RedPointOfType3;

	private GameObject m_RedPointOfType2;

	private List<FB_JiBanBase> JiBanBases = FB_JiBanBaseProvider.Instance.ListData;

	private List<FB_JiBanBase> ShowJiBanList = new List<FB_JiBanBase>();

	private List<FB_CardJiBanActivateReward> CardRankRewardBase = FB_CardJiBanActivateRewardProvider.Instance.ListData;

	private List<FB_CardJiBanActivateReward> GetRewardList = new List<FB_CardJiBanActivateReward>();

	private List<FB_CardJiBanActivateReward> NotGetRewardList = new List<FB_CardJiBanActivateReward>();

	private List<int> alreadyGetRewardList = new List<int>();

	private List<int> alreadyGetIndexList = new List<int>();

	/// <summary>
	/// Tab i shows quality 6 - i: buttons[0] is quality 6 and buttons[4] is quality 2.
	/// </summary>
	private UIButton[] buttons = new UIButton[5];

	private UISprite[] buttonsType = new UISprite[5];

	/// <summary>
	/// m_cardGameData must be set before Init, because every refresh reads it. OnEnable is called
	/// directly so the two refresh events are registered before the panels are built.
	/// </summary>
	public override void Awake()
	{
		m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
		InitAttr();
		OnEnable();
		Init();
	}

	private void InitAttr()
	{
		// Slots: object 0 is the bond row prefab, 1 the bond scroll view, 3 and 4 the reward
		// scroll view and grid, 5 the reward row prefab, 6..10 the red points for qualities 6..2,
		// and 11 the wrap content; label 0 is the unlock count.
		AttributeList attrList = GetAttrList();
		m_CardRankJiBanItemPrefab = attrList.m_lstGameObj[0];
		m_UIScrollView = attrList.m_lstGameObj[1].GetComponent<UIScrollView>();
		m_UIScrollView2 = attrList.m_lstGameObj[3].GetComponent<UIScrollView>();
		m_Grid2 = attrList.m_lstGameObj[4].GetComponent<UIGrid>();
		m_Grid2Tr = m_Grid2.transform;
		m_CardRankJiBanRewardItem = attrList.m_lstGameObj[5];
		m_RedPointOfType6 = attrList.m_lstGameObj[6];
		m_RedPointOfType5 = attrList.m_lstGameObj[7];
		m_RedPointOfType4 = attrList.m_lstGameObj[8];
		m_RedPointOfType3 = attrList.m_lstGameObj[9];
		m_RedPointOfType2 = attrList.m_lstGameObj[10];
		m_UIWrapContent = attrList.m_lstGameObj[11].GetComponent<UIWrapContent>();
		m_UIWrapContentTr = m_UIWrapContent.transform;
		m_UnLockCountLabel = attrList.m_lstLabel[0];
		buttonsType[0] = attrList.m_lstSprite[0];
		buttonsType[1] = attrList.m_lstSprite[1];
		buttonsType[2] = attrList.m_lstSprite[2];
		buttonsType[3] = attrList.m_lstSprite[3];
		buttonsType[4] = attrList.m_lstSprite[4];
		buttons[0] = attrList.m_lstUIButton[0];
		buttons[1] = attrList.m_lstUIButton[1];
		buttons[2] = attrList.m_lstUIButton[2];
		buttons[3] = attrList.m_lstUIButton[3];
		buttons[4] = attrList.m_lstUIButton[4];
		buttons[0].onClick.Add(new EventDelegate(TypeBtnClick1));
		buttons[1].onClick.Add(new EventDelegate(TypeBtnClick2));
		buttons[2].onClick.Add(new EventDelegate(TypeBtnClick3));
		buttons[3].onClick.Add(new EventDelegate(TypeBtnClick4));
		buttons[4].onClick.Add(new EventDelegate(TypeBtnClick5));
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardJiBanGetReward, UpdateRewardPanel);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateCardJiBanRedPoint, UpdateRedPoint);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardJiBanGetReward, UpdateRewardPanel);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateCardJiBanRedPoint, UpdateRedPoint);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		OnDisable();
	}

	private void Init()
	{
		// itemSize 210 matches the row spacing that InitMainPanel lays out, so wrapped rows stay
		// aligned.
		m_UIWrapContent.IsChangeScale = true;
		m_UIWrapContent.onInitializeItem = ResetShowItem;
		m_UIWrapContent.itemSize = 210;
		UpdateRewardPanel();
		SelectDefalutType();
		UpdateRedPoint();
	}

	/// <summary>
	/// Opens the tab of the first ready bond in table order, skipping bonds that are already
	/// activated or missing a card. For example, if the first ready bond has InitQuality 4,
	/// TypeBtnClick3 opens tab 2. With no ready bond the quality-6 tab opens.
	/// </summary>
	private void SelectDefalutType()
	{
		int jiBanIndex = 0;
		while (true)
		{
			if (jiBanIndex < JiBanBases.Count)
			{
				if (m_cardGameData.GetJiBanLevel(JiBanBases[jiBanIndex].ID) != 0)
				{
					jiBanIndex++;
					continue;
				}
				int ownedCount = 0;
				int cardCount = 0;
				for (int i = 0; i < JiBanBases[jiBanIndex].CardIDListLength; i++)
				{
					// -1 marks an empty card slot and counts as neither needed nor owned, so a
					// bond with no cards at all counts as ready.
					if (JiBanBases[jiBanIndex].GetCardIDList(i) != -1)
					{
						cardCount++;
						if (m_cardGameData.GetCardLevel(JiBanBases[jiBanIndex].GetCardIDList(i)) > 0)
						{
							ownedCount++;
						}
					}
				}
				if (cardCount != ownedCount)
				{
					jiBanIndex++;
					continue;
				}
				switch (JiBanBases[jiBanIndex].InitQuality)
				{
				case 6:
					TypeBtnClick1();
					break;
				case 5:
					TypeBtnClick2();
					break;
				case 4:
					TypeBtnClick3();
					break;
				case 3:
					TypeBtnClick4();
					break;
				case 2:
					TypeBtnClick5();
					break;
				}
				break;
			}
			TypeBtnClick1();
			break;
		}
	}

	/// <summary>
	/// The selected tab gets sprite MLD_19 and shows its LabelSelect child; the others get MLD_18
	/// and LabelUnSelect. Each tab sprite needs both children under those names.
	/// </summary>
	private void UpdateBtnState()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			if (i == SelectType)
			{
				UIManager.SetSprite(buttonsType[i], "MLD_19");
				buttonsType[i].transform.Find("LabelUnSelect").gameObject.SetActive(false);
				buttonsType[i].transform.Find("LabelSelect").gameObject.SetActive(true);
			}
			else
			{
				UIManager.SetSprite(buttonsType[i], "MLD_18");
				buttonsType[i].transform.Find("LabelUnSelect").gameObject.SetActive(true);
				buttonsType[i].transform.Find("LabelSelect").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Each tab click plays the same sound, records the tab and restyles the tabs, then rebuilds
	/// its quality's list before redrawing the rows.
	/// </summary>
	private void TypeBtnClick1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SelectType = 0;
		UpdateBtnState();
		InitShowJiBanListData(6);
		InitMainPanel();
	}

	private void TypeBtnClick2()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SelectType = 1;
		UpdateBtnState();
		InitShowJiBanListData(5);
		InitMainPanel();
	}

	private void TypeBtnClick3()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SelectType = 2;
		UpdateBtnState();
		InitShowJiBanListData(4);
		InitMainPanel();
	}

	private void TypeBtnClick4()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SelectType = 3;
		UpdateBtnState();
		InitShowJiBanListData(3);
		InitMainPanel();
	}

	private void TypeBtnClick5()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		SelectType = 4;
		UpdateBtnState();
		InitShowJiBanListData(2);
		InitMainPanel();
	}

	/// <summary>
	/// Builds the list in two passes: first the ready bonds, then every other bond of that quality
	/// in table order, so each bond appears once with the ready ones on top. For example, bonds A
	/// (activated), B (ready) and C (missing a card) give B, A, C.
	/// </summary>
	private void InitShowJiBanListData(int type)
	{
		ShowJiBanList.Clear();
		for (int i = 0; i < JiBanBases.Count; i++)
		{
			if (JiBanBases[i].InitQuality == type && m_cardGameData.GetJiBanLevel(JiBanBases[i].ID) == 0)
			{
				int ownedCount = 0;
				int cardCount = 0;
				for (int j = 0; j < JiBanBases[i].CardIDListLength; j++)
				{
					if (JiBanBases[i].GetCardIDList(j) != -1)
					{
						cardCount++;
						if (m_cardGameData.GetCardLevel(JiBanBases[i].GetCardIDList(j)) > 0)
						{
							ownedCount++;
						}
					}
				}
				if (cardCount == ownedCount)
				{
					ShowJiBanList.Add(JiBanBases[i]);
				}
			}
		}
		for (int k = 0; k < JiBanBases.Count; k++)
		{
			if (JiBanBases[k].InitQuality == type && !ShowJiBanList.Contains(JiBanBases[k]))
			{
				ShowJiBanList.Add(JiBanBases[k]);
			}
		}
	}

	/// <summary>
	/// Resets the scroll view and clip offset to the top, then hides every pooled row and stacks
	/// the rows 210 apart (0, -210, -420...).
	/// </summary>
	private void InitMainPanel()
	{
		m_UIScrollView.transform.localPosition = Vector3.zero;
		m_UIScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		for (int i = 0; i < m_UIWrapContentTr.childCount; i++)
		{
			Transform child = m_UIWrapContentTr.GetChild(i);
			child.gameObject.SetActive(false);
			child.transform.localPosition = new Vector3(0f, i * -210, 0f);
		}
		// Rows run downward, so the wrap content's real indices go from 0 to -(Count-1); for
		// example, 7 bonds give minIndex -6 and maxIndex 0.
		m_UIWrapContent.minIndex = -ShowJiBanList.Count + 1;
		m_UIWrapContent.maxIndex = 0;
		// Fills the first three rows directly, reusing pooled children and adding rows from the
		// prefab when fewer exist; ResetShowItem fills later rows while the list scrolls.
		for (int itemIndex = 0; itemIndex < 3; itemIndex++)
		{
			GameObject jiBanItemObj;
			if (itemIndex < m_UIWrapContentTr.childCount)
			{
				jiBanItemObj = m_UIWrapContentTr.GetChild(itemIndex).gameObject;
			}
			else
			{
				jiBanItemObj = NGUITools.AddChild(m_UIWrapContent.gameObject, m_CardRankJiBanItemPrefab, false);
			}
			// Gives the row's BgContainer a drag component tied to this scroll view, added once,
			// so dragging a row scrolls the list.
			if (jiBanItemObj.transform.Find("BgContainer").GetComponent<UIDragScrollView>() == null)
			{
				jiBanItemObj.transform.Find("BgContainer").gameObject.AddComponent<UIDragScrollView>().scrollView = m_UIScrollView;
			}
			this.CheckAndAddComp<CardRankJiBanItem>(jiBanItemObj, true, null).Init(ShowJiBanList[itemIndex].ID);
			jiBanItemObj.name = ShowJiBanList[itemIndex].ID.ToString();
			jiBanItemObj.SetActive(true);
		}
		int unlockedCount = 0;
		for (int i = 0; i < ShowJiBanList.Count; i++)
		{
			if (m_cardGameData.GetJiBanLevel(ShowJiBanList[i].ID) > 0)
			{
				unlockedCount++;
			}
		}
		// String 171037 is used when every bond on the tab is activated, otherwise 171023; both
		// receive the activated and total counts, for example 3 and 8.
		if (unlockedCount == ShowJiBanList.Count)
		{
			UIManager.SetLabel(m_UnLockCountLabel, StrDictionary.GetClientDictionaryString(171037, unlockedCount, ShowJiBanList.Count));
		}
		else
		{
			UIManager.SetLabel(m_UnLockCountLabel, StrDictionary.GetClientDictionaryString(171023, unlockedCount, ShowJiBanList.Count));
		}
		m_UIScrollView.ResetPosition();
	}

	/// <summary>
	/// Wrap-content callback. It maps realIndex (0 or negative here) to a list position by its
	/// absolute value, so realIndex -4 gives row 4. Positions at or past the last entry are taken
	/// modulo Count: with 5 bonds, -6 becomes 1 and -4 stays 4.
	/// </summary>
	private void ResetShowItem(GameObject go, int wrapIndex, int realIndex)
	{
		if (realIndex >= 0)
		{
			index = realIndex;
		}
		else
		{
			index = realIndex * -1;
		}
		if (index >= ShowJiBanList.Count - 1)
		{
			index %= ShowJiBanList.Count;
		}
		if (ShowJiBanList.Count > index)
		{
			this.CheckAndAddComp<CardRankJiBanItem>(go, true, null).Init(ShowJiBanList[index].ID);
			go.name = ShowJiBanList[index].ID.ToString();
			go.SetActive(true);
		}
	}

	/// <summary>
	/// Counts activated bonds across all qualities, then lays out the reward rows with unclaimed
	/// rewards first and claimed ones after. For example, rewards 1..5 with 2 and 4 claimed show as
	/// 1, 3, 5, 2, 4, and NotHaveCount is 3.
	/// </summary>
	private void UpdateRewardPanel()
	{
		int activatedCount = 0;
		for (int i = 0; i < JiBanBases.Count; i++)
		{
			if (m_cardGameData.GetJiBanLevel(JiBanBases[i].ID) > 0)
			{
				activatedCount++;
			}
		}
		NotHaveCount = 0;
		alreadyGetRewardList.Clear();
		alreadyGetRewardList.AddRange(m_cardGameData.m_AlreadyGetRewardList);
		GetRewardList.Clear();
		NotGetRewardList.Clear();
		for (int j = 0; j < CardRankRewardBase.Count; j++)
		{
			if (alreadyGetRewardList.Contains(CardRankRewardBase[j].Id))
			{
				GetRewardList.Add(CardRankRewardBase[j]);
			}
			else
			{
				NotGetRewardList.Add(CardRankRewardBase[j]);
			}
		}
		NotHaveCount = NotGetRewardList.Count;
		NotGetRewardList.AddRange(GetRewardList);
		for (int k = 0; k < NotGetRewardList.Count; k++)
		{
			GameObject rewardItemObj;
			if (k < m_Grid2.GetChildList().Count)
			{
				rewardItemObj = m_Grid2Tr.GetChild(k).gameObject;
			}
			else
			{
				rewardItemObj = NGUITools.AddChild(m_Grid2.gameObject, m_CardRankJiBanRewardItem, false);
			}
			if (rewardItemObj.transform.Find("BgContainer").gameObject.GetComponent<UIDragScrollView>() == null)
			{
				rewardItemObj.transform.Find("BgContainer").gameObject.AddComponent<UIDragScrollView>().scrollView = m_UIScrollView2;
			}
			CardRankJiBanRewardItem cardRankJiBanRewardItem = this.CheckAndAddComp<CardRankJiBanRewardItem>(rewardItemObj, true, null);
			cardRankJiBanRewardItem.InitUIItemCtrl(NotGetRewardList[k]);
			cardRankJiBanRewardItem.SetConditionLabel(activatedCount, NotGetRewardList[k].ActivateLimitNum);
			// Rows before NotHaveCount are the unclaimed rewards, so only they are passed true.
			cardRankJiBanRewardItem.SetGetRewardState(k < NotHaveCount);
		}
		m_UIScrollView2.ResetPosition();
	}

	/// <summary>
	/// Clears all five red points, then lights the point of each quality that holds at least one
	/// ready bond.
	/// </summary>
	private void UpdateRedPoint()
	{
		m_RedPointOfType6.SetActive(false);
		m_RedPointOfType5.SetActive(false);
		m_RedPointOfType4.SetActive(false);
		m_RedPointOfType3.SetActive(false);
		m_RedPointOfType2.SetActive(false);
		for (int i = 0; i < JiBanBases.Count; i++)
		{
			if (m_cardGameData.GetJiBanLevel(JiBanBases[i].ID) != 0)
			{
				continue;
			}
			bool allOwned = true;
			for (int j = 0; j < JiBanBases[i].CardIDListLength; j++)
			{
				if (JiBanBases[i].GetCardIDList(j) != -1 && m_cardGameData.GetCardLevel(JiBanBases[i].GetCardIDList(j)) == 0)
				{
					allOwned = false;
				}
			}
			if (!allOwned)
			{
				continue;
			}
			// Qualities 6..3 light their point and move on to the next bond; quality 2 breaks out
			// to light its point below; any other quality lights nothing.
			switch (JiBanBases[i].InitQuality)
			{
			case 6:
				m_RedPointOfType6.SetActive(true);
				continue;
			case 5:
				m_RedPointOfType5.SetActive(true);
				continue;
			case 4:
				m_RedPointOfType4.SetActive(true);
				continue;
			case 3:
				m_RedPointOfType3.SetActive(true);
				continue;
			case 2:
				break;
			default:
				continue;
			}
			m_RedPointOfType2.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the unlock count label when it is active; InitMainPanel only sets its text, never its
	/// visibility.
	/// </summary>
	public void DisableUnLockCountLabel()
	{
		if (m_UnLockCountLabel.gameObject.activeSelf)
		{
			m_UnLockCountLabel.gameObject.SetActive(false);
		}
	}
}
