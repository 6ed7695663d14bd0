/*
 * One treasure box on the track. InitItem resets every visual and then picks one of three states
 * from the player's completed value and claim record: locked below TargetPoint, openable when
 * reached but not claimed, or done. It then fills up to two reward cells from the stage bonus. The
 * claim record is a bitmask in a per-layer mission data entry, chosen by the current layer.
 * Clicking an openable box shows UI 350 and fires Event_InitTipTreasurtePlace with this box's
 * data.
 */
using Shark;
using ILRuntime.Other;
using Games.Item;
using UnityEngine;

public class TreasurePlaceBoxItem : ComponentBase
{
    public GameObject m_Box_Normal;
    public GameObject m_Box_NoOpen;
    public GameObject m_Box_Done;
    public GameObject m_DoneIcon;
    public GameObject m_GiftBg_Open;
    public GameObject m_GiftBg_NoOpen;
    public UIGrid m_GiftGrid;
    public GameObject m_OrObj;
    public UILabel m_MissionLimit;
    public GameObject m_OpenLine;
    public GameObject m_NoOpenLine;
    public GameObject m_DoneEffect;

    FB_SYHCangBaoHuiAward m_Data;
    bool m_bIsDouble = false;//是否双道具

    /// <summary>
    /// 初始化Item
    /// </summary>
    public void InitItem(FB_SYHCangBaoHuiAward vData)
    {
        m_Data = vData;
        m_Box_Normal.SetActive(false);
        m_Box_Done.SetActive(false);
        m_Box_NoOpen.SetActive(false);
        m_GiftBg_Open.SetActive(false);
        m_GiftBg_NoOpen.SetActive(false);
        m_OpenLine.SetActive(false);
        m_NoOpenLine.SetActive(false);

        // The effect is added only while m_Box_Normal has exactly one child. After the first
        // InitItem the count is two, so later refreshes do not add it again.
        if(m_Box_Normal.transform.childCount == 1)
        {
            NGUITools.AddChild(m_Box_Normal, m_DoneEffect, false);
        }
        //根据任务进度和领取信息设置界面
        if (IsPointEnough())
        {
            // Claimed boxes clear the limit text; unclaimed ones show the openable text.
            if (IsHaveGot())
            {
                m_GiftBg_Open.SetActive(true);
                m_Box_Done.SetActive(true);
                m_DoneIcon.SetActive(true);
                m_OpenLine.SetActive(true);
                m_MissionLimit.text = string.Empty;
            }
            else
            {
                m_GiftBg_Open.SetActive(true);
                m_Box_Normal.SetActive(true);
                m_OpenLine.SetActive(true);
                m_MissionLimit.text = StrDictionary.GetClientDictionaryString(1662053);
            }
        }
        else
        {
            m_GiftBg_NoOpen.SetActive(true);
            m_NoOpenLine.SetActive(true);
            m_Box_NoOpen.SetActive(true);
            // The locked text is two dictionary strings placed around TargetPoint.
            m_MissionLimit.text = StrDictionary.GetClientDictionaryString(1662054) + m_Data.TargetPoint + StrDictionary.GetClientDictionaryString(1662055);
        }
        //初始化道具
        FB_SYHBonusByStage Rewards = FB_SYHBonusByStageProvider.Instance.GetDataById(m_Data.BounuID);
        if (Rewards != null)
        {
            if (Rewards.GetItemIDList(1) == -1)
            {   //两个道具显示一个
                m_OrObj.SetActive(false);
            }
            else
            {   //两个道具显示两个
                m_OrObj.SetActive(true);
            }

            Transform m_Trs = m_GiftGrid.transform;
            // The grid holds two fixed child slots that match reward indices 0 and 1. A slot whose
            // ID is -1 is hidden rather than filled.
            for (int i = 0; i < 2; i++)
            {
                int itemID = Rewards.GetItemIDList(i);
                int itemNum = Rewards.GetItemNumList(i);
                if(itemID != -1)
                {
                    CItem citem = new CItem();
                    citem.ItemId = itemID;
                    citem.ItemCount = itemNum;
                    citem.BindFlag = true;
                    UIItemCtrl item = CheckAndAddComp<UIItemCtrl>(m_Trs.GetChild(i).gameObject);
                    item.ChangeItem(citem);
                    item.SetShowGetWay(false);
                    item.m_ShowGetPath = false;
                }
                else
                {
                    m_Trs.GetChild(i).gameObject.SetActive(false);
                }
            }
            m_GiftGrid.Reposition();
        }
    }

    /// <summary>
    /// 刷新item
    /// </summary>
    public void UpdateItem()
    {
        // Redraws with the last data; before the first InitItem it does nothing.
        if(m_Data != null)
        {
            InitItem(m_Data);
        }
    }

    /// <summary>
    /// 完成任务进度是否足够
    /// </summary>
    private bool IsPointEnough()
    {
        bool bPointEnough = false;
        // Reaching the target counts as enough: a completed value of 30 with TargetPoint 30
        // returns true.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_TreasurePlace_CompletedValue) >= m_Data.TargetPoint)
        {
            bPointEnough = true;
        }
        return bPointEnough;
    }

    /// <summary>
    /// 是否已经领取过本层奖励
    /// </summary>
    private bool IsHaveGot()
    {
        // Either of the two bits at GetIndex and GetIndex+1 marks the box as claimed. For example,
        // GetIndex 2 tests bits 2 and 3 (masks 4 and 8).
        bool bTwoGeted = GetTreasureRecord(m_Data.GetIndex);
        bool bOneGeted = GetTreasureRecord(m_Data.GetIndex + 1);
        return bTwoGeted || bOneGeted;
    }

    /// <summary>
    /// 是否领取了当前层
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        // The current layer chooses which state entry to read, and the bit for Index is then
        // tested in that value.
        int nLayer = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_TREASUREPLACE_LAYER);
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(GetLayerState(nLayer)) & (1 << Index)) == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获取某层的领取记录
    /// </summary>
    public EMissionDataId GetLayerState(int nLayer)
    {
        // Only layers 0 to 3 map to a state entry; any other layer returns MDI_MAX.
        EMissionDataId retId = EMissionDataId.MDI_MAX;
        switch (nLayer)
        {
            case 0:
                retId = EMissionDataId.MDI_TreasurePlace_LayerOneState;
                break;
            case 1:
                retId = EMissionDataId.MDI_TreasurePlace_LayerTwoState;
                break;
            case 2:
                retId = EMissionDataId.MDI_TreasurePlace_LayerThreeState;
                break;
            case 3:
                retId = EMissionDataId.MDI_TreasurePlace_LayerFourState;
                break;
        }

        return retId;
    }

    public void ItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        //完成了宝藏指引任务
        if (IsPointEnough())
        {
            if (IsHaveGot())
            {
                return;
            }
            // Already-claimed boxes return before this. The event is fired from the show callback
            // rather than before ShowUI, so the popup, which registers for it when enabled, can
            // receive this box's data.
            UIManager.ShowUI(350,delegate (bool bSync, object[] vParam) {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitTipTreasurtePlace, this.m_Data);
                });
        }
        else
        {
            // A locked box shows a tip that includes the TargetPoint needed.
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(160012, m_Data.TargetPoint));
        }
    }
}
