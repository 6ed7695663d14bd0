/*
 * Shows one reward tier of an activity and lets the player claim it. InitReward stores the tier
 * record, picks the matching award entry for the current server award index and world level, and
 * fills the grid with that entry's items. It then calls SetLingQu, which chooses one of three
 * states: already claimed (from a bit in mission data 192), score not yet reached (mission data
 * 194 against ScoreLimit), or claimable. In the claimable state the claim button is shown, and
 * clicking it sends a claim request for this tier's ID.
 */
using Games.Item;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityAllPeopleRewardItem : ComponentBase
{
    private UILabel m_Dic;

    private UIGrid m_RewardGrid;

    private GameObject m_RewardObj;

    private GameObject m_LingQuBtn;

    private GameObject m_YiLingQu;

    private GameObject m_NoLingQu;

    private GameObject m_LingQuEff;

    public FB_SYHXianYuQmlh vInfo;

    private GameObject itemRoot01;

    private int m_BitNum;

    private void InitInspector()
    {
        this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(10600);
        AttributeList component = base.transform.GetComponent<AttributeList>();
        List<GameObject> lstGameObj = component.m_lstGameObj;
        this.m_RewardGrid = lstGameObj[0].GetComponent<UIGrid>();
        this.m_RewardObj = lstGameObj[1];
        this.m_LingQuBtn = lstGameObj[2];
        this.m_YiLingQu = lstGameObj[3];
        this.m_NoLingQu = lstGameObj[4];
        this.m_LingQuEff = lstGameObj[5];
        List<UILabel> lstLabel = component.m_lstLabel;
        this.m_Dic = lstLabel[0];
        component.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickEchange)));
    }

    /// <summary>
    /// The empty node is created before InitInspector and InitReward, because reward icons are laid
    /// out under itemRoot01. OnEnable is called here directly from the base class.
    /// </summary>
    public override void Awake()
    {
        if (this.itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        }
        this.InitInspector();
        this.OnEnable();
    }

    /// <summary>
    /// Returns true while the tier is still unclaimed, meaning its bit is clear. Index &amp; 31
    /// keeps the shift within 0..31, so ID 33 tests bit 1, the same bit as ID 1.
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        return (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)192) & 1 << (Index & 31)) == 0;
    }

    public void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CG_TimeLimitActivity_Ask cg_TimeLimitActivity_Ask = new CG_TimeLimitActivity_Ask();
        cg_TimeLimitActivity_Ask.TimeLimitActivityId = 3;
        cg_TimeLimitActivity_Ask.SelectIndex = this.vInfo.ID;
        NetworkSystem.Instance.SendMessage(cg_TimeLimitActivity_Ask);
    }

    /// <summary>
    /// The three branches show exactly one of the claimed mark, the not-reached mark or the claim
    /// button. Only the claimable branch returns true. For example, with ScoreLimit 500 and a score
    /// of 480 on an unclaimed tier, the not-reached mark is shown and the method returns false.
    /// </summary>
    public bool SetLingQu()
    {
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)194);
        if (!this.GetTreasureRecord(this.vInfo.ID))
        {
            this.m_YiLingQu.SetActive(true);
            this.m_LingQuBtn.SetActive(false);
            this.m_NoLingQu.SetActive(false);
            this.m_LingQuEff.SetActive(false);
        }
        else if (missionDataById < this.vInfo.ScoreLimit)
        {
            this.m_LingQuBtn.SetActive(false);
            this.m_NoLingQu.SetActive(true);
            this.m_YiLingQu.SetActive(false);
            this.m_LingQuEff.SetActive(false);
        }
        else
        {
            this.m_LingQuBtn.SetActive(true);
            this.m_LingQuEff.SetActive(true);
            // The hint effect is created only when the holder has no children, so repeated
            // refreshes do not stack copies.
            if (this.m_LingQuEff.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_smaller", this.m_LingQuEff, 0, "WS_UI_anniutishi_01_smaller", -1, null, false);
            }
            this.m_YiLingQu.SetActive(false);
            this.m_NoLingQu.SetActive(false);
            return true;
        }
        return false;
    }

    public void InitReward(FB_SYHXianYuQmlh vReward)
    {
        if (vReward == null)
        {
            return;
        }
        this.vInfo = vReward;
        this.m_Dic.text = StrDictionary.GetClientDictionaryString(vReward.DicId, Array.Empty<object>());
        int scoreLimit = this.vInfo.ScoreLimit;
        List<FB_SYHXianYuShengHuiAward> awardList = this.GetAwardList();
        ServerConfig serverCfg = GameManager.gameManager.ServerCfg;
        int activityAllPeopleAwardIndex = serverCfg.ActivityAllPeopleAwardIndex;
        int activityAllPeopleWorldLvl = serverCfg.ActivityAllPeopleWorldLvl;
        FB_SYHXianYuShengHuiAward fb_SYHXianYuShengHuiAward = null;
        // Keeps the last matching entry until it meets one whose LevelLimit is above the world
        // level, and then stops. For example, if matches have LevelLimit 0, 50 and 100 and the
        // world level is 70, it keeps 0, then 50, and breaks at 100, leaving 50.
        for (int i = 0; i < awardList.Count; i++)
        {
            if (awardList[i].Parm == scoreLimit && awardList[i].ParmSec == activityAllPeopleAwardIndex && awardList[i].XianYuId == 3)
            {
                if (activityAllPeopleWorldLvl < awardList[i].LevelLimit)
                {
                    break;
                }
                fb_SYHXianYuShengHuiAward = awardList[i];
            }
        }
        // If no entry qualifies, or the bonus record is missing below, the grid and the claim
        // state are left untouched.
        if (fb_SYHXianYuShengHuiAward == null)
        {
            return;
        }
        int awardIdex = fb_SYHXianYuShengHuiAward.AwardIdex;
        FB_SYHBonusByStage dataById = FB_SYHBonusByStageProvider.Instance.GetDataById((long)awardIdex);
        if (dataById == null)
        {
            return;
        }
        NGUITools.HideChildren(this.m_RewardGrid, this.itemRoot01, 0);
        for (int j = 0; j < dataById.ItemIDListLength; j++)
        {
            // Item IDs of 0 or less are skipped, so their slots get no icon.
            if (dataById.GetItemIDList(j) > 0)
            {
                GameObject child = NGUITools.GetChild(this.m_RewardGrid.gameObject, this.itemRoot01, this.m_RewardObj);
                UIItemCtrl uiitemCtrl = base.CheckAndAddComp<UIItemCtrl>(child, true, null);
                CItem citem = new CItem();
                citem.ItemShowGetPath = false;
                citem.ItemId = dataById.GetItemIDList(j);
                citem.BindFlag = true;
                citem.ItemCount = dataById.GetItemNumList(j);
                uiitemCtrl.ChangeItem(citem, this.m_BitNum);
                uiitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            this.m_RewardGrid.Reposition();
        }
        this.SetLingQu();
    }

    /// <summary>
    /// Builds a new list holding the same record objects as the provider's list.
    /// </summary>
    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        List<FB_SYHXianYuShengHuiAward> list = new List<FB_SYHXianYuShengHuiAward>();
        List<FB_SYHXianYuShengHuiAward> listData = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            FB_SYHXianYuShengHuiAward item = listData[i];
            list.Add(item);
        }
        return list;
    }
}
