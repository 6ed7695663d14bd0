/*
 * Shows the mysterious gift progress: the player's points, a progress bar and one row per reward
 * tier, each with its item, required score and claim state. It draws first from the gift data
 * cached in PlayerDataPool, then redraws from the server's SMDChickenMysteryGift reply after a
 * claim. The claim button sends the tier level read from the row's object name. On destroy it
 * unhooks the reply handler and fires the red-point refresh event.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;

public class ChickenLittleMysteriousGiftPanel : ComponentBase
{
    // UIObjs
    UISlider m_slider;
    Transform m_itemRoot;
    UILabel m_scoreLabel;

    /// <summary>
    /// m_BitNum is the item show flag passed to every UIItemCtrl. It is computed in Awake before
    /// the first draw needs it.
    /// </summary>
    private int m_score;
    private int m_BitNum;

    private void GetAttr()
    {
        AttributeList attrList = GetAttrList();

        m_slider = attrList.m_lstGameObj[0].GetComponent<UISlider>();
        m_itemRoot = attrList.m_lstGameObj[1].transform;
        m_scoreLabel = attrList.m_lstLabel[0];

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCloseBtn));
    }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.Courage);

        GetAttr();
        InitPanel(GameManager.gameManager.PlayerDataPool.ChickenLittleGiftData.MysteryGiftPoint, GameManager.gameManager.PlayerDataPool.ChickenLittleGiftData.MysteryGiftRewardStatus);
        HandlerOnEnable();
    }

    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<SMDChickenMysteryGift>(EEventType.Event_GetChickenLittleGiftReward, OnGetReward);
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent<SMDChickenMysteryGift>(EEventType.Event_GetChickenLittleGiftReward, OnGetReward);
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshChickenLittleMysteriousGiftRedPoint);
    }

    /// <summary>
    /// Draws nothing unless base config row 1 exists. Tiers are taken from the gift table by server
    /// level: at level 250 or above, IDs ending in 250 when taken mod 1000, such as 1250; below
    /// that, IDs ending in 000, such as 1000.
    /// </summary>
    private void InitPanel(int myPoint, List<int> giftStates)
    {
        if (FB_ActivityChickenBaseProvider.Instance.GetDataById(1) != null)
        {
            m_score = myPoint;
            m_scoreLabel.text = m_score.ToString();
            List<FB_ActivityChickenGift> fbActivities = FB_ActivityChickenGiftProvider.Instance.ListData;
            List<FB_ActivityChickenGift> ShareLibrary = new List<FB_ActivityChickenGift>();
            ShareLibrary.Clear();
            int level = GameManager.gameManager.PlayerDataPool.ServerLevel;
            for (int i = 0; i < fbActivities.Count; ++i)
            {
                if (level >= 250)
                {
                    if (fbActivities[i].ID % 1000 == 250)
                    {
                        ShareLibrary.Add(fbActivities[i]);
                    }
                }
                else
                {
                    if (fbActivities[i].ID % 1000 == 0)
                    {
                        ShareLibrary.Add(fbActivities[i]);
                    }
                }
            }
            if (ShareLibrary.Count > 0)
            {
                // The last selected tier's Score is the full-bar value. For example, 300 points
                // against 600 fills the bar halfway.
                m_slider.value = (float)m_score / ShareLibrary[ShareLibrary.Count - 1].Score;
                // Child i is paired with tier ShareLibrary[i] and with giftStates[i], so rows,
                // tiers and states must be in the same order.
                for (int i = 0; i < m_itemRoot.childCount; ++i)
                {
                    UnityEngine.Transform itemTrans = m_itemRoot.GetChild(i);
                    Transform t = itemTrans.Find("SquareItemBig");
                    if (null != t)
                    {
                        UIItemCtrl item = this.CheckAndAddComp<UIItemCtrl>(t.gameObject);
                        CItem cItem = new CItem();
                        // Each row shows only the first item of its bonus entry, with count 1.
                        cItem.ItemId = FB_SYHBonusByStageProvider.Instance.GetDataById(ShareLibrary[i].BonusIndex).GetItemIDList(0);
                        cItem.ItemCount = 1;
                        item.ChangeItem(cItem, m_BitNum);
                        item.SetBtnOnClickNoneBtnAndNoneGetPath();
                    }
                    t = itemTrans.Find("Score");
                    if (null != t)
                    {
                        UILabel label = t.GetComponent<UILabel>();
                        label.text = ShareLibrary[i].Score.ToString();
                    }
                    t = itemTrans.Find("Btns");
                    if (null != t)
                    {
                        // State 1 means claimed: only AlreadyGet shows. Otherwise LingQuBtn shows
                        // when the points reach the tier, and NotReach shows when they do not.
                        // With 300 points, an unclaimed 200 tier shows the button and a 500 tier
                        // shows NotReach.
                        int state = giftStates[i];
                        Transform temp = t.Find("AlreadyGet");
                        if (null != temp) temp.gameObject.SetActive(state == 1);
                        bool isEnough = m_score >= ShareLibrary[i].Score;
                        temp = t.Find("LingQuBtn");
                        if (null != temp)
                        {
                            if (state == 1) isEnough = false;
                            temp.gameObject.SetActive(isEnough);
                            UIEventListener.Get(temp.gameObject).onClick = OnClickGetBtn;
                        }
                        temp = t.Find("NotReach");
                        if (null != temp)
                        {
                            if (state == 1)
                            {
                                temp.gameObject.SetActive(false);
                            }
                            else
                            {
                                temp.gameObject.SetActive(!isEnough);
                            }
                        }
                    }
                }
            }
        }
    }

    private void OnGetReward(SMDChickenMysteryGift smdData)
    {
        InitPanel(smdData.MysteryGiftPoint, smdData.MysteryGiftRewardStatus);
    }

    private void OnClickGetBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Button2);
        // 发送获取请求
        CG_RewardChickenLittleGift req = new CG_RewardChickenLittleGift();
        // The button sits under Btns under its row, so the row object's name must be the integer
        // level; int.Parse throws on any other name.
        req.RewardLevel = int.Parse(go.transform.parent.parent.name);
        NetworkSystem.Instance.SendMessage(req);
    }

    private void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffectsEnum.Sound_Close);
        UIManager.CloseUI(UIInfo.ChickenLittleMysteriousGiftPanel);
    }
}
