/*
 * Shows one festival sign-in reward row. InitReward binds widgets once, stores the award entry and
 * its index, and adds an item icon for each positive reward id. It then calls SetLingQu, which
 * uses two mission counters to choose between the claim button with its effect, the claimed marker
 * and the not-yet marker. Pressing the claim button sends a sign-in request that carries the
 * stored index.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FestivalSignInItem : ComponentBase
{
    private UIGrid m_RewardGrid;
    private UILabel m_Dic;
    private GameObject m_RewardObj;
    private GameObject m_LingQuBtn;
    private GameObject m_YiLingQu;
    private GameObject m_NoLingQu;
    private GameObject m_LingQuEff;
    public FB_SYHXianYuShengHuiAward vInfo;
    private AttributeList list;
    private int m_BitNum;
    /// <summary>
    /// Award position set by InitReward; it stays -1 until then and is sent as SelectIndex on
    /// click.
    /// </summary>
    private int Index = -1;

    /// <summary>
    /// True when bit Index of the emFestivalSignIn counter is clear, which SetLingQu treats as
    /// claimable. For example, a counter of 6 (binary 110) gives true for 0 and false for 1 and 2.
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        if ((GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.emFestivalSignIn) & (1 << Index)) == 0)
        {
            return true;
        }

        return false;
    }

    public void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_TimeLimitActivity_Ask activity = new CG_TimeLimitActivity_Ask();
        activity.TimeLimitActivityId = (int)ETriggerActivityype.ETAT_FestivalSignIn;
        activity.SelectIndex = this.Index;
        NetworkSystem.Instance.SendMessage(activity);
    }

    /// <summary>
    /// Indices above the emFestivalItem counter show the not-yet state. For example, a counter of 2
    /// locks index 3 and up, while indices 0 to 2 show claimed or claimable based on their bit.
    /// </summary>
    public void SetLingQu()
    {
        int RewardIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.emFestivalItem);
        if(Index > RewardIndex)
        {
            m_LingQuBtn.SetActive(false);
            m_NoLingQu.SetActive(true);
            m_YiLingQu.SetActive(false);
            m_LingQuEff.SetActive(false);
        }
        else
        {
            if (!GetTreasureRecord(Index))
            {
                m_YiLingQu.SetActive(true);
                m_LingQuBtn.SetActive(false);
                m_NoLingQu.SetActive(false);
                m_LingQuEff.SetActive(false);
            }
            else
            {
                m_LingQuBtn.SetActive(true);
                // The button effect is created only once, on the first time the row becomes
                // claimable.
                if(m_LingQuEff.transform.childCount == 0)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", m_LingQuEff, 0, "BG_FirstEffect");
                }
                m_YiLingQu.SetActive(false);
                m_NoLingQu.SetActive(false);
                m_LingQuEff.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Runs only once: the list field serves as the done flag, so the click delegate is added a
    /// single time even if InitReward repeats.
    /// </summary>
    private void InitAttr()
    {
        if (list != null)
        {
            return;
        }
        list = GetComponent<AttributeList>();
        m_RewardGrid = list.m_lstGameObj[0].GetComponent<UIGrid>();
        m_Dic = list.m_lstGameObj[1].GetComponent<UILabel>();
        m_RewardObj = list.m_lstGameObj[2];
        m_LingQuBtn = list.m_lstGameObj[3];
        m_YiLingQu = list.m_lstGameObj[4];
        m_NoLingQu = list.m_lstGameObj[5];
        m_LingQuEff = list.m_lstGameObj[6];
        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickEchange));
    }

    public void InitReward(FB_SYHXianYuShengHuiAward vReward, int AwardIndex)
    {
        /*********************************************获取tips操作类型**************************************************/
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(SharkItemShowType.SIST_SingleItemTip);
        InitAttr();
        // A null reward leaves the widgets bound but keeps the previous Index and vInfo, and
        // SetLingQu is not called.
        if (vReward == null)
        {
            return;
        }
        vInfo = vReward;
        Index = AwardIndex;
        m_Dic.text = StrDictionary.GetClientDictionaryString(vReward.DicId);
        int awardId = vReward.AwardIdex;
        FB_SYHBonusByStage FestivalInfo = FB_SYHBonusByStageProvider.Instance.GetDataById(awardId);
        if(FestivalInfo == null)
        {
            return;
        }
        // Reward ids of zero or below are skipped, and Reposition runs after each slot. Children
        // are only ever added here, so calling InitReward again on the same row adds a further set
        // of icons.
        for(int i = 0; i < FestivalInfo.ItemIDListLength; i++)
        {
            if(FestivalInfo.GetItemIDList(i) > 0)
            {
                GameObject go = NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj, false);
                UIItemCtrl item = this.CheckAndAddComp<UIItemCtrl>(go, true);
                CItem newItem = new CItem();
                newItem.ItemShowGetPath = false;
                newItem.ItemId = FestivalInfo.GetItemIDList(i);
                newItem.BindFlag = true;
                newItem.ItemCount = FestivalInfo.GetItemNumList(i);
                item.ChangeItem(newItem, m_BitNum);
                item.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            m_RewardGrid.Reposition();
        }
        SetLingQu();
    }

    /// <summary>
    /// Returns a new list holding every award config row in provider order; adding or removing
    /// entries in it leaves the provider's list unchanged.
    /// </summary>
    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        List<FB_SYHXianYuShengHuiAward> RankAward = new List<FB_SYHXianYuShengHuiAward>();
        List<FB_SYHXianYuShengHuiAward> AwardList = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < AwardList.Count; i++)
        {
            FB_SYHXianYuShengHuiAward vReward = AwardList[i];
            RankAward.Add(vReward);
        }
        return RankAward;
    }
}
