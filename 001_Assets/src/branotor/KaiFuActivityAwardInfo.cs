/*
 * Shows one reward row of the opening-server ranking activity: an optional job-specific reward,
 * then the row's shared rewards in a grid, a title and a stage marker. Awake gathers the widgets
 * and creates itemRoot01, which Init passes to NGUITools when hiding and fetching item cells, so
 * Awake must run before Init. Init stores the row ID and stage, and OnClickOpen later uses that ID
 * to check bag space and request the reward.
 */
using System;
using UnityEngine;
using Shark;

public class KaiFuActivityAwardInfo : ComponentBase
{
    /// <summary>
    /// Members are compared with the int stage passed to Init, so their order fixes which number
    /// selects which marker.
    /// </summary>
    enum EKaiFuPaiHang_Stage
    {
        EType_NoOpen,   //未开启
        EType_Opening,  //进行中
        EType_CanOpen,  //可以领取
        EType_dacheng,  //达成
        EType_NodaCheng,//未达成
        EType_Opened,   //已领取
        EType_NoOpening, //未开始   
    }

    UILabel m_Label;
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    GameObject m_Item;
    GameObject m_CanOpen;
    GameObject m_DaCheng;
    GameObject m_Opened;
    GameObject m_NoDaCheng;

    int nIndex = -1;
    int nStage = 0;
    GameObject itemRoot01;

    int m_BitNum;

    public override void Awake()
    {
        InitAttr();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    void InitAttr()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5401);

        AttributeList Attrlist = GetAttrList();

        m_Label = Attrlist.m_lstGameObj[0].GetComponent<UILabel>();
        m_Grid = Attrlist.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Item = Attrlist.m_lstGameObj[2];

        m_CanOpen = transform.Find("Stage/CanOpen").gameObject;
        m_DaCheng = transform.Find("Stage/DaCheng").gameObject;
        m_Opened = transform.Find("Stage/Opened").gameObject;
        m_NoDaCheng = transform.Find("Stage/NoDaCheng").gameObject;
        UIButton BtnOpen = Attrlist.m_lstUIButton[0];
        BtnOpen.onClick.Add(new EventDelegate(OnClickOpen));
    }

    public void Init(FB_KaiFuPaiHangType vTab, int Stage)
    {
        nIndex = vTab.ID;
        nStage = Stage;

        // The job reward index is MenPai / 10 - 1; for example, MenPai 30 picks entry 2.
        int nRewardId = vTab.GetRewardByJobList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
        NGUITools.HideChildren(m_Grid, itemRoot01, 0);
        if (nRewardId > 0)
        {//职业奖
            GameObject item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
            Games.Item.CItem comItem = new Games.Item.CItem();
            comItem.BindFlag = vTab.IsBind;
            comItem.ItemId = nRewardId;
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(item);
            itemCtrl.ChangeItem(comItem, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtn();
            item.SetActive(true);
            // The job reward never shows a count label.
            item.transform.Find("ItemCountTxt/label").gameObject.SetActive(false);
            var equipAttr = FB_EquipAttrProvider.Instance.GetDataById(nRewardId);
            if (equipAttr != null)
            {
                // Star children Star/1 through Star/StarCount are switched on; for example,
                // StarCount 3 lights Star/1, Star/2 and Star/3.
                for (int nIndexJ = 1; nIndexJ <= equipAttr.StarCount; nIndexJ++)
                {
                    item.transform.Find("Star/" + nIndexJ.ToString()).gameObject.SetActive(true);
                }
            }
        }

        for (int nIndexI = 0; nIndexI < vTab.RewardListLength; nIndexI++)
        {
            // Entries of zero or more are shown here, while OnClickOpen counts only entries above
            // zero.
            if (vTab.GetRewardList(nIndexI) >= 0)
            {
                GameObject item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
                item.SetActive(true);
                Games.Item.CItem comItem = new Games.Item.CItem();
                comItem.BindFlag = vTab.IsBind;
                comItem.ItemId = vTab.GetRewardList(nIndexI);
                UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(item);
                itemCtrl.ChangeItem(comItem, m_BitNum);
                itemCtrl.SetBtnOnClickNoneBtn();
                item.SetActive(true);
                // Count text is shown only for amounts above one.
                if (vTab.GetRewardNumList(nIndexI) > 1)
                {
                    itemCtrl.m_ItemCount.text = vTab.GetRewardNumList(nIndexI).ToString();
                    itemCtrl.m_ItemCount.gameObject.SetActive(true);
                }
                var equipAttr = FB_EquipAttrProvider.Instance.GetDataById(vTab.GetRewardList(nIndexI));
                if (equipAttr != null)
                {
                    for (int nIndexJ = 1; nIndexJ <= equipAttr.StarCount; nIndexJ++)
                    {
                        item.transform.Find("Star/" + nIndexJ.ToString()).gameObject.SetActive(true);
                    }
                }
            }
        }

        m_Label.text = vTab.Label;

        // All four markers are cleared first. Stages outside the four cases below, such as not
        // open or in progress, leave none of them shown.
        m_CanOpen.SetActive(false);
        m_DaCheng.SetActive(false);
        m_NoDaCheng.SetActive(false);
        m_Opened.SetActive(false);

        switch (nStage)
        {
            case (int)EKaiFuPaiHang_Stage.EType_CanOpen:
                {
                    m_CanOpen.SetActive(true);
                }
                break;
            case (int)EKaiFuPaiHang_Stage.EType_dacheng:
                {
                    m_DaCheng.SetActive(true);
                }
                break;
            case (int)EKaiFuPaiHang_Stage.EType_NodaCheng:
                {
                    m_NoDaCheng.SetActive(true);
                }
                break;
            case (int)EKaiFuPaiHang_Stage.EType_Opened:
                {
                    m_Opened.SetActive(true);
                }
                break;
        }
        // Reposition runs after every cell is activated so that the grid lays out the final set.
        m_Grid.Reposition();
    }

    public void OnClickOpen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        var vTab = FB_KaiFuPaiHangTypeProvider.Instance.GetDataById(nIndex);
        if (vTab == null)
        {
            return;
        }

        int nCount = 0;
        // This loop counter is a local that hides the field only inside the loop; the request
        // below uses the field set by Init.
        for (int nIndex = 0; nIndex < vTab.RewardListLength; nIndex++)
        {
            if (vTab.GetRewardList(nIndex) > 0)
            {
                nCount++;
            }
        }
        // The job reward is counted from job entry 0, not from the player's own job entry.
        if (vTab.GetRewardByJobList(0) > 0)
        {
            nCount++;
        }
        // Example: a bag size of 100 holding 97 items leaves 3 free slots, enough for up to 3
        // rewards.
        if (GameManager.gameManager.PlayerDataPool.TotalBagSize - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCount() < nCount)
        {
            MessageTipManager.ShowTips(11325);
            return;
        }

        // The markers switch to claimed before any reply arrives.
        m_CanOpen.SetActive(false);
        m_Opened.SetActive(true);
        var ask = new Shark.CG_GetKaiFuPaiHangReward_Ask();
        ask.Index = nIndex;
        NetworkSystem.Instance.SendMessage(ask);
        // The event carries the row ID divided by 100; for example, 305 gives 3.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateKaiFuPaiHangRedPoint, nIndex / 100);
    }

}
