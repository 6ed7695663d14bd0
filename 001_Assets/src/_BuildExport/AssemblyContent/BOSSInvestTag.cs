/*
 * Drives one row of the boss-invest list: title, cost, progress text, two reward items and one of
 * three state objects. Init stores the table row and calls GetStage. GetStage works out the state
 * from the activation flag, the linked achievement's progress and the row's bit in
 * EMDID_BossInvest, and sets curGoal and curProgress for the progress text as a side effect.
 * Clicks on the claimable object recheck the stage before asking the server, while clicks on the
 * locked object only show a tip.
 */
using System.Collections.Generic;
using Games;
using Games.Item;
using Games.Mission;
using Shark;
using UnityEngine;

public class BOSSInvestTag : ComponentBase
{
    public GameObject m_Opened;

    public GameObject m_CanOpen;

    public GameObject m_NoOpen;
    public UIItemCtrl m_ItemCtrl;
    public UIItemCtrl m_ItemCtrl2;

    public UILabel m_MoneyNum;

    public UISprite m_MoneyIcon;
    public UILabel m_Label;

    public FB_BossInvest vCurTab = null;
    public UILabel m_Des;
    /// <summary>
    /// Computed once in Awake and passed to every ChangeItem call on both item controls.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// Values returned by GetStage as ints; Init switches on them.
    /// </summary>
    private enum EStageType
    {
        Type_Opened = 1,
        Type_CanOpen = 2,
        Type_NoOpen = 3,
    }

    private const int BindYuanBaoItemId = 150000009;

