/*
 * Lists the reward rows of one tab type in a scrollable grid and keeps each row's claim state in
 * step with player data. GetGiftList collects the table records of the requested type and orders
 * them claimable first, then not yet claimable, then already claimed, using the check result from
 * player data. UpdateList either rebuilds the grid from the tab's template, or re-initialises the
 * existing children in place. The level tab has its own template and spare-item root. Each
 * QQDaTingGiftTag row shows its label, state and reward items, and sends a claim request with its
 * record id when clicked. m_Type holds the last shown tab, so the next rebuild hides items under
 * the matching root.
 */
using Shark;
using System.Collections.Generic;
using UnityEngine;
using hotfix.FB;

public class QQDaTingGiftPanel : ComponentBase
{
    public GameObject m_LevelGiftTag;
    public GameObject m_GiftTag;
    public UIScrollView m_ScrollView;
    public UIGrid m_Grid;
    public GameObject m_LabelNewHand;
    public GameObject m_LabelLevel;
    public GameObject m_LabelDaily;

    private GameObject levelItemRoot = null;
    private GameObject itemRoot = null;
    /// <summary>
    /// Tab shown by the previous UpdateList call; it decides which spare root the next rebuild
    /// hides the old items under.
    /// </summary>
    private QQDaTingUI.TabType m_Type;

	private QQGameData daTingData{
		get{
			return GameManager.gameManager.PlayerDataPool.QQGameData;
		}
	}

    public override void Awake()
    {
        AttributeList AttriList = GetAttrList();
        m_LevelGiftTag = AttriList.m_lstGameObj[0];
        m_GiftTag = AttriList.m_lstGameObj[1];
        m_ScrollView = AttriList.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_Grid = AttriList.m_lstGameObj[3].GetComponent<UIGrid>();
        this.m_LabelNewHand = AttriList.m_lstGameObj[4];
        this.m_LabelLevel = AttriList.m_lstGameObj[5];
        this.m_LabelDaily = AttriList.m_lstGameObj[6];

        if (levelItemRoot == null)
        {
            levelItemRoot = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot == null)
        {
            itemRoot = UIManager.CreateEmptyNode(this.gameObject);
        }
        levelItemRoot.name = "levelItemRoot";
        itemRoot.name = "itemRoot";
        // Called directly so the grid and scroll view are laid out once at creation, as well as on
        // every later enable.
        OnEnable();
    }

    public override void OnEnable()
    {
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    public override void OnDisable()
    {
    }

    public void UpdateList(QQDaTingUI.TabType nType,bool reset = true)
    {
        m_LabelDaily.SetActive(nType == QQDaTingUI.TabType.Daily);
        m_LabelLevel.SetActive(nType == QQDaTingUI.TabType.Level);
        m_LabelNewHand.SetActive(nType == QQDaTingUI.TabType.NewHand);

        if (reset)
        {
            // Level rows use m_LevelGiftTag and levelItemRoot, and other tabs use m_GiftTag and
            // itemRoot, which keeps the two kinds of item objects apart.
            GameObject type = nType == QQDaTingUI.TabType.Level ? m_LevelGiftTag : m_GiftTag;
            // The old items belong to the previously shown tab, so they are hidden under that
            // tab's root, not the new one.
            NGUITools.HideChildren(this.m_Grid, m_Type == QQDaTingUI.TabType.Level ? levelItemRoot : itemRoot);

            List<FB_QQDaTingReward> giftList = GetGiftList(nType);
            for (int i = 0; i < giftList.Count; ++i)
            {
                GameObject itemObj = NGUITools.GetChild(m_Grid.gameObject, nType == QQDaTingUI.TabType.Level ? levelItemRoot : itemRoot, type);
                itemObj.SetActive(true);
                QQDaTingGiftTag QQDaTingGiftTag = this.CheckAndAddComp<QQDaTingGiftTag>(itemObj,true);
                QQDaTingGiftTag.Init(giftList[i],i,m_ScrollView);
            }

            m_Grid.Reposition();
            m_ScrollView.ResetPosition();
        }
        else
        {
            List<FB_QQDaTingReward> giftList = GetGiftList(nType);
            // Without reset, the grid must already hold one child per record of this type in the
            // matching order, because child i is re-initialised with giftList[i]. This refreshes
            // states without recreating items.
            for (int i = 0; i < m_Grid.transform.childCount; ++i)
            {
                GameObject itemObj = m_Grid.transform.GetChild(i).gameObject;
                QQDaTingGiftTag QQDaTingGiftTag = this.CheckAndAddComp<QQDaTingGiftTag>(itemObj,true);
                QQDaTingGiftTag.Init(giftList[i],i,m_ScrollView);
            }
        }
        // Stored last, so the hide step above still saw the previous tab.
        this.m_Type = nType;
    }

    List<FB_QQDaTingReward> GetGiftList(QQDaTingUI.TabType nType)
    {
        List<FB_QQDaTingReward> takeIdList = new List<FB_QQDaTingReward>();
        List<FB_QQDaTingReward> cannotIdList = new List<FB_QQDaTingReward>();
        List<FB_QQDaTingReward> takenIdList = new List<FB_QQDaTingReward>();

        Dictionary<int, FB_QQDaTingReward> cachData = FB_QQDaTingRewardProvider.Instance.GetData();
        foreach (var kvp in cachData)
        {
            FB_QQDaTingReward data = kvp.Value;
            if (data.Type == (int)nType)
            {
                // 1 means claimable and 2 means already claimed; every other result goes to the
                // not-yet-claimable group.
                int result = daTingData.CheckGetQQDaTingReward(data);
                if (result == 1)
                {
                    takeIdList.Add(data);
                }
                else if (result == 2)
                {
                    takenIdList.Add(data);
                }
                else
                {
                    cannotIdList.Add(data);
                }
            }
        }
        // Joins the groups. Within a group, the order follows the dictionary enumeration. For
        // example, records with results 2, 1, 0 come out ordered 1, 0, 2.
        takeIdList.AddRange(cannotIdList);
        takeIdList.AddRange(takenIdList);

        return takeIdList;
    }
}

internal class QQDaTingGiftTag : ComponentBase
{
    public GameObject m_TakeRewards;                ///领取奖励的Button
    public GameObject m_ImgMiss;                    ///已经错过了
    public GameObject m_CannotTakeRewards;          ///不可领取Button
    public GameObject m_ImgTaken;                   ///已经领取了
    public UILabel m_Label;
    public UIGrid m_CommonGrid;
    public GameObject m_CommonGiftObj;

