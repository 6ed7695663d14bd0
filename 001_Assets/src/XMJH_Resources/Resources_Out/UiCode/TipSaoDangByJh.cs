/*
 * Mop-up dialog for a copy scene that checks a required item and lets the player add 0 to 6 to
 * HuangJingBossNum. Score pays for these first, and currency pays for the rest. The scene data and
 * activity row arrive through Event_InitJuHunMopUpNeedUI, which fills the cost item, and
 * Event_UpdateItem refreshes its count. The tick and the plus and minus buttons change the count,
 * and UpdateMoneyNum recomputes the shown costs and m_bMoney. OK sends the request only when
 * m_bCanMopUp and m_bMoney are both true. InitMopUpNeedUI must run before OK because it sets
 * m_CopySceneData.
 */
using System;
using Games.Item;
using Shark;
using UnityEngine;

public class TipSaoDangByJh : ComponentBase
{
    private UIItemCtrl m_CostItem;

    private GameObject m_Gou;

    private int HuangJingBossNum;

    private bool m_GouXuan;

    private FB_ActivityBase m_Data;

    private FB_CopySceneLimit m_CopySceneData;

    private UILabel m_BossNum;

    private UILabel m_CostNum;

    private UILabel m_ScoreNum;

    /// <summary>
    /// The methods below use the literals 6, 40 and 400 directly instead of these names, so
    /// changing a constant alone changes nothing.
    /// </summary>
    private const int TotalBossNum = 6;

    private const int BossConst = 40;

    private const int ScoreCost = 400;

    private bool m_bCanMopUp = true;

    private bool m_bMoney = true;

    private int m_BitNum = -1;

