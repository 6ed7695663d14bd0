/*
 * Shows one row of the server-opening ranking rewards and lets the player claim it. Awake caches
 * the prefab's parts and must run before Init, which needs the grid, item template and stage
 * badges. Init stores the row's table ID and stage, fills the grid with reward slots and shows at
 * most one stage badge. OnClickOpen later uses the stored ID to check bag space, switch the badge
 * to claimed, send the claim request and fire a red-point event.
 */
using Shark;
using UnityEngine;

public class KaiFuActivityTag : ComponentBase
{
    /// <summary>
    /// Init compares its int Stage against these values. Only CanOpen, dacheng, NodaCheng and
    /// Opened have a badge, so any other value leaves all four badges hidden.
    /// </summary>
    enum EKaiFuPaiHang_Stage
    {
        EType_NoOpen=0,
        EType_Opening,
        EType_CanOpen,
        EType_dacheng,
        EType_NodaCheng,
        EType_Opened,
        EType_NoOpening,
    }
    /// <summary>
    /// Stays -1 until Init runs. OnClickOpen looks up the table row by this ID and returns, after
    /// the click sound, if no row is found.
    /// </summary>
    private int nIndex=-1;
    private UILabel m_Label;
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private UnityEngine.GameObject m_Item;
    private UnityEngine.GameObject m_CanOpen;
    private UnityEngine.GameObject m_DaCheng;
    private UnityEngine.GameObject m_Opened;
    private UnityEngine.GameObject m_NoDaCheng;
    /// <summary>
    /// Passed together with the grid when hiding and fetching reward item slots.
    /// </summary>
    private UnityEngine.GameObject itemRoot01;
    private int nStage;
    private int m_BitNum;

    public override void Awake()
    {
        InitAttr();
        if(itemRoot01==null)
        {
            itemRoot01 =UIManager.CreateEmptyNode(this.gameObject);
        }

    }

