/*
 * Shows two ways to recover missed experience: from missions, paid with currency type 1, and from
 * monsters, which depends on VIP level. Awake binds widgets by list index, hides every state
 * marker, subscribes to the data event and sends a request to the server. When the data event
 * fires, UpdatePanelData reads the exp globe data from the player data pool, caches it in m_Data
 * and fills both halves. FindMissionExp uses that cached mission count, not the pool.
 */
using System;
using Shark;
using UnityEngine;

public class FindExpBallPanel : ComponentBase
{
	public override void Awake()
	{
		AttributeList attr = GetAttrList();
		m_MissionDesc = attr.m_lstLabel[0];
		m_MonsterDesc = attr.m_lstLabel[1];
		m_MissionExpNum = attr.m_lstLabel[2];
		m_MonsterExpNum = attr.m_lstLabel[3];
		m_MissionCostMoney = attr.m_lstLabel[4];
		m_MissionFlag = attr.m_lstGameObj[0];
		m_MonsterFlag = attr.m_lstGameObj[1];
		m_MissionCanFind = attr.m_lstGameObj[2];
		m_MonsterCanFind = attr.m_lstGameObj[3];
		m_MissionBtn = attr.m_lstUIButton[0];
		m_MonsterBtn = attr.m_lstUIButton[1];
		m_MissionBtn.onClick.Add(new EventDelegate(FindMissionExp));
		m_MonsterBtn.onClick.Add(new EventDelegate(GoToVipPanel));
		attr.m_lstUIButton[2].onClick.Add(new EventDelegate(ClosePanel));

        m_MissionFlag.SetActive(false);
		m_MonsterFlag.SetActive(false);
		m_MissionCanFind.SetActive(false);
		m_MonsterCanFind.SetActive(false);
        // OnEnable is called here so UpdatePanelData is subscribed before the request below is
        // sent.
        OnEnable();
		CG_GetMissionAndMonsterExp protocol = new CG_GetMissionAndMonsterExp();
		NetworkSystem.Instance.SendMessage(protocol);
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_GetFindExpBallData, UpdatePanelData);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_GetFindExpBallData, UpdatePanelData);
	}

	private void UpdatePanelData()
	{
		SMDExpGlobe data = GameManager.gameManager.PlayerDataPool.FindExpBallData.ExpGlobeData;
		m_Data = data;
		// With mission exp to recover, the panel shows the amount, cost and count. Otherwise it
		// shows the nothing-left flag and the text of entry 2002.
		if (data.MissionExp > 0L)
		{
				
			m_MissionCanFind.SetActive(true);
			m_MissionFlag.SetActive(false);
			string expNum = Utils.GetExpString(data.MissionExp);

				m_MissionExpNum.text = expNum;

            // The cost is 20 per mission. For example, 7 missions cost 140, shown with the first
            // color tag if the player holds less than 140 and with the second tag otherwise.
            int costMoney = data.MissionCount * 20;
            long haveMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1);
            string moneyColor = string.Empty;

            if (costMoney > haveMoney)
                moneyColor = "[ff5d6b]";
            else
                moneyColor = "[5fffb9]";
            m_MissionCostMoney.text = moneyColor + costMoney;

            m_MissionDesc.text = StrDictionary.GetClientDictionaryString(2000, data.MissionCount);
		}
		else
		{
			m_MissionFlag.SetActive(true);
			m_MissionCanFind.SetActive(false);
			m_MissionDesc.text = StrDictionary.GetClientDictionaryString(2002);
		}

		// At VIP level 0 the can-find state is shown, with the amount hidden when MonsterExp is
		// zero. Any other VIP level shows the flag and the text of entry 2003.
		if (GameManager.gameManager.PlayerDataPool.VipLvl == 0)
		{
			m_MonsterCanFind.SetActive(true);
			m_MonsterFlag.SetActive(false);
			if (data.MonsterExp == 0L)
			{
				m_MonsterExpNum.gameObject.SetActive(false);
				m_MonsterDesc.text = StrDictionary.GetClientDictionaryString(2004);
			}
			else
			{
				m_MonsterExpNum.gameObject.SetActive(true);
				string expNum = Utils.GetExpString(data.MonsterExp);
				m_MonsterExpNum.text = expNum;
				m_MonsterDesc.text = StrDictionary.GetClientDictionaryString(2001, data.MonsterCount);
			}
		}
		else
		{
			m_MonsterCanFind.SetActive(false);
			m_MonsterFlag.SetActive(true);
			m_MonsterDesc.text = StrDictionary.GetClientDictionaryString(2003);
		}
	}

	/// <summary>
	/// Opens the VIP panel and queues the VIP price UI in its open callback. Scene class 600 and
	/// ShenYu scenes stop this with their own tips. Other-world play or running scene 1350 stops it
	/// silently after the sound.
	/// </summary>
	private void GoToVipPanel()
	{
		if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 600)
		{
			MessageTipManager.ShowTips(99115, Array.Empty<object>());
			return;
		}
		if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
		{
			MessageTipManager.ShowTips(99244, Array.Empty<object>());
			return;
		}
		GameManager.gameManager.SoundManager.PlaySoundEffect(22017);
		if (Utils.IsInOtherWorld(true, 0) || GameManager.gameManager.RunningScene == 1350)
		{
			return;
		}
		UIManager.ShowUI((int)UIInfo.Vip, delegate(bool bSync, object[] vParam)
		{
			UIManager.AddCacheUIInfo((int)UIInfo.VipPriceUI);
		}, Array.Empty<object>());
	}

	private void FindMissionExp()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		if (Utils.IsInOtherWorld(true, 0))
		{
			return;
		}
		int missionCount = m_Data.MissionCount;
		if (missionCount <= 0)
		{
			return;
		}
		// The display's cost rule is checked again here against the balance at click time.
		int costMoney = missionCount * 20;
		long haveMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(1);
		if (costMoney > haveMoney)
		{
			MessageTipManager.ShowTips((int)MessageTipID.FastStudyCanNotAffort, Array.Empty<object>());
			return;
		}
		// When this mission flag is set, the confirm UI opens and the request is not sent from
		// here.
		if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFID_FastStudySkipFlag))
		{
			UIManager.ShowUI((int)UIInfo.PastStudyConfirmUI, null, Array.Empty<object>());
            return;
		}
		CG_GetExpGlobe protocol = new CG_GetExpGlobe();
		protocol.Type = 1;
		NetworkSystem.Instance.SendMessage(protocol);
	}

	private void ClosePanel()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		// When open as the registered get-exp UI, the panel closes through UIManager. Otherwise it
		// hides itself by zeroing its panel alpha and deactivating its root.
		if (UIManager.GetUIByUIInfo((int)UIInfo.FindExpBallGetExpPanel) != null)
		{
			UIManager.CloseUI((int)UIInfo.FindExpBallGetExpPanel, true, false, null, Array.Empty<object>());
			return;
		}
		transform.GetComponent<UIPanel>().alpha = 0f;
		SetRootObjActive(false);
	}
    //任务追星面板数据
    private SMDExpGlobe m_Data;

    private UILabel m_MissionDesc;//任务经验描述
    private UILabel m_MonsterDesc;//怪物经验描述
    private UILabel m_MissionExpNum;//任务经验
    private UILabel m_MonsterExpNum;//怪物经验

    private UILabel m_MissionCostMoney;//需要消耗的银币数

    private UIButton m_MissionBtn;//任务经验攻取按钮
    private UIButton m_MonsterBtn;//怪物经验按钮

    private GameObject m_MissionFlag;
    private GameObject m_MonsterFlag;
    private GameObject m_MissionCanFind;
    private GameObject m_MonsterCanFind;
}
