/*
 * Drives a mop-up confirmation panel whose content arrives through Event_InitMopUpNeedUI, which
 * supplies the copy-scene row, the activity row and a level. InitMopUpNeedUI and UpdateCostItem
 * work out how many cost items today's mop-up needs from a mission value that packs a day stamp
 * and an index. They show that need against the owned count and store the comparison in
 * m_bCanMopUp. OKBtnOnClick checks item cost, unlock progress and remaining attempts before
 * sending CG_MopUpCopyScene_Ask, and closes UI 225 at the end of every path.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using UnityEngine;
using Shark;

public class TipMopUpLogic : ComponentBase 
{
    private UIItemCtrl m_CostItem = null;
    private Shark.FB_ActivityBase m_Data;
    private Shark.FB_CopySceneLimit m_CopySceneData;
    /// <summary>
    /// Set by InitMopUpNeedUI and UpdateCostItem; it is true when the owned cost item count is at
    /// least the count needed today.
    /// </summary>
    private bool m_bCanMopUp;
    private int m_nLevelLimit;
    private int m_BitNum;
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6701);
        // Calling OnEnable here registers both event handlers when the component wakes, so the
        // init event can reach it.
        this.OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<Shark.FB_CopySceneLimit, Shark.FB_ActivityBase, int>(EEventType.Event_InitMopUpNeedUI, InitMopUpNeedUI);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, UpdateCostItem);

    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<Shark.FB_CopySceneLimit, Shark.FB_ActivityBase, int>(EEventType.Event_InitMopUpNeedUI, InitMopUpNeedUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, UpdateCostItem);
    }

    /// <summary>
    /// Binds the cost slot and title by list position and attaches the OK and close handlers; it
    /// runs from InitMopUpNeedUI, so m_CostItem stays null until that event arrives.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attr = this.transform.GetComponent<AttributeList>();
        List<GameObject> lstObj = attr.m_lstGameObj;
        m_CostItem = CheckAndAddComp<UIItemCtrl>(lstObj[0]);
        UICommonTitle title = CheckAndAddComp<UICommonTitle>(lstObj[1]);
        title.Init(225, true, false, Shark.MONEYTYPE.MONEYTYPE_COIN, Shark.MONEYTYPE.MONEYTYPE_DIAMOND_NO_LIMIT, Shark.MONEYTYPE.MONEYTYPE_DIA_EXT,
        (Shark.MONEYTYPE)(-1));
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OKBtnOnClick));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
    }

    private void InitMopUpNeedUI(Shark.FB_CopySceneLimit vCopySceneData, Shark.FB_ActivityBase vData, int nLevelLimit)
    {
        InitInspector();
        m_Data = vData;
        Shark.FB_MopUpBase tabMopUp = FB_MopUpBaseProvider.Instance.GetDataById(m_Data.MopUpID);
        m_nLevelLimit = nLevelLimit;
        m_CopySceneData = vCopySceneData;
        CItem item = new Games.Item.CItem();
        item.ItemId = tabMopUp.ItemID;
        // The mission value packs two fields: value/100 is a day stamp compared with
        // CheckRefreshTime, and value%100 indexes CountMaxList. E.g. 1203 gives stamp 12 and index
        // 3; if the stamp no longer matches, entry 0 applies as for a fresh day.
        int missionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)m_Data.MopUpMDID);

        int missionRefreshCount = Shark.TimeCheckHelp.CheckRefreshTime(missionValue, Shark.ERefreshType.ERT_Day);
        int count = 0;

        if (missionValue / 100 != missionRefreshCount)
        {
            count = tabMopUp.GetCountMaxList(0);
        }
        else
        {
            int i = missionValue % 100;
            if (i >= 0 && i < tabMopUp.CountMaxListLength)
            {
                count = tabMopUp.GetCountMaxList(i);
            }
            else
            {
                // With an out-of-range index, count stays 0, so any owned amount passes the check
                // below.
                LogModule.ErrorLog(string.Format("InitMopUpNeedUI 下標越界:{0}", missionValue));
            }
        }

        //不需要的也显示拥有数量
        int CostItemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tabMopUp.ItemID);
        item.ItemCount = CostItemNum;
        // The owned count is shown even when nothing is needed; m_bCanMopUp only records whether
        // that count reaches the needed count.
        if (CostItemNum < count)
        {
            m_bCanMopUp = false;
        }
        else
        {
            m_bCanMopUp = true;
        }
        m_CostItem.SetNeedCount(count, true, false);
        m_CostItem.ChangeItem(item, m_BitNum);
        m_CostItem.SetBtnOnClickNoneBtn();
        m_CostItem.SetShowGetWay(true);
    }

    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        UIManager.CloseUI(225);
    }

    /// <summary>
    /// Repeats InitMopUpNeedUI's count calculation whenever Event_UpdateItem fires; the m_Data
    /// check skips it until the init event has bound the data and m_CostItem.
    /// </summary>
    private void UpdateCostItem()
    {
        if (m_Data != null)
        {
            Shark.FB_MopUpBase tabMopUp = FB_MopUpBaseProvider.Instance.GetDataById(m_Data.MopUpID);
            Games.Item.CItem item = new Games.Item.CItem();
            item.ItemId = tabMopUp.ItemID;
            int missionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)m_Data.MopUpMDID);

            int missionRefreshCount = Shark.TimeCheckHelp.CheckRefreshTime(missionValue, Shark.ERefreshType.ERT_Day);
            int count = 0;

            if (missionValue / 100 != missionRefreshCount)
            {
                count = tabMopUp.GetCountMaxList(0);
            }
            else
            {
                int i = missionValue % 100;
                if (i >= 0 && i < tabMopUp.CountMaxListLength)
                {
                    count = tabMopUp.GetCountMaxList(i);
                }
                else
                {
                    LogModule.ErrorLog(string.Format("UpdateCostItem 下標越界:{0}", missionValue));
                }
            }

            //不需要的也显示拥有数量
            int CostItemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tabMopUp.ItemID);
            item.ItemCount = CostItemNum;
            if (CostItemNum < count)
            {
                m_bCanMopUp = false;
            }
            else
            {
                m_bCanMopUp = true;
            }
            m_CostItem.SetNeedCount(count, true, false);
            m_CostItem.ChangeItem(item, m_BitNum);
            m_CostItem.SetBtnOnClickNoneBtn();
            m_CostItem.SetShowGetWay(true);
        }
    }

    /// <summary>
    /// Only copy scenes 1101 and 1131 have an unlock rule. A saved progress id that is 0 or below
    /// falls back to 101001 or 201001. If that row's ID is below its MopUpLockId, the lock row's
    /// TowerName and CSName are returned for the tip and the result is false. Every other scene,
    /// and a progress id with no table row, returns true.
    /// </summary>
    private bool CanMopUpCondi(out string strTower, out string strName)
    {
        strTower = "";
        strName = "";
        int nUnlockId = -1;

        //扫荡解锁要加的
        if (m_CopySceneData.Id == 1101)
        {
            nUnlockId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDID_JL_Normal_Id);
            nUnlockId = (nUnlockId <= 0) ? 101001 : nUnlockId;
        }
        else if (m_CopySceneData.Id == 1131)
        {
            nUnlockId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMDID_JL_Nightmare_Id);
            nUnlockId = (nUnlockId <= 0) ? 201001 : nUnlockId;
        }
        if (nUnlockId != -1)
        {
            Shark.FB_JuLingCSbase tabNow = FB_JuLingCSbaseProvider.Instance.GetDataById(nUnlockId);
            if (tabNow != null && tabNow.ID < tabNow.MopUpLockId)
            {
                Shark.FB_JuLingCSbase tab = FB_JuLingCSbaseProvider.Instance.GetDataById(tabNow.MopUpLockId);
                strTower = tab.TowerName;
                strName = tab.CSName;

                return false;
            }
        }
        return true;
    }

    //剩余次数判断
    public bool CanMopUp()
    {
        bool bRes = false;

        int missionValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)m_CopySceneData.MDId);

        int missionBuyAttendTimesValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);

        int missionRefreshCount = Shark.TimeCheckHelp.CheckRefreshTime(missionValue / 100, Shark.ERefreshType.ERT_Day);

        // A stamp that differs from the refresh count means no attempts are recorded for the
        // current day, so the result is true.
        if (missionValue / 100 != missionRefreshCount) 
        {
            bRes = true;
        }
        else
        {
            Shark.FB_ActivityBase tabAc = FB_ActivityBaseProvider.Instance.GetDataById(m_CopySceneData.ActivityID);
            if (tabAc != null)
            {
                // Remaining attempts are Rounds plus today's bought extras minus used, each taken
                // from value%100, and bought extras count only when their own stamp matches. E.g.
                // Rounds 5, used 5, bought 2 today gives 2 (true); with no purchase it gives 0
                // (false). A missing activity row leaves the result false.
                if (missionBuyAttendTimesValue / 100 != missionRefreshCount)
                {
                    if (tabAc.Rounds - missionValue % 100 != 0)
                    {
                        bRes = true;
                    }
                    else 
                    {
                        bRes = false;
                    }
                }
                else
                {
                    if (tabAc.Rounds + missionBuyAttendTimesValue % 100 - missionValue % 100 != 0)
                    {
                        bRes = true;
                    }
                    else
                    {
                        bRes = false;
                    }
                }
            }
        }
        return bRes;
    }

    public void OKBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        // Scenes with a cost item need CostNum of it in the backpack and m_bCanMopUp before the
        // request, which carries the level; the unlock and attempt checks below do not apply to
        // them.
        if (m_CopySceneData.CostItemID != -1)
        {
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_CopySceneData.CostItemID) >= m_CopySceneData.CostNum)
            {
                if (m_bCanMopUp)
                {
                    Shark.CG_MopUpCopyScene_Ask netmsg = new Shark.CG_MopUpCopyScene_Ask();
                    netmsg.CopySceneId = m_CopySceneData.Id;
                    netmsg.Level = m_nLevelLimit;
                    Shark.NetworkSystem.Instance.SendMessage(netmsg);
                }
                else
                {
                    MessageTipManager.ShowTips(24012);
                }
            }
            else
            {
                MessageTipManager.ShowTips(24046);
            }
        }
        else
        {
            string strTower = string.Empty;
            string strName = string.Empty;
            // For 1101 and 1131, a failed unlock or attempt check shows its own tip and closes the
            // panel at once.
            if (m_CopySceneData.Id == 1101 || m_CopySceneData.Id == 1131)
            {
                if (!CanMopUpCondi(out strTower, out strName))
                {
                    MessageTipManager.ShowTips(185002, strTower, strName);
                    UIManager.CloseUI(225);
                    return;
                }
                if (!CanMopUp())
                {
                    MessageTipManager.ShowTips(24034);
                    UIManager.CloseUI(225);
                    return;
                }
            }

            if (m_bCanMopUp)
            {
                // These two scenes send Type 3 without a level; every other scene sends
                // m_nLevelLimit.
                if (m_CopySceneData.Id == 1101 || m_CopySceneData.Id == 1131)
                {
                    Shark.CG_MopUpCopyScene_Ask netmsg = new Shark.CG_MopUpCopyScene_Ask();
                    netmsg.CopySceneId = m_CopySceneData.Id;
                    netmsg.Type = 3;
                    Shark.NetworkSystem.Instance.SendMessage(netmsg);
                }
                else
                {
                    Shark.CG_MopUpCopyScene_Ask netmsg = new Shark.CG_MopUpCopyScene_Ask();
                    netmsg.CopySceneId = m_CopySceneData.Id;
                    netmsg.Level = m_nLevelLimit;
                    Shark.NetworkSystem.Instance.SendMessage(netmsg);
                }
            }
            else
            {
                MessageTipManager.ShowTips(24012);
            }
        }
        UIManager.CloseUI(225);
    }
}
