/*
 * Drives a reward-recovery panel: it builds one row per eligible table entry that still has
 * recoverable counts, lets the player switch between a high-cost mode (nStage 1) and a low-cost
 * mode (nStage 2), and sends one batch request after a confirm box. Awake binds the widgets,
 * creates the itemRoot01 node and calls OnEnable, which subscribes to Event_UpdataFindRewardInfo
 * and refreshes both the list and the side entry button. GetFindList is the shared filter used by
 * the list, the money check and the batch button, so all three agree on which entries count.
 * Per-entry counts come from mission data split as value/100 and value%100, for normal and VIP ids
 * alike.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class FindRewardPanel : ComponentBase
{
	private UIGrid m_FindGrid;
	private UIScrollView m_FindScrollView;
	private GameObject m_NoActivitySprite;
	private GameObject m_ActivitySprite;
	private GameObject m_FindRewardTag;
	private GameObject m_HighObj;
	private GameObject m_LowObj;
	private GameObject m_LowLevelObj;
	private GameObject m_HighLevelObj;
	private int nStage;
	private GameObject itemRoot01;
	private FindExpBallPanel m_FindExpPanel = null;
	private GameObject m_FindExpPanelObj;
	private GameObject m_FindBtnRedPoint;

	//灵珠二级入口坐标
	private int m_LowFindWayPosX = 226;
	private int m_HeightFindWayPosX = 82;
	private GameObject m_FindWayRoot;

	private UISprite m_Sp_AllBtnBg;
	private UIButton m_Btn_AllBtn;

	/// <summary>
	/// Binds fields by fixed index in the attribute lists, so the prefab's list order must match;
	/// buttons 0 to 3 are wired to high mode, low mode, the exp-ball entry and batch find.
	/// </summary>
	private void InitAttr()
	{
		AttributeList attrList = GetAttrList();
		m_FindGrid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
		m_FindScrollView = attrList.m_lstGameObj[1].GetComponent<UIScrollView>();
		m_NoActivitySprite = attrList.m_lstGameObj[2];
		m_ActivitySprite = attrList.m_lstGameObj[3];
		m_FindRewardTag = attrList.m_lstGameObj[4];
		m_HighObj = attrList.m_lstGameObj[5];
		m_LowObj = attrList.m_lstGameObj[6];
		m_LowLevelObj = attrList.m_lstGameObj[7];
		m_HighLevelObj = attrList.m_lstGameObj[8];
		m_FindExpPanelObj = attrList.m_lstGameObj[9];
		m_FindBtnRedPoint = attrList.m_lstGameObj[10];
		m_FindWayRoot = attrList.m_lstGameObj[11];
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickHighFind));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickLowFind));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickFindExpBtn));
		m_Btn_AllBtn = attrList.m_lstUIButton[3];
		m_Btn_AllBtn.onClick.Add(new EventDelegate(OnClickAllFindBtn));
		m_Sp_AllBtnBg = m_Btn_AllBtn.GetComponent<UISprite>();
	}

	public override void Awake()
	{
		InitAttr();
		// Guarded so a repeated Awake does not create a second node; itemRoot01 is the extra root
		// passed to HideChildren and GetChild when rows are rebuilt.
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
		// Calls OnEnable directly so the event subscription and first refresh happen as part of
		// Awake.
		OnEnable();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataFindRewardInfo, UpdateFindRewardPanel);
		UpdateFindReward();
		UpdateFindExpBtn();
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataFindRewardInfo, UpdateFindRewardPanel);
	}

	public override void OnDestroy()
	{
		// Unsubscribing here too keeps the event from calling UpdateFindRewardPanel on a destroyed
		// panel.
		OnDisable();
	}

	/// <summary>
	/// Shows the empty sprite when every mission data id in 751..780 and 161..190 is zero and no
	/// exp ball can be found; otherwise picks the starting mode and rebuilds. Example: if
	/// IsCheckBindMoney returns true, low mode's "True" child is lit, nStage becomes 2 and rows
	/// show low-cost prices.
	/// </summary>
	private void UpdateFindReward()
	{
		nStage = 1;
		bool hasFindData = false;
		for (int i = 751; i <= 780; i++)
		{
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) != 0)
			{
				hasFindData = true;
			}
		}
		for (int j = 161; j <= 190; j++)
		{
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)j) != 0)
			{
				hasFindData = true;
			}
		}
		bool canFindExpBall = GameManager.gameManager.PlayerDataPool.FindExpBallData.CheckFindExpBall(false, false);
		if (!hasFindData && !canFindExpBall)
		{
			m_NoActivitySprite.SetActive(value: true);
			m_ActivitySprite.SetActive(value: false);
			return;
		}
		// Low mode is preselected only when some entry is affordable at LowCost but not at
		// HighCost from money type 21 or money type 1; otherwise high mode is the default.
		bool active = IsCheckBindMoney();
		m_HighObj.transform.Find("True").gameObject.SetActive(!active);
		m_LowObj.transform.Find("True").gameObject.SetActive(active);
		m_NoActivitySprite.SetActive(value: false);
		m_ActivitySprite.SetActive(value: true);
		nStage = ((!active) ? 1 : 2);
		InitFindReward();
	}

	/// <summary>
	/// Returns true at the first listed entry that has recoverable counts, whose HighCost exceeds
	/// money type 21 and money type 1 each taken alone, and whose LowCost money type 2 covers.
	/// Example: HighCost 50, LowCost 10, balances 30, 40 and 10 give true.
	/// </summary>
	private bool IsCheckBindMoney()
	{
		List<FB_FindRewardClass> findList = GetFindList();
		for (int i = 0; i < findList.Count; i++)
		{
			FB_FindRewardBase dataById = FB_FindRewardBaseProvider.Instance.GetDataById(findList[i].BaseID);
			if (dataById != null)
			{
				int findData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.MDId);
				// Mission data packs two values: value/100 and value%100, the latter passed on as
				// findTimes. Example: 305 splits into 3 and 5.
				int num = findData / 100;
				int findTimes = findData % 100;
				int vipFindData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.VipMDId);
				int num3 = vipFindData / 100;
				int vipFindTimes = vipFindData % 100;
				if (num + num3 != 0 && findTimes + vipFindTimes != 0 && GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(21) < dataById.HighCost && GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1) < dataById.HighCost && GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(2) >= dataById.LowCost)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Filters the class table by job-change level, then by one of three gates: entries with MinLvl
	/// and CSLvl both -1 use their first activity's JoinLimit, entries with MinLvl set use the
	/// MinLvl..MaxLvl range, the rest need CSLvl equal to GetTianDaoShengYuanMax. The level
	/// compared is mission data 750 modulo 10000, so 1230045 yields 45.
	/// </summary>
	private List<FB_FindRewardClass> GetFindList()
	{
		List<FB_FindRewardClass> resultList = new List<FB_FindRewardClass>();
		List<FB_FindRewardClass> listData = FB_FindRewardClassProvider.Instance.ListData;
		int changeJobLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel;
		List<int> stageTypeStarNum = GameManager.gameManager.PlayerDataPool.m_combatPetData.m_StageTypeStarNum;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_FindRewardClass fB_FindRewardClass = listData[i];
			if (fB_FindRewardClass == null)
			{
				continue;
			}
			if (fB_FindRewardClass.ChangeJobLimit == -1 || changeJobLevel >= fB_FindRewardClass.ChangeJobLimit)
			{
				// Entry ID 101 is dropped when the combat-pet star list is null or empty.
				if (fB_FindRewardClass.ID == 101 && (stageTypeStarNum == null || stageTypeStarNum.Count <= 0))
				{
					continue;
				}
				if (fB_FindRewardClass.MinLvl == -1 && fB_FindRewardClass.CSLvl == -1)
				{
					FB_FindRewardBase findRewardBase = FB_FindRewardBaseProvider.Instance.GetDataById(fB_FindRewardClass.BaseID);
					FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(findRewardBase.GetActicityBaseIDList(0));
					if (activityBase != null && GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)750) % 10000 >= activityBase.JoinLimit)
					{
						resultList.Add(fB_FindRewardClass);
					}
				}
				else if (fB_FindRewardClass.MinLvl != -1)
				{
					if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)750) % 10000 >= fB_FindRewardClass.MinLvl && GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)750) % 10000 <= fB_FindRewardClass.MaxLvl)
					{
						resultList.Add(fB_FindRewardClass);
					}
				}
				else
				{
					// Reached only when MinLvl is -1 and CSLvl is set; the entry is kept only on
					// an exact match with the highest reached level, not for lower levels.
					if (fB_FindRewardClass.CSLvl == -1 || fB_FindRewardClass.CSLvl != GetTianDaoShengYuanMax())
					{
						continue;
					}
					resultList.Add(fB_FindRewardClass);
				}
			}
		}
		return resultList;
	}

	/// <summary>
	/// Returns the largest ID - 1 among rows whose MFIDA or MFIDS mission flag is set, or 0 when
	/// none are; flags set on rows 3 and 5 give 4.
	/// </summary>
	private int GetTianDaoShengYuanMax()
	{
		int result = 0;
		List<FB_TianDaoShengYuan> listData = FB_TianDaoShengYuanProvider.Instance.ListData;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_TianDaoShengYuan fB_TianDaoShengYuan = listData[i];
			bool missionFlagById = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)fB_TianDaoShengYuan.MFIDA);
			int tianDaoLevel = fB_TianDaoShengYuan.ID - 1;
			if (missionFlagById && result < tianDaoLevel)
			{
				result = tianDaoLevel;
			}
			if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)fB_TianDaoShengYuan.MFIDS) && result < tianDaoLevel)
			{
				result = tianDaoLevel;
			}
		}
		return result;
	}

	/// <summary>
	/// Rebuilds rows for the current nStage: hides existing children, gets a child for each entry
	/// with non-zero totals and passes the split counts to FindReward.Init. Rows are named by their
	/// index in the filtered list, not by table ID.
	/// </summary>
	private void InitFindReward()
	{
		List<FB_FindRewardClass> findList = GetFindList();
		NGUITools.HideChildren(m_FindGrid, itemRoot01, 0);
		bool hasFindItem = false;
		for (int i = 0; i < findList.Count; i++)
		{
			FB_FindRewardBase dataById = FB_FindRewardBaseProvider.Instance.GetDataById(findList[i].BaseID);
			if (dataById == null)
			{
				continue;
			}
			int findData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.MDId);
			int num = findData / 100;
			int findTimes = findData % 100;
			int vipFindData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)dataById.VipMDId);
			int num3 = vipFindData / 100;
			int vipFindTimes = vipFindData % 100;
			// Both the /100 sum and the %100 sum of normal and VIP data must be non-zero.
			if (num + num3 != 0 && findTimes + vipFindTimes != 0)
			{
				GameObject child = NGUITools.GetChild(m_FindGrid.gameObject, itemRoot01, m_FindRewardTag);
				this.CheckAndAddComp<FindReward>(child).Init(findList[i], findTimes, nStage, vipFindTimes);
				child.name = i.ToString();
				// In low mode an entry with only VIP counts left is hidden, yet it still sets
				// hasFindItem and is still included by the batch button.
				if (nStage == 2)
				{
					if (findTimes == 0 && vipFindTimes != 0)
					{
						child.SetActive(value: false);
					}
				}
				else
				{
					// High mode re-shows every row, including those a low-mode pass hid.
					child.SetActive(value: true);
				}
				hasFindItem = true;
			}
		}
		m_FindGrid.Reposition();
		// With no row to show, the batch button is greyed and disabled.
		if (!hasFindItem)
		{
			m_Sp_AllBtnBg.color = Color.black;
			m_Btn_AllBtn.enabled = false;
		}
		else
		{
			m_Sp_AllBtnBg.color = Color.white;
			m_Btn_AllBtn.enabled = true;
		}
	}

	/// <summary>
	/// Does nothing if high mode is already lit; otherwise swaps the toggles, sets nStage to 1 and
	/// rebuilds.
	/// </summary>
	public void OnClickHighFind()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		if (!m_HighObj.transform.Find("True").gameObject.activeSelf)
		{
			m_HighObj.transform.Find("True").gameObject.SetActive(value: true);
			m_LowObj.transform.Find("True").gameObject.SetActive(value: false);
			nStage = 1;
			InitFindReward();
		}
	}

	public void OnClickLowFind()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		// Same toggle logic as high mode, mirrored, with nStage 2.
		if (!m_LowObj.transform.Find("True").gameObject.activeSelf)
		{
			m_HighObj.transform.Find("True").gameObject.SetActive(value: false);
			m_LowObj.transform.Find("True").gameObject.SetActive(value: true);
			nStage = 2;
			InitFindReward();
		}
	}

	/// <summary>
	/// Event handler: unlike UpdateFindReward it checks only ids 751..780, ignores the exp ball,
	/// keeps the current nStage and does not reactivate m_ActivitySprite before rebuilding.
	/// </summary>
	private void UpdateFindRewardPanel()
	{
		bool hasFindData = false;
		for (int i = 751; i <= 780; i++)
		{
			if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) != 0)
			{
				hasFindData = true;
			}
		}
		if (!hasFindData)
		{
			m_NoActivitySprite.SetActive(value: true);
			m_ActivitySprite.SetActive(value: false);
		}
		else
		{
			InitFindReward();
		}
	}

	//灵珠探索 入口加载/红点 
	private void UpdateFindExpBtn()
	{
		// Level 300 splits two layouts: at or above it the high-level entry and its red point are
		// shown and the root moves to x 82; below it the low-level entry shows at x 226 and the
		// red point is left as it was.
		if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 300)
		{
			if (m_LowLevelObj.activeSelf)
			{
				m_LowLevelObj.SetActive(false);
			}
			if (!m_HighLevelObj.activeSelf)
			{
				m_HighLevelObj.SetActive(true);
			}
			m_FindBtnRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.FindExpBallData.CheckFindExpBall(true, false));
			m_FindWayRoot.transform.localPosition = new Vector3(m_HeightFindWayPosX, 0, 0);
		}
		else
		{
			if (!m_LowLevelObj.activeSelf)
			{
				m_LowLevelObj.SetActive(true);
			}
			if (m_HighLevelObj.activeSelf)
			{
				m_HighLevelObj.SetActive(false);
			}
			m_FindWayRoot.transform.localPosition = new Vector3(m_LowFindWayPosX, 0, 0);
		}
	}
	//点击灵珠探索按钮
	private void OnClickFindExpBtn()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		FindExpBallData findExpBallData = GameManager.gameManager.PlayerDataPool.FindExpBallData;
		bool canFindExpBall = findExpBallData.CheckFindExpBall(false, false);
		// bFirstLogin is cleared once, firing Event_FindRedPoint and Event_UpdateActivityMenu; the
		// local red point is hidden on every click, before the availability check.
		if (findExpBallData.bFirstLogin)
		{
			findExpBallData.bFirstLogin = false;
			CEventManager.Instance.FireEvent(EEventType.Event_FindRedPoint);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateActivityMenu);
		}
		if (m_FindBtnRedPoint.activeSelf)
		{
			m_FindBtnRedPoint.SetActive(false);
		}
		if (!canFindExpBall)
		{
			MessageTipManager.ShowTips(2011);
			return;
		}
		UIAnimationUtil.AddPopUIAnimation(2, m_FindExpPanelObj);
		// The FindExpBallPanel component is added on the first open and reused afterwards through
		// SetRootObjActive.
		if (m_FindExpPanel == null)
		{
			m_FindExpPanel = this.CheckAndAddComp<FindExpBallPanel>(m_FindExpPanelObj);
		}
		else
		{
			m_FindExpPanel.SetRootObjActive(true);
		}
	}

	//一键探索
	private void OnClickAllFindBtn()
	{
		// Collects every entry with non-zero totals into one request with FindCount = findTimes +
		// vipFindTimes and totals the price for the current mode. Low mode charges LowCost per
		// count; high mode charges HighCost per count, plus the first CountMax of the linked
		// mop-up row when only VIP counts remain. Example: HighCost 20, CountMax 30, counts 0 + 2
		// give 100.
		List<FB_FindRewardClass> findList = GetFindList();
		List<FindRewardUnit> vUnitLlist = new List<FindRewardUnit>();
		int totalCost = 0;

		for (int i = 0; i < findList.Count; i++)
		{
			FB_FindRewardBase findRewardBase = FB_FindRewardBaseProvider.Instance.GetDataById(findList[i].BaseID);
			if (findRewardBase == null)
			{
				continue;
			}
			int findData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)findRewardBase.MDId);
			int num2 = findData / 100;
			int findTimes = findData % 100;
			int vipFindData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)findRewardBase.VipMDId);
			int num4 = vipFindData / 100;
			int vipFindTimes = vipFindData % 100;
			if (num2 + num4 != 0 && findTimes + vipFindTimes != 0)
			{
				int findCount = findTimes + vipFindTimes;
				FindRewardUnit findRewardUnit = new FindRewardUnit();
				findRewardUnit.TabId = findList[i].ID;
				findRewardUnit.FindCount = findCount;
				vUnitLlist.Add(findRewardUnit);
				if (nStage != 1)
				{
					totalCost += findRewardBase.LowCost * findCount;
				}
				else if (findTimes == 0 && vipFindTimes != 0)
				{
					// If any lookup in the activity, copy-scene and mop-up chain is missing, the
					// entry adds nothing to totalCost but stays in the request.
					FB_ActivityBase activityBase = FB_ActivityBaseProvider.Instance.GetDataById(findRewardBase.GetActicityBaseIDList(0));
					if (activityBase != null)
					{
						FB_CopySceneLimit copySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(activityBase.CopySceneID);
						if (copySceneLimit != null)
						{
							FB_MopUpBase mopUpBase = FB_MopUpBaseProvider.Instance.GetDataById(copySceneLimit.BuyCostID);
							if (mopUpBase != null)
							{
								totalCost += (findRewardBase.HighCost + mopUpBase.GetCountMaxList(0)) * findCount;
							}
						}
					}
				}
				else
				{
					totalCost += findRewardBase.HighCost * findCount;
				}
			}

		}
		PlayerData.MONEY money = GameManager.gameManager.PlayerDataPool.Money;
		int tipId;
		if (nStage == 1)
		{
			// High mode compares the sum of money types 21 and 1 against the total, while
			// IsCheckBindMoney tests each type alone against one entry's HighCost.
			if (money.GetMoneyByType(21) + money.GetMoneyByType(1) < totalCost)
			{
				MessageTipManager.ShowTips(36021);
				return;
			}
			tipId = 36027;
		}
		else
		{
			if (money.GetMoneyByType(2) < totalCost)
			{
				MessageTipManager.ShowTips(36022);
				return;
			}
			tipId = 36028;
		}
		// The callback reads nStage when OK is pressed, not when the box opens, while vUnitLlist
		// is the list built in this call.
		MessageBoxLogic.OnOKClickParam clickParam = delegate (object o)
		{
			CG_FindRewardList cG_FindRewardList = new CG_FindRewardList();
			cG_FindRewardList.FindType = nStage;
			cG_FindRewardList.FindList.AddRange(vUnitLlist);
			NetworkSystem.Instance.SendMessage(cG_FindRewardList);
		};
		// The tip text is formatted with totalCost.
		MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(tipId, totalCost), null, clickParam, null, null, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
	}

}
