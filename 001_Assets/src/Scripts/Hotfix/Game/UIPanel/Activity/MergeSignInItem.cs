/*
 * Shows one sign-in day, with its description, reward icons and claim state, and sends the claim
 * request for that day. MergeSignIn calls InitReward with an award row and an index. That index
 * drives both the state chosen in SetLingQu and the SelectIndex sent by OnClickEchange. SetLingQu
 * compares the index with the current day from mission data and with bit Index of the award
 * record.
 */
using System;
using System.Collections.Generic;
using ILRuntime.Runtime;
using Shark;
using UnityEngine;
using Games.Item;
using Network;

public class MergeSignInItem : ComponentBase
{
  

    UIGrid m_RewardGrid;
    UILabel m_Dic;
    GameObject m_RewardObj;
    UIButton m_LingQuBtn;
    GameObject m_YiLingQu;
    GameObject m_NoLingQu;
    GameObject m_LingQuEff;

    GameObject itemRoot01 = null;
    Shark.FB_SYHXianYuShengHuiAward vInfo;

    AttributeList list;
    int m_BitNum;
    /// <summary>
    /// Day and record-bit index set by InitReward; -1 until then.
    /// </summary>
    private int Index = -1;
    /// <summary>
    /// True when bit Index of the award record is clear, which SetLingQu treats as not yet claimed.
    /// </summary>
    bool GetMergeSignInRecord(int Index)
    {
        int n = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_XianYuShengHuiAwardRecord);

        if (((n & (1 << (Index))) == 0))
        {
            return true;
        }
        return false;
    }
    public void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)(EUISound.ST_ButtonClick), 1.0f);

        CG_TimeLimitActivity_Ask cmdData = new CG_TimeLimitActivity_Ask();
        // Same activity id that MergeSignIn uses for its base row.
        cmdData.TimeLimitActivityId = 10101;
        cmdData.SelectIndex = Index;
        NetworkSystem.Instance.SendMessage(cmdData);

    }
    public void SetLingQu()
    {
        // Checks run in order: a day later than the current one shows the not-yet state, then a
        // set record bit shows the claimed state. Only when neither applies is the claim button
        // shown with its effect. Current day 3 and Index 5 give the not-yet state whatever the
        // record holds.
        int nCurDay = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MDI_XianYuShengHuiDate);
        if (Index > nCurDay)
        {
            m_LingQuBtn.gameObject.SetActive(false);
            m_NoLingQu.SetActive(true);
            m_YiLingQu.SetActive(false);
            m_LingQuEff.SetActive(false);
            return;
        }
        if (!GetMergeSignInRecord(Index))
        {
            m_YiLingQu.SetActive(true);
            m_LingQuBtn.gameObject.SetActive(false);
            m_NoLingQu.SetActive(false);
            m_LingQuEff.SetActive(false);
            return;
        }
        m_LingQuBtn.gameObject.SetActive(true);
        m_LingQuEff.SetActive(true);
        // The effect is created only the first time, so repeated calls do not stack copies under
        // m_LingQuEff.
        if (m_LingQuEff.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", m_LingQuEff, 0, "BG_FirstEffect");

        }
        m_YiLingQu.SetActive(false);
        m_NoLingQu.SetActive(false);
    }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.Type_ItemIconWith2Frame);
        InitAttr();
        OnEnable();
    }
    void InitAttr()
    {
        // Runs once; later calls return because list is already set. GameObject slot 3 is not
        // read.
        if (list != null)
        {
            return;
        }
        list = gameObject.GetComponent<AttributeList>();
        m_RewardGrid = list.m_lstGameObj[0].GetComponent<UIGrid>();
        m_Dic = list.m_lstGameObj[1].GetComponent<UILabel>();
        m_RewardObj = list.m_lstGameObj[2];

        m_YiLingQu = list.m_lstGameObj[4];
        m_NoLingQu = list.m_lstGameObj[5];
        m_LingQuEff = list.m_lstGameObj[6];
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        m_LingQuBtn = list.m_lstUIButton[0];
        m_LingQuBtn.onClick.Add(new EventDelegate(OnClickEchange));

    }
    public void InitReward(FB_SYHXianYuShengHuiAward vReward, int AwardIndex)
    {
        // On a null award, or a missing bonus row below, the method returns before the icons and
        // SetLingQu, so those keep their previous content.
        if (vReward == null)
        {
            return;
        }
        vInfo = vReward;
        Index = AwardIndex;
        m_Dic.text = StrDictionary.GetClientDictionaryString(vReward.DicId);
        int aa = vReward.AwardIdex;
        Shark.FB_SYHBonusByStage vItemList = FB_SYHBonusByStageProvider.Instance.GetDataById(aa);
        if (vItemList == null)
        {
            return;
        }

        NGUITools.HideChildren(m_RewardGrid, itemRoot01, 0);
        for (int i = 0; i < vItemList.ItemIDListLength; i++)
        {
            // Only positive item ids get an icon; each icon is marked bound and shows no get-path.
            if (vItemList.GetItemIDList(i) > 0)
            {
                GameObject itemObj = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj);
                UIItemCtrl mission_Thing_tIitemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemObj);
                CItem item = new CItem();
                item.ItemShowGetPath = false;
                item.ItemId = vItemList.GetItemIDList(i);
                item.BindFlag = true;
                item.ItemCount = vItemList.GetItemNumList(i);
                mission_Thing_tIitemCtrl.m_IsNeedSound = true;
                mission_Thing_tIitemCtrl.ChangeItem(item, m_BitNum);
                mission_Thing_tIitemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            m_RewardGrid.Reposition();

        }

        SetLingQu();
    }

    private List<FB_SYHXianYuShengHuiAward> GetAwardList()
    {
        // Copies each row of the provider's ListData into a new list, so changing the result
        // leaves the provider's list as it is.
        List<FB_SYHXianYuShengHuiAward> vItemList = new List<FB_SYHXianYuShengHuiAward>();
        List<Shark.FB_SYHXianYuShengHuiAward> list = FB_SYHXianYuShengHuiAwardProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_SYHXianYuShengHuiAward aa = list[i];
            vItemList.Add(aa);
        }
        return vItemList;
    }

}
