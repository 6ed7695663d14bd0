/*
 * Drives the guild formation upgrade panel: it lists the player's formations from index 1 upward,
 * shows the selected one's level, current attribute, bonus before and after the next level and its
 * cost, and sends upgrade requests. Formation levels come from PlayerDataPool.GuildFormationList,
 * where position i holds the level of formation i. Both data tables are keyed as index * 1000 +
 * level, so formation 3 at level 7 reads row 3007 and its next level reads row 3008. Clicking a
 * row calls ShowFormation, and the upgrade button sends CG_UpgradePlayerFormation. The events
 * registered in OnEnable call ShowFormationUpgrade and UpdateFormation. The static alert checks
 * need no instance and are also used here for the rows' red dots.
 */
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

public class GuildFormationUpgradeUI : ComponentBase
{
	/// <summary>
	/// Formation index shown in the detail area; ShowFormation sets it and UpgradeBtnOnClick reads
	/// it as the index to upgrade.
	/// </summary>
	public int m_CurIndex;

	public UISprite m_DescIcon;

	public UILabel m_DescTitleLabel;

	public UILabel m_DescDetailLabel;

	public UILabel m_currentLabel;

	public UILabel m_currentValue;

	public UILabel m_levelCurrentValue;

	public UILabel m_levelAfterValue;

	public UILabel m_upgradeLabel;

	public UILabel m_upgradeCurrentValue;

	public UILabel m_upgradeAfterValue;

	public UISprite m_levelArrowSprite;

	public UISprite m_upgradeArrowSprite;

	public UISprite m_CoinOneSprite;

	public UISprite m_CoinTwoSprite;

	public UILabel m_CoinOneLabel;

	public UILabel m_CoinTwoLabel;

	/// <summary>
	/// Extra node created in Awake and passed to NGUITools.HideChildren and GetChild whenever the
	/// row list is rebuilt.
	/// </summary>
	private GameObject itemRoot01;

	public UIGrid m_FormationGrid;

	private UIScrollView m_FormationView;

	public GameObject m_PrefFormationListMember;

	/// <summary>
	/// Row highlighted now; it stays null until the first selection, which is how UpdateFormation
	/// knows to auto-select only once.
	/// </summary>
	private GuildFormationUnit m_currentSelectItem;

	/// <summary>
	/// Row that was selected when the last upgrade request was sent; ShowFormationUpgrade rewrites
	/// its level text even if the selection has moved since.
	/// </summary>
	private GuildFormationUnit m_itemForUpgrade;

	public UISprite m_UpgradeBtnSprite;

	public UISprite m_UpgradeBtnAlert;

	public UISprite m_UpgradeBtnManjiSprite;

	/// <summary>
	/// Copy of GuildFormationList that is refreshed before each use; entry 0 never gets a row.
	/// </summary>
	public List<int> m_FormationList = new List<int>();

	/// <summary>
	/// Keeps the click sound off for the automatic first selection made by UpdateFormation.
	/// </summary>
	private bool IsFirst = true;

	/// <summary>
	/// Rows in display order, so m_FormationUnitList[i] shows formation i + 1.
	/// </summary>
	private List<GuildFormationUnit> m_FormationUnitList = new List<GuildFormationUnit>();

	private string m_EffectName = "WSUIeffect/WS_UI_shili_01";

	/// <summary>
	/// Set as a side effect of GetAttrByType; when true, the bonus values are shown as PersonAttr /
	/// 100 followed by a percent sign.
	/// </summary>
	private bool numPercentMark;

	private UICommonTitle m_title;