    private string effectName = "WSUIeffect/WS_UI_anniutishi_02_pop";

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.ST_Compose);
        // Fixed positions in the attribute list: the second item control is at 7 and the money
        // icon at 8, after the labels, so the prefab must keep this layout.
        List<GameObject> attrList = GetAttrList().m_lstGameObj;
        m_Opened = attrList[0];
        m_CanOpen = attrList[1];
        m_NoOpen = attrList[2];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList[3]);
        m_ItemCtrl2 = CheckAndAddComp<UIItemCtrl>(attrList[7]);
        m_MoneyNum = attrList[4].GetComponent<UILabel>();
        m_Label = attrList[5].GetComponent<UILabel>();
        m_Des = attrList[6].GetComponent<UILabel>();
        m_MoneyIcon = attrList[8].GetComponent<UISprite>();
        UIEventListener.Get(m_CanOpen).onClick = OnClickOpen;
        UIEventListener.Get(m_NoOpen).onClick = OnClickNoOpen;
        EffectManager.Instance.CreateEffect(effectName, m_CanOpen, 0, effectName);
        OnEnable();
    }

    /// <summary>
    /// Achievement record from the last GetStage call that found an achievement row; null when the
    /// player has no record for it.
    /// </summary>
    private SMDAchievementUnitData data;
    /// <summary>
    /// GetStage writes curGoal and curProgress and Init reads them. curGoal starts at 1, so a row
    /// with no achievement data reads 0 of 1. When the achievement row is missing, curGoal keeps
    /// the value from any earlier call.
    /// </summary>
    private long curGoal = 1;
    private long curProgress = 0;
    public void Init(FB_BossInvest vTab)
    {
        vCurTab = vTab;

        m_Label.text = StrDictionary.GetClientDictionaryString(vCurTab.StrId);
        m_MoneyNum.text = vCurTab.MoneyNum.ToString();
        UIManager.SetSprite(m_MoneyIcon, Utils.GetMoneyIcon((MONEYTYPE) vCurTab.MoneyType), null);
        // GetStage must run before the description is built, because it fills curProgress and
        // curGoal.
        int nStage = GetStage();
        // Unfinished progress uses string 2003150 and reached progress uses 2003151; both receive
        // progress and goal as arguments.
        if (curProgress < curGoal)
        {
            m_Des.text = StrDictionary.GetClientDictionaryString(2003150, curProgress, curGoal);
        }
        else
        {
            m_Des.text = StrDictionary.GetClientDictionaryString(2003151, curProgress, curGoal);
        }


        // Each stage leaves exactly one of the three state objects active.
        switch (nStage)
        {
            case (int) EStageType.Type_CanOpen:
                m_CanOpen.SetActive(true);
                m_Opened.SetActive(false);
                m_NoOpen.SetActive(false);
                break;
            case (int)EStageType.Type_NoOpen:
                m_CanOpen.SetActive(false);
                m_Opened.SetActive(false);
                m_NoOpen.SetActive(true);
                break;
            case (int) EStageType.Type_Opened:
                m_CanOpen.SetActive(false);
                m_Opened.SetActive(true);
                m_NoOpen.SetActive(false);
                break;
        }

        // The first slot always shows the bound-yuanbao item, with its button and get-path turned
        // off.
        CItem vItem = new CItem();
        vItem.ItemId = BindYuanBaoItemId;
        m_ItemCtrl.ChangeItem(vItem, m_BitNum);
        m_ItemCtrl.m_ShowGetPath = false;
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        // The second slot is shown only when the row has a positive ExtraReward item ID; otherwise
        // it is hidden.
        if (vCurTab.ExtraReward > 0)
        {
            vItem = new CItem();
            vItem.ItemId = vCurTab.ExtraReward;
            m_ItemCtrl2.ChangeItem(vItem, m_BitNum);
            m_ItemCtrl2.m_ShowGetPath = false;
            m_ItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
            m_ItemCtrl2.gameObject.SetActive(true);
        }
        else
        {
            m_ItemCtrl2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Decides the state in this order. An activation flag other than 1 gives NoOpen with progress
    /// 0. When activated, progress at or past the goal clamps curProgress to the goal and gives
    /// Opened if the row's bit is set, or CanOpen if it is clear. Lower progress gives NoOpen with
    /// the real progress. A missing achievement row or record gives NoOpen with progress 0.
    /// Example: goal 10, progress 12 and bit 2 set for ID 2 gives Opened, shown as 10 of 10.
    /// </summary>
    public int GetStage()
    {
        int nBossInvest = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_OpenBossInves);
        HonorData honor = GameManager.gameManager.PlayerDataPool.HonorData;
        FB_AchievementBase achv =  FB_AchievementBaseProvider.Instance.GetDataById(vCurTab.AchievementBaseId);
        if (achv != null)
        {
            curGoal = achv.GoalNum;
            this.data = honor.GetAchvSMDDataById(achv.ID);
            if (nBossInvest != 1)
            {
                curProgress = 0;
                return (int)EStageType.Type_NoOpen;
            }
            else
            {
                if (this.data != null)
                {
                    if (this.data.Progress >= achv.GoalNum)
                    {
                        curProgress = achv.GoalNum;
                        int nBossId = vCurTab.ID;
                        if (GetBOSSInvest(nBossId) == false)
                        {
                            return (int)EStageType.Type_Opened;
                        }
                        else
                        {
                            return (int)EStageType.Type_CanOpen;
                        }
                    }
                    else
                    {
                        curProgress = this.data.Progress;
                        return (int)EStageType.Type_NoOpen;
                    }
                }
            }
        }

        curProgress = 0;
        return (int) EStageType.Type_NoOpen;
    }

    public void OnClickOpen(GameObject vObj)
    {
        // The stage is recomputed at click time, so nothing is sent if the data no longer allows a
        // claim.
        if (GetStage() == (int) EStageType.Type_CanOpen)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CG_BOSSInvest_Ask tMsg = new CG_BOSSInvest_Ask();
            tMsg.AskType = 2;
            // The row ID is sent in the nTimes field together with AskType 2.
            tMsg.nTimes = vCurTab.ID;
            NetworkSystem.Instance.SendMessage(tMsg);
        }
    }

    public void OnClickNoOpen(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Tip 38105 when the feature is not activated; otherwise tip 38222.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_OpenBossInves) != 1)
        {
            MessageTipManager.ShowTips(38105);
        }
        else
        {
            MessageTipManager.ShowTips(38222);
        }
    }

    /// <summary>
    /// Same bit test as BOSSInvestPanel.GetBOSSInvest: true while the row's bit is clear.
    /// </summary>
    public bool GetBOSSInvest(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_BossInvest) & (1 << Index)) == 0)
        {
            return true;
        }

        return false;
    }

}
