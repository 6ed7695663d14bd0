/*
 * Fills one reward row of the merge recharge list and sends its claim request. The panel calls
 * Init with the reward and base rows, a stage from its GetStage, and the row index. Init shows the
 * stage marker, the threshold text and the reward icons, and keeps the base row and index for
 * OnClickOpen. OnClickOpen refuses after the activity end time and otherwise asks the server for
 * that index; OnClickRecharge opens the recharge panel.
 */
using System;
using System.Collections.Generic;
using ILRuntime.Runtime;
using Shark;
using UnityEngine;
using Games.Item;
using Network;
using Google.Protobuf.Reflection;

public class MergeRechargeAndConsumeTag : ComponentBase
{

    GameObject m_Stage1;
    GameObject m_CanOpen1;
    GameObject m_NoOpen1;
    GameObject m_Opened1;
    public UILabel m_CanOpenLabel;
    public UILabel m_OpenTimeLabel;
    GameObject m_LabelInfo;

    public UILabel m_GoldLabel;
    public UIGrid m_ItemList;
    GameObject m_ItemObj;
    GameObject effectObj;

    /// <summary>
    /// Icon display flags for the ActivityItemIcon show type, computed once in Awake and passed to
    /// every ChangeItem call.
    /// </summary>
    int m_BitNum;

    FB_SYHRechargeAndConsumeReward vCurRewardTab;
    FB_RechargeAndConsumeBase vCurBaseTab;
    /// <summary>
    /// Position of this row inside the reward row's lists, sent to the server as RewardId.
    /// </summary>
    private int Index = 0;
    string effectName = "WSUIeffect/WS_UI_anniutishi_01_small";

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.Type_ActivityItemIcon);
        AttributeList list = GetAttrList();
        List<UILabel> listLabel = list.m_lstLabel;

        m_CanOpenLabel = listLabel[0];
        m_OpenTimeLabel = listLabel[1];
        m_GoldLabel = listLabel[2];

        // Slots are read by position. GameObject slots 0 to 7 must be the icon grid, effect
        // holder, icon template, stage root, then the can-claim, not-reached, claimed and info
        // objects. Button slot 1 claims and slot 0 opens recharge.
        m_ItemList = list.m_lstGameObj[0].GetComponent<UIGrid>();
        effectObj = list.m_lstGameObj[1];
        m_ItemObj = list.m_lstGameObj[2];
        m_Stage1 = list.m_lstGameObj[3];
        m_CanOpen1 = list.m_lstGameObj[4];
        m_NoOpen1 = list.m_lstGameObj[5];
        m_Opened1 = list.m_lstGameObj[6];
        m_LabelInfo = list.m_lstGameObj[7];


        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickOpen));
        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickRecharge));
        OnEnable();

        EffectManager.Instance.CreateEffect(effectName, effectObj, 0, effectName);

    }

    public void Init(FB_SYHRechargeAndConsumeReward vRewardTab, FB_RechargeAndConsumeBase vBaseId, int nStage, int nIndex)
    {
        vCurBaseTab = vBaseId;
        vCurRewardTab = vRewardTab;
        Index = nIndex;

        // Rows are reused by the panel, so all three markers and the extra labels are reset before
        // the new stage is shown. A stage outside 1 to 3 leaves every marker hidden.
        m_CanOpen1.SetActive(false);
        m_NoOpen1.SetActive(false);
        m_Opened1.SetActive(false);

        m_GoldLabel.text = StrDictionary.GetClientDictionaryString(vRewardTab.GoldStrId, vRewardTab.GetGoldList(nIndex));
        m_LabelInfo.gameObject.SetActive(false);
        m_CanOpenLabel.gameObject.SetActive(false);
        m_OpenTimeLabel.gameObject.SetActive(false);
        // 0=不可领取 1=可领取 2=已领取 3=不可领取 未领取
        if (nStage ==1)
        {
            m_CanOpen1.SetActive(true);
        }
        else if (nStage == 2)
        {
            m_Opened1.SetActive(true);
        }
        else if (nStage == 3)
        {
            m_NoOpen1.SetActive(true);
            m_NoOpen1.transform.Find("Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(2003259);
        }



        // Not null-checked here; the panel only calls Init for indexes whose stage entry exists.
        FB_SYHBonusByStage vStageReward = FB_SYHBonusByStageProvider.Instance.GetDataById(vRewardTab.AwardIndex + nIndex);
        int nItemCount = 0;
        Transform parentT = m_ItemList.transform;
        for (int i = 0; i < vStageReward.ItemIDListLength; i++)
        {
            if (vStageReward.GetItemIDList(i) >= 0)
            {
                nItemCount += 1;
                CItem item = new CItem();
                item.ItemId = vStageReward.GetItemIDList(i);
                GameObject itemObj = null;
                // Slot i reuses child i when it exists; otherwise a new child is cloned from
                // m_ItemObj. Children from nItemCount on are hidden below, so three valid ids with
                // five existing children leave children 3 and 4 hidden.
                if (i < parentT.childCount)
                {
                    itemObj = parentT.GetChild(i).gameObject;
                }
                else
                {
                    itemObj = NGUITools.AddChild(m_ItemList.gameObject, m_ItemObj);
                }
                item.ItemCount = vStageReward.GetItemNumList(i);
                UIItemCtrl mission_Thing_tIitemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                
                mission_Thing_tIitemCtrl.ChangeItem(item, m_BitNum);
                mission_Thing_tIitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                itemObj.SetActive(true);

            }

        }
        for (int i = nItemCount; i < parentT.childCount; i++)
        {
            parentT.GetChild(i).gameObject.SetActive(false);
        }
        m_ItemList.Reposition();
        // Turning the effect holder off and then on runs OnDisable and OnEnable on its children
        // again.
        effectObj.SetActive(false);
        effectObj.SetActive(true);
    }

    public void OnClickRecharge()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)(EUISound.ST_ButtonClick), 1.0f);
        UIManager.ShowUI((int)EUI.RechargePanel);
    }
    public void OnClickOpen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)(EUISound.ST_ButtonClick), 1.0f);
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;

        // Only base row 10106 has an end time. For any other row OpenTime equals now, so the
        // expiry check passes; past the end, tip 151008 is shown and no request is sent.
        DateTime dateTimeNow = (new DateTime(ServerTimeHelper.CurServerTime * 10000));
        DateTime OpenTime = dateTimeNow;
        if (vCurBaseTab.ID == 10106) {
            OpenTime = serverCfg.MergeTotalRechargeEndTime;
        }

        if (dateTimeNow > OpenTime)
        {
            MessageTipManager.ShowTips(151008);
            return;
        }
        CG_RechargeAndConsumeActivity_Ask cmdData = new CG_RechargeAndConsumeActivity_Ask();
        cmdData.BaseId = vCurBaseTab.ID;
        cmdData.RewardId  = Index;
        NetworkSystem.Instance.SendMessage(cmdData);

    }



}