    public GameObject CanOpenEffect;
    private GameObject itemRoot01 = null;
    private int nIndex;
    private FB_QQDaTingReward vData = null;
    public UIScrollView m_ScrollView = null;
    private AttributeList m_AttriList = null;

    public override void Awake()
    {
        if (this.itemRoot01 == null)
        {
            this.itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        this.InitAttr();
    }
    void InitAttr()
    {
        if (this.m_AttriList == null)
        {
            this.m_AttriList = this.GetAttrList();
            m_TakeRewards = m_AttriList.m_lstGameObj[0];
            m_ImgMiss = m_AttriList.m_lstGameObj[1];
            m_CannotTakeRewards = m_AttriList.m_lstGameObj[2];
            m_ImgTaken = m_AttriList.m_lstGameObj[3];
            m_Label = m_AttriList.m_lstLabel[0];
            this.m_CommonGrid = this.m_AttriList.m_lstGameObj[4].GetComponent<UIGrid>();
            this.m_CommonGiftObj = this.m_AttriList.m_lstGameObj[6].gameObject;
            CanOpenEffect = this.m_AttriList.m_lstGameObj[7].gameObject;

            this.CheckAndAddComp<SignGiftItem>(this.m_CommonGiftObj,true);
            UIEventListener.Get(this.m_TakeRewards).onClick = this.OnClickTakeRewards;

            // The template itself is hidden, so only the items taken for the grid are shown.
            this.m_CommonGiftObj.SetActive(false);
        }
    }

    public void Init(FB_QQDaTingReward Data, int Index, UIScrollView nScrollView)
    {
        this.m_ScrollView = nScrollView;
        this.Init(Data, Index);
    }

    public void Init(FB_QQDaTingReward Data, int Index)
    {
        this.vData = Data;
        this.nIndex = Index;

        // Type 3 shows Param as a number; other types treat Param as a string id for the client
        // dictionary.
        this.m_Label.text = Data.Type == 3 ? Data.Param.ToString() : StrDictionary.GetClientDictionaryString(Data.Param);

        this.UpdateTakeState();
        this.UpdateCommonGiftList(vData);

        // The hint effect is created only while its holder is empty, so repeated Init calls add it
        // once.
        if (CanOpenEffect.transform.childCount <= 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_small", CanOpenEffect, 0, "BG_FirstEffect", -1);
        }
    }

    void OnClickTakeRewards(GameObject vObj)
    {
        CG_QQDaTingReward_Ask AskInfo = new CG_QQDaTingReward_Ask();
        // The request carries only the record id. The row's state is not changed here, so
        // UpdateTakeState has to be called again to show the result.
        AskInfo.Id = this.vData.ID;

        NetworkSystem.Instance.SendMessage(AskInfo);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    }

    public void UpdateTakeState()
    {
        int canTake = GameManager.gameManager.PlayerDataPool.QQGameData.CheckGetQQDaTingReward(this.vData);

        // Results 0, 1 and 2 each show exactly one of the three widgets. m_ImgMiss is always
        // hidden, and any other result shows none.
        m_TakeRewards.SetActive(canTake == 1);
        m_CannotTakeRewards.SetActive(canTake == 0);
        m_ImgMiss.SetActive(false);
        m_ImgTaken.SetActive(canTake == 2);
    }

    void UpdateCommonGiftList(FB_QQDaTingReward vData)
    {
        NGUITools.HideChildren(this.m_CommonGrid, itemRoot01);
        int rewardIdCount = vData.RewardIDListLength;
        for (int i = 0; i < rewardIdCount; ++i)
        {
            // Id and count come from parallel lists at the same index; ids of 0 or below are
            // skipped.
            int rewardId = vData.GetRewardIDList(i);
            int rewardCount = vData.GetRewardCountList(i);
            if (rewardId > 0)
            {
                GameObject itemObj = NGUITools.GetChild(m_CommonGrid.gameObject, itemRoot01, m_CommonGiftObj);
                itemObj.SetActive(true);
                SignGiftItem SignGiftItem = ComponentFactory.Inst.GetComponent<SignGiftItem>(itemObj);
                if (SignGiftItem == null)
                {
                    SignGiftItem = this.CheckAndAddComp<SignGiftItem>(itemObj,true);
                }
                if (this.m_ScrollView != null)
                {
                    SignGiftItem.m_MaxScrollView = this.m_ScrollView;
                }
                SignGiftItem.InitItem_Common(rewardId, rewardCount);
            }
        }

        // Lays out the reward items activated in the loop.
        m_CommonGrid.Reposition();
    }
}