	/// <summary>
	/// Binds widgets by their position in the AttributeList, so the prefab's list order must match
	/// these indices. It then sets up the title bar, the upgrade button handler and the extra row
	/// node, builds the list, and calls OnEnable to register the event handlers.
	/// </summary>
	public override void Awake()
	{
		m_PrefFormationListMember = transform.Find("FormationList/ScrollList/GuildFormationUnit").gameObject;
		AttributeList attrList = transform.GetComponent<AttributeList>();
		m_DescIcon = attrList.m_lstGameObj[0].GetComponent<UISprite>();
		m_DescTitleLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
		m_DescDetailLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
		m_currentLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
		m_currentValue = attrList.m_lstGameObj[4].GetComponent<UILabel>();
		m_levelCurrentValue = attrList.m_lstGameObj[5].GetComponent<UILabel>();
		m_levelAfterValue = attrList.m_lstGameObj[6].GetComponent<UILabel>();
		m_upgradeLabel = attrList.m_lstGameObj[7].GetComponent<UILabel>();
		m_upgradeCurrentValue = attrList.m_lstGameObj[8].GetComponent<UILabel>();
		m_upgradeAfterValue = attrList.m_lstGameObj[9].GetComponent<UILabel>();
		m_levelArrowSprite = attrList.m_lstGameObj[10].GetComponent<UISprite>();
		m_upgradeArrowSprite = attrList.m_lstGameObj[11].GetComponent<UISprite>();
		m_CoinOneSprite = attrList.m_lstGameObj[12].GetComponent<UISprite>();
		m_CoinTwoSprite = attrList.m_lstGameObj[13].GetComponent<UISprite>();
		m_CoinOneLabel = attrList.m_lstGameObj[14].GetComponent<UILabel>();
		m_CoinTwoLabel = attrList.m_lstGameObj[15].GetComponent<UILabel>();
		m_FormationGrid = attrList.m_lstGameObj[16].GetComponent<UIGrid>();
		m_PrefFormationListMember = attrList.m_lstGameObj[17];
		m_UpgradeBtnSprite = attrList.m_lstGameObj[18].GetComponent<UISprite>();
		m_UpgradeBtnAlert = attrList.m_lstGameObj[20].GetComponent<UISprite>();
		m_UpgradeBtnManjiSprite = attrList.m_lstGameObj[21].GetComponent<UISprite>();
		m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[22]);
		m_title.Init(169, true, false, MONEYTYPE.MONEY_COIN, MONEYTYPE.MONEY_GUILDCONTRIBUTION, MONEYTYPE.MONEY_GLODEN, MONEYTYPE.MONEY_NONE);
		m_FormationView = attrList.m_lstGameObj[23].GetComponent<UIScrollView>();
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(UpgradeBtnOnClick));
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		UpdateFormation();
		OnEnable();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowFormation, (System.Action<int>)ShowFormationUpgrade);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFormation, (System.Action)UpdateFormation);
	}

	/// <summary>
	/// Fires Event_UpdateInheritMission, then removes the handlers using the same delegate casts
	/// that OnEnable registered them with.
	/// </summary>
	public override void OnDisable()
	{
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateInheritMission, null);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowFormation, (System.Action<int>)ShowFormationUpgrade);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFormation, (System.Action)UpdateFormation);
	}

	/// <summary>
	/// Rebuilds the rows from current data: it hides the old rows, then gets one row per formation
	/// starting at index 1, so a list of n entries yields n - 1 rows.
	/// </summary>
	public void UpdateFormation()
	{
		if (m_FormationGrid.transform.childCount != 0)
		{
			NGUITools.HideChildren(m_FormationGrid, itemRoot01, 0);
		}
		m_FormationList.Clear();
		m_FormationUnitList.Clear();
		m_FormationList.AddRange(GameManager.gameManager.PlayerDataPool.GuildFormationList);
		for (int i = 1; i < m_FormationList.Count; i++)
		{
			GameObject child = NGUITools.GetChild(m_FormationGrid.gameObject, itemRoot01, m_PrefFormationListMember);
			GuildFormationUnit guildFormationUnit = CheckAndAddComp<GuildFormationUnit>(child);
			guildFormationUnit.SetFormationList(m_FormationList[i], i);
			UIEventListener.Get(child).onClick = MailListMemberOnClick;
			m_FormationUnitList.Add(guildFormationUnit);
			// The first row is selected automatically only while nothing is selected; later
			// rebuilds keep the existing m_currentSelectItem reference.
			if (m_currentSelectItem == null && i == 1)
			{
				MailListMemberOnClick(child);
			}
		}
		// Repositioning the grid and resetting the scroll view after all rows exist lays the rows
		// out and returns the view to its start.
		m_FormationGrid.Reposition();
		m_FormationView.ResetPosition();
	}

	/// <summary>
	/// Row click handler, also called directly for the first row. It resets the previous row's
	/// background and redraws it with SetFormationList, then marks the clicked row and shows its
	/// formation; with null it only clears the old selection.
	/// </summary>
	private void MailListMemberOnClick(GameObject go)
	{
		if (!IsFirst)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		}
		IsFirst = false;
		if (m_currentSelectItem != null)
		{
			m_currentSelectItem.m_selectedBg.SetActive(false);
			m_currentSelectItem.m_unSelectedBg.SetActive(true);
			int formationIndex = m_currentSelectItem.m_FormationIndex;
			m_currentSelectItem.SetFormationList(m_FormationList[formationIndex], formationIndex);
		}
		if (go != null)
		{
			GuildFormationUnit guildFormationUnit = CheckAndAddComp<GuildFormationUnit>(go);
			if (guildFormationUnit != null)
			{
				m_currentSelectItem = guildFormationUnit;
				guildFormationUnit.m_selectedBg.SetActive(true);
				guildFormationUnit.m_unSelectedBg.SetActive(false);
				m_currentSelectItem.m_NameLabel.color = Utils.GetColorByString("2D303C");
				ShowFormation(guildFormationUnit.m_FormationIndex);
			}
		}
	}

	/// <summary>
	/// Handler for Event_ShowFormation, given a formation index. It plays the icon effect, then
	/// fully redraws if that index is the one being shown. Otherwise it only rewrites the level
	/// text of m_itemForUpgrade and the alert dots, and the detail area stays on the selected
	/// formation.
	/// </summary>
	public void ShowFormationUpgrade(int index)
	{
		EffectManager.Instance.CreateEffect(m_EffectName, m_DescIcon.gameObject, 0, m_EffectName, 5000, null, false);
		if (m_currentSelectItem.m_FormationIndex == index)
		{
			ShowFormation(index);
			return;
		}
		m_FormationList.Clear();
		m_FormationList.AddRange(GameManager.gameManager.PlayerDataPool.GuildFormationList);
		if (FB_GuildFormationTypeNewProvider.Instance.GetDataById(index * 1000) == null)
		{
			LogModule.DebugLog("表FB_GuildFormationTypeNew中的ID為" + index * 1000 + "的字段缺失");
		}
		else if (m_itemForUpgrade != null)
		{
			StringBuilder stringBuilder = MyStrBuilder.Get();
			stringBuilder.Append(StrDictionary.GetClientDictionaryString(1663086));
			stringBuilder.Append(" ");
			stringBuilder.Append(m_FormationList[index]);
			string s = stringBuilder.ToString();
			MyStrBuilder.Recycle(stringBuilder);
			m_itemForUpgrade.m_LevelLabel.text = s;
			for (int i = 0; i < m_FormationUnitList.Count; i++)
			{
				// Row i shows formation i + 1, hence the offset into m_FormationList.
				m_FormationUnitList[i].m_Alert.SetActive(CheckGuildFormationAlertByIndex(m_FormationList[i + 1], i + 1));
			}
		}
	}

	/// <summary>
	/// Fills the detail area for one formation index. It needs type row index * 1000 and base row
	/// index * 1000 + level, and if either is missing it only logs. On success it ends by firing
	/// the alert refresh events so that other red dots follow the new data.
	/// </summary>
	public void ShowFormation(int index)
	{
		m_CurIndex = index;
		m_FormationList.Clear();
		m_FormationList.AddRange(GameManager.gameManager.PlayerDataPool.GuildFormationList);
		FB_GuildFormationTypeNew typeData = FB_GuildFormationTypeNewProvider.Instance.GetDataById(index * 1000);
		FB_GuildFormationBase formationData = FB_GuildFormationBaseProvider.Instance.GetDataById(index * 1000 + m_FormationList[index]);
		if (typeData == null)
		{
			LogModule.DebugLog("表FB_GuildFormationTypeNew中的ID為" + index * 1000 + "的字段缺失");
		}
		else if (formationData == null)
		{
			LogModule.DebugLog("表FB_GuildFormationBase中的ID為" + (index * 1000 + m_FormationList[index]) + "的字段缺失");
		}
		else
		{
			if (m_currentSelectItem != null)
			{
				// Below the type's level limit, the row shows the required level in the warning
				// color instead of its formation level.
				if (Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level < typeData.LevelLimit)
				{
					m_currentSelectItem.m_LevelLabel.text = Utils.GetLvlString(typeData.LevelLimit) + StrDictionary.GetClientDictionaryString(1663085);
					m_currentSelectItem.m_LevelLabel.color = Utils.GetColorByString("FF5D6B");
				}
				else
				{
					StringBuilder stringBuilder = MyStrBuilder.Get();
					stringBuilder.Append(StrDictionary.GetClientDictionaryString(1663086));
					stringBuilder.Append(" ");
					stringBuilder.Append(m_FormationList[index]);
					string levelText = stringBuilder.ToString();
					MyStrBuilder.Recycle(stringBuilder);
					m_currentSelectItem.m_LevelLabel.text = levelText;
					m_currentSelectItem.m_LevelLabel.color = Utils.GetColorByString("2D303C");
				}
			}
			for (int i = 0; i < m_FormationUnitList.Count; i++)
			{
				m_FormationUnitList[i].m_Alert.SetActive(CheckGuildFormationAlertByIndex(m_FormationList[i + 1], i + 1));
			}
			m_DescIcon.spriteName = typeData.Icon;
			m_DescTitleLabel.text = typeData.Name;
			m_DescDetailLabel.text = StrDictionary.GetClientDictionaryString(typeData.FormationDesc);
			m_levelCurrentValue.text = m_FormationList[index].ToString();
			m_levelCurrentValue.color = Utils.GetColorByString("FBFFFF");
			m_currentLabel.text = StrDictionary.GetClientDictionaryString(formationData.CurrID);
			m_upgradeLabel.text = StrDictionary.GetClientDictionaryString(formationData.DictID);
			// GetAttrByType must run before the bonus values are formatted, because it sets
			// numPercentMark for this attribute type. For example, a PersonAttr of 250 with the
			// flag set is shown as 2.5%.
			m_currentValue.text = GetAttrByType((EPropertyType)formationData.AttrType).ToString();
			if (numPercentMark)
			{
				m_upgradeCurrentValue.text = formationData.PersonAttr / 100f + "%";
			}
			else
			{
				m_upgradeCurrentValue.text = formationData.PersonAttr.ToString();
			}
			// The next level's row decides whether an upgrade exists. Without it, the after values
			// and arrows are hidden and the upgrade button is replaced by m_UpgradeBtnManjiSprite.
			FB_GuildFormationBase nextFormationData = FB_GuildFormationBaseProvider.Instance.GetDataById(m_CurIndex * 1000 + m_FormationList[m_CurIndex] + 1);
			if (nextFormationData != null)
			{
				m_levelAfterValue.text = (m_FormationList[index] + 1).ToString();
				if (numPercentMark)
				{
					m_upgradeAfterValue.text = nextFormationData.PersonAttr / 100f + "%";
				}
				else
				{
					m_upgradeAfterValue.text = nextFormationData.PersonAttr.ToString();
				}
				m_levelArrowSprite.gameObject.SetActive(true);
				m_upgradeArrowSprite.gameObject.SetActive(true);
				m_UpgradeBtnSprite.gameObject.SetActive(true);
				// The button's red dot mirrors the selected row's alert, which the loop above has
				// just set.
				m_UpgradeBtnAlert.gameObject.SetActive(m_currentSelectItem.m_Alert.activeSelf);
				m_UpgradeBtnManjiSprite.gameObject.SetActive(false);
			}
			else
			{
				m_levelAfterValue.text = "";
				m_upgradeAfterValue.text = "";
				m_levelArrowSprite.gameObject.SetActive(false);
				m_upgradeArrowSprite.gameObject.SetActive(false);
				m_UpgradeBtnSprite.gameObject.SetActive(false);
				m_UpgradeBtnManjiSprite.gameObject.SetActive(true);
			}
			// Shows only the first cost entry whose type is not -1; any later entries are not
			// displayed.
			for (int j = 0; j < formationData.CostTypeListLength; j++)
			{
				if (formationData.GetCostTypeList(j) != -1)
				{
					m_CoinOneSprite.spriteName = Utils.GetMoneyIcon((MONEYTYPE)formationData.GetCostTypeList(j));
					m_CoinOneLabel.text = SetCostCoinColor(formationData.GetCostMoneyList(j));
					break;
				}
			}
			// The second coin sprite copies the first one, while its label shows guild money
			// through SetMoneyCount.
			m_CoinTwoSprite.spriteName = m_CoinOneSprite.spriteName;
			SetMoneyCount(m_CoinTwoLabel, MONEYTYPE.MONEY_GUILDMONEY);
			CEventManager.Instance.FireEvent(EEventType.Event_RefreshGuildFormationAlert, null);
			CEventManager.Instance.FireEvent(EEventType.Event_ChangeGuildChooseTabRed, null);
		}
	}

	/// <summary>
	/// Prefixes the cost with an NGUI color tag: one color when money of type 9 is below the cost,
	/// and another color otherwise.
	/// </summary>
	private string SetCostCoinColor(int cost)
	{
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(9) < cost)
		{
			return "[FF5D6B]" + cost;
		}
		return "[FBFFFF]" + cost;
	}

	/// <summary>
	/// Sends the upgrade request for m_CurIndex when it is at least 1 and the player meets the
	/// type's level limit; below the limit it shows tip 3554 instead. The selected row is stored in
	/// m_itemForUpgrade before sending, so ShowFormationUpgrade targets the row that was upgraded.
	/// </summary>
	public void UpgradeBtnOnClick()
	{
		if (m_CurIndex >= 1)
		{
			FB_GuildFormationTypeNew dataById = FB_GuildFormationTypeNewProvider.Instance.GetDataById(m_CurIndex * 1000);
			if (dataById != null)
			{
				if (Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level < dataById.LevelLimit)
				{
					MessageTipManager.ShowTips(3554);
				}
				else
				{
					CG_UpgradePlayerFormation cG_UpgradePlayerFormation = new CG_UpgradePlayerFormation();
					cG_UpgradePlayerFormation.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
					cG_UpgradePlayerFormation.FormationIndex = m_CurIndex;
					m_itemForUpgrade = m_currentSelectItem;
					NetworkSystem.Instance.SendMessage(cG_UpgradePlayerFormation);
				}
			}
			else
			{
				LogModule.DebugLog("表FB_GuildFormationTypeNew中的ID為" + m_CurIndex * 1000 + "的字段缺失");
			}
		}
	}

	public void IntroduceBtnOnClick()
	{
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString_WithNameSex(3522), StrDictionary.GetClientDictionaryString(3521));
	}

	public void CloseBtnOnClick()
	{
		UIManager.CloseUI(169);
	}

	/// <summary>
	/// Writes a money total in short form: it divides by the largest matching step using integer
	/// division and appends a dictionary unit string. For example, 250,000,000 gives 2 plus string
	/// 1663032, and 5,000,000 passes the 1,000,000 test, is divided by 10,000 and gives 500 plus
	/// string 1663033. Amounts below 1,000,000 are shown unchanged.
	/// </summary>
	private void SetMoneyCount(UILabel label, MONEYTYPE eMoney)
	{
		long moneyByType = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)eMoney);
		if (moneyByType / 10000000000000000L > 0)
		{
			moneyByType /= 10000000000000000L;
			label.text = moneyByType + StrDictionary.GetClientDictionaryString(1663030);
		}
		else if (moneyByType / 1000000000000 > 0)
		{
			moneyByType /= 1000000000000L;
			label.text = moneyByType + StrDictionary.GetClientDictionaryString(1663031);
		}
		else if (moneyByType / 100000000 > 0)
		{
			moneyByType /= 100000000;
			label.text = moneyByType + StrDictionary.GetClientDictionaryString(1663032);
		}
		else if (moneyByType / 1000000 > 0)
		{
			moneyByType /= 10000;
			label.text = moneyByType + StrDictionary.GetClientDictionaryString(1663033);
		}
		else
		{
			label.text = moneyByType.ToString();
		}
	}

	/// <summary>
	/// Returns the player's current value for the attribute type and, as a side effect, sets
	/// numPercentMark: false for the plain types and true for the BASE_ types. Any other type
	/// returns 0 and leaves the flag unchanged.
	/// </summary>
	public long GetAttrByType(EPropertyType Type)
	{
		long result = 0L;
		switch (Type)
		{
		case EPropertyType.MAX_HP:
			result = GameManager.gameManager.PlayerDataPool.AttrData.MaxHP;
			numPercentMark = false;
			break;
		case EPropertyType.PM_DEFENCE:
			result = GameManager.gameManager.PlayerDataPool.AttrData.PMDefence;
			numPercentMark = false;
			break;
		case EPropertyType.PM_ATTACK:
			result = GameManager.gameManager.PlayerDataPool.AttrData.PMAttack;
			numPercentMark = false;
			break;
		case EPropertyType.MISS:
			result = GameManager.gameManager.PlayerDataPool.AttrData.Miss;
			numPercentMark = false;
			break;
		case EPropertyType.HIT:
			result = GameManager.gameManager.PlayerDataPool.AttrData.Hit;
			numPercentMark = false;
			break;
		case EPropertyType.ELEM_ATTACK:
			result = GameManager.gameManager.PlayerDataPool.AttrData.ElemAttack;
			numPercentMark = false;
			break;
		case EPropertyType.ELEM_DEFENCE:
			result = GameManager.gameManager.PlayerDataPool.AttrData.ElemDefence;
			numPercentMark = false;
			break;
		case EPropertyType.BASE_MAX_HP:
			result = GameManager.gameManager.PlayerDataPool.AttrData.BaseMaxHp;
			numPercentMark = true;
			break;
		case EPropertyType.BASE_PM_ATTACK:
			// For BASE_PM_ATTACK the value depends on MenPai: 10 or 40 reads PAttack, 20 or 30
			// reads MAttack, and any other value leaves 0.
			if (GameManager.gameManager.PlayerDataPool.AttrData.MenPai == 10 || GameManager.gameManager.PlayerDataPool.AttrData.MenPai == 40)
			{
				result = GameManager.gameManager.PlayerDataPool.AttrData.PAttack;
			}
			if (GameManager.gameManager.PlayerDataPool.AttrData.MenPai == 20 || GameManager.gameManager.PlayerDataPool.AttrData.MenPai == 30)
			{
				result = GameManager.gameManager.PlayerDataPool.AttrData.MAttack;
			}
			numPercentMark = true;
			break;
		case EPropertyType.BASE_PM_DEFENCE:
			result = GameManager.gameManager.PlayerDataPool.AttrData.BasePMDefence;
			numPercentMark = true;
			break;
		case EPropertyType.BASE_HIT:
			result = GameManager.gameManager.PlayerDataPool.AttrData.BaseHit;
			numPercentMark = true;
			break;
		case EPropertyType.BASE_MISS:
			result = GameManager.gameManager.PlayerDataPool.AttrData.BaseMiss;
			numPercentMark = true;
			break;
		case EPropertyType.BASE_ELEM_ATTACK:
			result = GameManager.gameManager.PlayerDataPool.AttrData.ElemAttack;
			numPercentMark = true;
			break;
		case EPropertyType.BASE_ELEM_DEFENCE:
			result = GameManager.gameManager.PlayerDataPool.AttrData.ElemDefence;
			numPercentMark = true;
			break;
		}
		return result;
	}

	/// <summary>
	/// Static red-dot check over all formations from index 1. It is true when any formation has
	/// both its current and next level rows, the player meets its level limit, and every cost entry
	/// is affordable. It returns false outside a guild (GuildId of 0 or less) or when the list has
	/// fewer than two entries.
	/// </summary>
	public static bool CheckGuildFormationAlert()
	{
		bool result = false;
		if (GameManager.gameManager.PlayerDataPool.GuildId > 0)
		{
			List<int> guildFormationList = GameManager.gameManager.PlayerDataPool.GuildFormationList;
			int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
			if (guildFormationList != null && guildFormationList.Count > 1)
			{
				for (int i = 1; i < guildFormationList.Count; i++)
				{
					FB_GuildFormationBase formationData = FB_GuildFormationBaseProvider.Instance.GetDataById(i * 1000 + guildFormationList[i]);
					if (formationData != null && FB_GuildFormationBaseProvider.Instance.GetDataById(i * 1000 + guildFormationList[i] + 1) != null)
					{
						FB_GuildFormationTypeNew typeData = FB_GuildFormationTypeNewProvider.Instance.GetDataById(i * 1000);
						if (typeData != null && level >= typeData.LevelLimit)
						{
							// The flag is set only when the loop reaches the last cost entry
							// without a break, so a row with no cost entries never raises the
							// alert.
							for (int j = 0; j < formationData.CostTypeListLength; j++)
							{
								if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(formationData.GetCostTypeList(j)) < formationData.GetCostMoneyList(j))
								{
									break;
								}
								if (j == formationData.CostTypeListLength - 1)
								{
									result = true;
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Same test for a single formation, given its level and index; it returns true as soon as the
	/// last cost check passes. For example, index 2 at level 4 needs rows 2004 and 2005.
	/// </summary>
	public static bool CheckGuildFormationAlertByIndex(int level, int index)
	{
		FB_GuildFormationTypeNew typeData = FB_GuildFormationTypeNewProvider.Instance.GetDataById(index * 1000);
		if (typeData != null)
		{
			FB_GuildFormationBase formationData = FB_GuildFormationBaseProvider.Instance.GetDataById(index * 1000 + level);
			if (formationData != null && FB_GuildFormationBaseProvider.Instance.GetDataById(index * 1000 + level + 1) != null && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= typeData.LevelLimit)
			{
				for (int i = 0; i < formationData.CostTypeListLength; i++)
				{
					if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(formationData.GetCostTypeList(i)) < formationData.GetCostMoneyList(i))
					{
						break;
					}
					if (i == formationData.CostTypeListLength - 1)
					{
						return true;
					}
				}
			}
		}
		return false;
	}
}