    void InitAttr()
    {
        // Read once here and passed to every ChangeItem call in Init.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5401);
        
        var attr = GetAttrList();
        // These indices must match the prefab's attribute list: 0 is the title label, 1 the grid,
        // 2 the item template.
        m_Label = attr.m_lstGameObj[0].GetComponent<UILabel>();
        m_Grid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Item = attr.m_lstGameObj[2];

        // If a child path is missing, Find returns null and the .gameObject access throws.
        m_CanOpen = transform.Find("Stage/CanOpen").gameObject;
        m_DaCheng = transform.Find("Stage/DaCheng").gameObject;
        m_Opened = transform.Find("Stage/Opened").gameObject;
        m_NoDaCheng = transform.Find("Stage/NoDaCheng").gameObject;

        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOpen));

    }


    public void Init(Shark.FB_KaiFuPaiHangType vTab,int Stage)
    {
        nIndex=vTab.ID;
        nStage=Stage;

        // The job index comes from integer division, so MenPai 20 or 25 both give index 1.
        int RewardId = vTab.GetRewardByJobList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai/10-1);
        // Hides the slots left from an earlier Init so the rewards of two rows never mix.
        NGUITools.HideChildren(m_Grid,itemRoot01,0);
        // The job-specific reward goes into the grid ahead of the common list. An ID of 0 or below
        // adds no slot.
        if(RewardId>0)
        {
            var item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
            Games.Item.CItem citem=new Games.Item.CItem();

            citem.BindFlag = vTab.IsBind;
            citem.ItemId=RewardId;
            UIItemCtrl itemCtl = this.CheckAndAddComp<UIItemCtrl>(item);
            itemCtl.ChangeItem(citem, m_BitNum);
            itemCtl.SetBtnOnClickNoneBtn();

            item.SetActive(true);
            // The job reward is a single item, so its count label stays hidden.
            item.transform.Find("ItemCountTxt/label").gameObject.SetActive(false);
            var item1 = FB_EquipAttrProvider.Instance.GetDataById(RewardId);
            if (item1 != null)
            {
                // Turns on the children "Star/1" up to "Star/StarCount". This method only switches
                // stars on.
                for (int i = 1; i <= item1.StarCount; i++)
                {
                    item.transform.Find("Star/"+i.ToString()).gameObject.SetActive(true);
                }
            }
        }
        for (int iIndex  = 0 ;iIndex<vTab.RewardListLength;iIndex++)
        {
            // Any entry of 0 or more gets a slot here.
            if(vTab.GetRewardList(iIndex) >= 0)
            {
                var item = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
                item.SetActive(true);
                Games.Item.CItem citem=new Games.Item.CItem();

                citem.BindFlag = vTab.IsBind;
                citem.ItemId=vTab.GetRewardList(iIndex);
                UIItemCtrl itemCtl = this.CheckAndAddComp<UIItemCtrl>(item);
                itemCtl.ChangeItem(citem, m_BitNum);
                itemCtl.SetBtnOnClickNoneBtn();

                item.SetActive(true);
                // A count of 3 shows "3". A count of 1 or less hides the label.
                if(vTab.GetRewardNumList(iIndex)>1)//显示数量
                {
                    UILabel num = item.transform.Find("ItemCountTxt/label").GetComponent<UILabel>();
                    int rewardnum = vTab.GetRewardNumList(iIndex);
                    num.text = rewardnum.ToString();
                    item.transform.Find("ItemCountTxt/label").gameObject.SetActive(true);
                }
                else
                {
                    item.transform.Find("ItemCountTxt/label").gameObject.SetActive(false);
                }
                var item1 = FB_EquipAttrProvider.Instance.GetDataById(vTab.GetRewardList(iIndex));
            if (item1 != null)
            {
                for (int i = 1; i <= item1.StarCount; i++)
                {
                    item.transform.Find("Star/"+i.ToString()).gameObject.SetActive(true);
                }
            }
            }
        }
        m_Label.text=vTab.Label;

        // Clears all four badges first, so the switch below leaves at most one visible.
        m_CanOpen.SetActive(false);
        m_DaCheng.SetActive(false);
        m_NoDaCheng.SetActive(false);
        m_Opened.SetActive(false);
        switch (nStage)
        {
            case (int)EKaiFuPaiHang_Stage.EType_CanOpen:
                m_CanOpen.SetActive(true);
                break;
            case (int)EKaiFuPaiHang_Stage.EType_dacheng:
                m_DaCheng.SetActive(true);
                break;
            case (int)EKaiFuPaiHang_Stage.EType_NodaCheng:
                m_NoDaCheng.SetActive(true);
                break;
            case (int)EKaiFuPaiHang_Stage.EType_Opened:
                m_Opened.SetActive(true);
                break;
        }
        // Runs after every slot is activated, so the grid lays out the final set.
        m_Grid.Reposition();

    }
    public void OnClickOpen()
    {
        // The sound plays before the lookup, so it is heard even when nIndex matches no row.
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        FB_KaiFuPaiHangType tab= FB_KaiFuPaiHangTypeProvider.Instance.GetDataById(nIndex);
        if(tab==null)
        {
            return ;
        }
        //如果背包空间不足，进行提示，并返回
        int nItem_Count=0;
        // Needed slots are one per positive reward entry, plus one if job column 0 has a reward.
        for(int i=0;i<tab.RewardListLength;i++)
        {
            if(tab.GetRewardList(i)>0)//如果奖励里有东西
            {
                nItem_Count++;
            }
        }
        if(tab.GetRewardByJobList(0)>0)
        {
            nItem_Count++;
        }
        // Free space is the total bag size minus the items held. For example, 40 - 38 = 2 is less
        // than 3 needed, so tip 11325 is shown and no request is sent.
        if( GameManager.gameManager.PlayerDataPool.TotalBagSize- GameManager.gameManager.PlayerDataPool.BackPack.GetItemCount()<nItem_Count)    
        {
            MessageTipManager.ShowTips(11325);
            return;
        }

        //发送后，界面马上修改状态，表现上直接到已领取
        m_CanOpen.SetActive(false);
        // Nothing in this method restores CanOpen if the request is refused.
        m_Opened.SetActive(true);   
        
        CG_GetKaiFuPaiHangReward_Ask vMsg=new CG_GetKaiFuPaiHangReward_Ask();
        vMsg.Index=nIndex;
        NetworkSystem.Instance.SendMessage(vMsg);
        //发消息更新红点
        CEventManager.Instance.FireEvent<int>(EEventType.Event_UpdateKaiFuPaiHangRedPoint, nIndex/100, (System.Action)null);

    }
}