    private AttributeList m_attrlist;
    public override void OnEnable()
    {
        // Uses the two-argument typed registration so InitMopUpNeedUI receives the scene data and
        // activity row directly.
        CEventManager.Instance.RegisterEvent<FB_CopySceneLimit, FB_ActivityBase>(EEventType.Event_InitJuHunMopUpNeedUI, InitMopUpNeedUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateCostItem);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<FB_CopySceneLimit, FB_ActivityBase>(EEventType.Event_InitJuHunMopUpNeedUI, InitMopUpNeedUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateCostItem);
    }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7104);
        InitBind();
        InitClick();
        HuangJingBossNum = 0;
        OnEnable();
    }

    private void InitClick()
    {
        UIEventListener.Get(m_attrlist.m_lstUIButton[0].gameObject).onClick = CloseUIBtnOnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[1].gameObject).onClick = OKBtnOnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[2].gameObject).onClick = CloseUIBtnOnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[3].gameObject).onClick = AddBossBtn;
        UIEventListener.Get(m_attrlist.m_lstUIButton[4].gameObject).onClick = SubBossBtn;
        UIEventListener.Get(m_attrlist.m_lstUIButton[5].gameObject).onClick = CheckAddBtn;
    }

    private void InitBind()
    {
        m_attrlist = GetAttrList();
        m_CostItem = CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[0]);
        m_Gou = m_attrlist.m_lstGameObj[3];
        m_BossNum = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
        m_CostNum = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        m_ScoreNum = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
    }

    public void AddBossBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // With the tick off, plus calls CheckAddBtn2, which turns the tick on and calls back here
        // to add one. The first press therefore gives a count of 1.
        if (!m_GouXuan)
        {
            CheckAddBtn2();
            return;
        }

        if (HuangJingBossNum >= 6)
        {
            return;
        }

        HuangJingBossNum++;
        UpdateMoneyNum();
    }

    /// <summary>
    /// Score covers whole units first at 400 each, and the rest cost 40 each against bound plus
    /// unbound currency. For example, 6 units with 1000 score: 1000 / 400 = 2 are covered and 800
    /// score is shown. The other 4 cost 160, so with 150 currency m_bMoney becomes false.
    /// </summary>
    public void UpdateMoneyNum()
    {
        int paidBossCount = HuangJingBossNum;
        int money_BindYuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_JuHunCopySceneGold);
        m_BossNum.text = HuangJingBossNum.ToString();
        int scoreBossCount = missionDataById / 400;
        // paidBossCount becomes the number of units left over for currency after score is applied.
        if (paidBossCount <= scoreBossCount)
        {
            m_ScoreNum.text = (paidBossCount * 400).ToString();
            paidBossCount = 0;
        }
        else
        {
            m_ScoreNum.text = (scoreBossCount * 400).ToString();
            paidBossCount -= scoreBossCount;
        }

        m_CostNum.text = (paidBossCount * 40).ToString();
        int money_YuanBao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        if (money_BindYuanBao + money_YuanBao < paidBossCount * 40)
        {
            m_bMoney = false;
        }
        else
        {
            m_bMoney = true;
        }
    }

    public void CheckAddBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_GouXuan = !m_GouXuan;
        m_Gou.SetActive(m_GouXuan);
        // Unticking resets the count to 0, so a count is kept only while the tick is on.
        if (!m_GouXuan)
        {
            HuangJingBossNum = 0;
            m_BossNum.text = HuangJingBossNum.ToString();
            UpdateMoneyNum();
        }
        else if (HuangJingBossNum == 0)
        {
            // Ticking directly with nothing selected jumps to the maximum of 6, while the
            // plus-button path starts at 1.
            HuangJingBossNum = 6;
            UpdateMoneyNum();
        }
    }

    public void CheckAddBtn2()
    {
        m_GouXuan = !m_GouXuan;
        m_Gou.SetActive(m_GouXuan);
        if (!m_GouXuan)
        {
            HuangJingBossNum = 0;
            m_BossNum.text = HuangJingBossNum.ToString();
            UpdateMoneyNum();
        }
        else if (HuangJingBossNum == 0)
        {
            AddBossBtn(gameObject);
        }
    }

    public void SubBossBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        _ = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        if (m_GouXuan)
        {
            if (HuangJingBossNum > 0)
            {
                HuangJingBossNum--;
                // Reaching 0 clears the tick, matching the state that unticking produces.
                if (HuangJingBossNum <= 0)
                {
                    m_GouXuan = false;
                    m_Gou.SetActive(m_GouXuan);
                }

                UpdateMoneyNum();
            }
        }
    }

    /// <summary>
    /// Stores the activity row before checking the mop-up row, so UpdateCostItem can work with
    /// m_Data even when this returns early.
    /// </summary>
    private void InitMopUpNeedUI(FB_CopySceneLimit vCopySceneData, FB_ActivityBase vData)
    {
        m_Data = vData;
        FB_MopUpBase dataById = FB_MopUpBaseProvider.Instance.GetDataById(m_Data.MopUpID);
        if (dataById == null)
        {
            return;
        }

        m_CopySceneData = vCopySceneData;
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_Data.MopUpMDID);
        int today = TimeCheckHelp.CheckRefreshTime(missionDataById, ERefreshType.ERT_Day);
        int needItemCount = 0;
        // missionDataById / 100 is compared with the value CheckRefreshTime returns. If they
        // differ, entry 0 of the count list applies; otherwise the entry at missionDataById % 100
        // applies. For example, 1503 with a returned value of 15 reads entry 3.
        needItemCount = ((missionDataById / 100 != today) ? dataById.GetCountMaxList(0) : dataById.GetCountMaxList(missionDataById % 100));
        int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemID);
        // Here the flag is only cleared. UpdateCostItem sets it either way on later item changes.
        if (itemCountByDataId < needItemCount)
        {
            m_bCanMopUp = false;
        }

        CItem item = new CItem { ItemId = dataById.ItemID, ItemCount = itemCountByDataId };
        m_CostItem.SetNeedCount(needItemCount, true);
        m_CostItem.ChangeItem(item, m_BitNum);
        m_CostItem.SetBtnOnClickNoneBtn();
    }

    public void CloseUIBtnOnClick(GameObject go)
    {
        UIManager.CloseUI(326);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }

    private void UpdateCostItem()
    {
        if (m_Data != null)
        {
            FB_MopUpBase dataById = FB_MopUpBaseProvider.Instance.GetDataById(m_Data.MopUpID);
            int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_Data.MopUpMDID);
            int today = TimeCheckHelp.CheckRefreshTime(missionDataById, ERefreshType.ERT_Day);
            int needItemCount = 0;
            needItemCount = ((missionDataById / 100 != today) ? dataById.GetCountMaxList(0) : dataById.GetCountMaxList(missionDataById % 100));
            int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemID);
            if (itemCountByDataId < needItemCount)
            {
                m_bCanMopUp = false;
            }
            else
            {
                m_bCanMopUp = true;
            }

            // Updates the shown item in place with the new count, only after InitMopUpNeedUI has
            // given it an item.
            if (m_CostItem != null && m_CostItem.Item != null)
            {
                m_CostItem.Item.ItemCount = itemCountByDataId;
                m_CostItem.ChangeItem(m_CostItem.Item, m_BitNum);
                m_CostItem.SetNeedCount(needItemCount, bShowAddSprite: true, atOnce: true);
            }
        }
    }

    public void OKBtnOnClick(GameObject go)
    {
        if (m_bCanMopUp)
        {
            // Item shortage is checked before money. Either failure shows a tip and returns before
            // the close, so the dialog stays open.
            if (!m_bMoney)
            {
                MessageTipManager.ShowTips(3103);
                return;
            }

            CG_MopUpCopyScene_Ask cG_MopUpCopyScene_Ask = new CG_MopUpCopyScene_Ask();
            cG_MopUpCopyScene_Ask.CopySceneId = m_CopySceneData.Id;
            cG_MopUpCopyScene_Ask.Type = 2;
            // The selected count is sent as MoneyAdd.
            cG_MopUpCopyScene_Ask.MoneyAdd = HuangJingBossNum;
            NetworkSystem.Instance.SendMessage(cG_MopUpCopyScene_Ask);
        }
        else
        {
            MessageTipManager.ShowTips(24012);
            return;
        }

        UIManager.CloseUI(326);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }
}
