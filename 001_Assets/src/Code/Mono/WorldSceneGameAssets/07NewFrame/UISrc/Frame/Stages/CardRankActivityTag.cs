/*
 * Displays one reward tier of a card ranking activity and lets the player claim it. Init fills the
 * grid with a reward chosen by the player's job plus each listed reward, along with star marks and
 * counts, then shows the marker for the given stage. OnClickOpen looks the tier up again by the id
 * Init stored and checks free bag space. It then switches the marker to opened and sends the claim
 * request.
 */
using GameTable;
using Games.Global;
using Games.GlobeDefine;
using Games.Item;
using Games.MainPlayer;
using Games.SkyNetServer;
using GUIStateMachine;
using Shark;
using UnityEngine;


public class CardRankActivityTag : ComponentBase
{
    /// <summary>
    /// Stage codes arrive in Init as plain ints. Only CanOpen, dacheng, NodaCheng and Opened have a
    /// marker object; any other value leaves all four hidden.
    /// </summary>
    private enum EKaiFuPaiHang_Stage
    {
        EType_NoOpen = 0,
        EType_Opening,
        EType_CanOpen,
        EType_dacheng,
        EType_NodaCheng,
        EType_Opened,
        EType_NoOpening,
    }

    private UILabel m_Label;
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    private GameObject m_Item;
    private GameObject m_CanOpen;
    private GameObject m_DaCheng;
    private GameObject m_Opened;
    private GameObject m_NoDaCheng;
    private GameObject itemRoot01;
    private int nStage;
    private int m_BitNum;

    public override void Awake()
    {
        InitAttr();
        if (itemRoot01 == null)
        {
            // The item root is created once, as an empty node under this object, and reused by
            // every Init.
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }
    /// <summary>
    /// Tier id from the last Init; it stays -1 until Init runs.
    /// </summary>
    private int nIndex = -1;
    private void InitAttr()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5401);
        AttributeList vAttributeList = GetAttrList();
        m_Label = vAttributeList.m_lstGameObj[0].GetComponent<UILabel>();
        m_Grid = vAttributeList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Item = vAttributeList.m_lstGameObj[2];
        // The four stage markers are found by fixed child paths under Stage.
        m_CanOpen = this.transform.Find("Stage/CanOpen").gameObject;
        m_DaCheng = this.transform.Find("Stage/DaCheng").gameObject;
        m_Opened = this.transform.Find("Stage/Opened").gameObject;
        m_NoDaCheng = this.transform.Find("Stage/NoDaCheng").gameObject;

        vAttributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickOpen));
    }

    public void Init(FB_CardRankRewardBase vTab, int Stage)
    {
        nIndex = vTab.ID;
        nStage = Stage;
        // The job index is MenPai divided by 10, minus 1; MenPai 20 gives index 1. Only a positive
        // reward id adds an entry.
        int nRewardId = vTab.GetRewardByJobList(GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1);
        // Entries from a previous Init are hidden before new ones are taken from the grid with
        // GetChild.
        NGUITools.HideChildren(m_Grid, itemRoot01);
        if (nRewardId > 0)
        {
            GameObject goNew1 = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
            CItem vCItem1 = new CItem();
            vCItem1.BindFlag = vTab.IsBind;
            vCItem1.ItemId = nRewardId;
            UIItemCtrl vItemCtrl1 = CheckAndAddComp<UIItemCtrl>(goNew1, true);
            vItemCtrl1.ChangeItem(vCItem1, m_BitNum);
            vItemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();
            goNew1.SetActive(true);
            // The job reward never shows a count label.
            goNew1.transform.Find("ItemCountTxt/label").gameObject.SetActive(false);
            FB_EquipAttr vEquipAttr1 = FB_EquipAttrProvider.Instance.GetDataById(nRewardId);
            if (vEquipAttr1 != null)
            {
                // Stars Star/1 up to Star/StarCount are enabled only for items that have an
                // equipment attribute row.
                for (int j = 1; j <= vEquipAttr1.StarCount; j++)
                {
                    var cStatic = MyStrBuilder.Get();
                    cStatic.Append("Star/");
                    cStatic.Append(j);
                    string str = cStatic.ToString();
                    MyStrBuilder.Recycle(cStatic);
                    goNew1.transform.Find(str).gameObject.SetActive(true);
                }
            }
        }
        for (int i = 0; i < vTab.RewardListLength; i++)
        {
            // Negative reward ids are skipped.
            if (vTab.GetRewardList(i) < 0)
                continue;
            GameObject goNew = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_Item);
            goNew.SetActive(true);
            CItem vCItem = new CItem();
            vCItem.BindFlag = vTab.IsBind;
            vCItem.ItemId = vTab.GetRewardList(i);
            UIItemCtrl vItemCtrl = CheckAndAddComp<UIItemCtrl>(goNew, true);
            vItemCtrl.ChangeItem(vCItem, m_BitNum);
            vItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            goNew.SetActive(true);

            Transform vItemCountTxt = goNew.transform.Find("ItemCountTxt/label");
            // The count label appears only for amounts above 1.
            if (vTab.GetRewardNumList(i) > 1)
            {
                vItemCountTxt.GetComponent<UILabel>().text = vTab.GetRewardNumList(i).ToString();
                vItemCountTxt.gameObject.SetActive(true);
            }
            else
            {
                vItemCountTxt.gameObject.SetActive(false);
            }
            FB_EquipAttr vEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(vTab.GetRewardList(i));
            if (vEquipAttr != null)
            {
                for (int j = 1; j <= vEquipAttr.StarCount; j++)
                {
                    var cStatic = MyStrBuilder.Get();
                    cStatic.Append("Star/");
                    cStatic.Append(j);
                    string str = cStatic.ToString();
                    MyStrBuilder.Recycle(cStatic);
                    goNew.transform.Find(str).gameObject.SetActive(true);
                }
            }
        }
        m_Label.text = vTab.Label;

        // All markers are reset before the switch, so a second Init does not leave an old stage
        // showing.
        m_CanOpen.SetActive(false);
        m_DaCheng.SetActive(false);
        m_NoDaCheng.SetActive(false);
        m_Opened.SetActive(false);
        switch (nStage)
        {
            case (int)EKaiFuPaiHang_Stage.EType_CanOpen:
                {
                    m_CanOpen.SetActive(true);
                    break;
                }
            case (int)EKaiFuPaiHang_Stage.EType_dacheng:
                {
                    m_DaCheng.SetActive(true);
                    break;
                }
            case (int)EKaiFuPaiHang_Stage.EType_NodaCheng:
                {
                    m_NoDaCheng.SetActive(true);
                    break;
                }
            case (int)EKaiFuPaiHang_Stage.EType_Opened:
                {
                    m_Opened.SetActive(true);
                    break;
                }
        }
        // Reposition lays out the newly activated entries.
        m_Grid.Reposition();
    }

    public void OnClickOpen()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        FB_CardRankRewardBase vBase = FB_CardRankRewardBaseProvider.Instance.GetDataById(nIndex);
        if (vBase != null)
        {
            // Needed slots are one per positive listed reward, plus one if the first job reward
            // entry is positive.
            int nNeedBlankCount = 0;
            for (int i = 0; i < vBase.RewardListLength; i++)
            {
                if (vBase.GetRewardList(i) > 0)
                {
                    nNeedBlankCount++;
                }
            }
            if (vBase.GetRewardByJobList(0) > 0)
            {
                nNeedBlankCount++;
            }
            // Free space is total bag size minus items held. With 100 slots and 97 items, 3 are
            // free, so a tier needing 4 shows tip 11325 and sends nothing.
            if ((GameManager.gameManager.PlayerDataPool.TotalBagSize - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCount()) < nNeedBlankCount)
            {
                MessageTipManager.ShowTips(11325);
                return;
            }
            // The marker switches to opened locally as soon as the request goes out.
            m_CanOpen.SetActive(false);
            m_Opened.SetActive(true);

            CG_CardGetRward_Ask vCA = new CG_CardGetRward_Ask();
            vCA.Type = 3;
            vCA.TabId = nIndex;
            NetworkSystem.Instance.SendMessage(vCA);
            // The red-point event carries the tier id divided by 100, so tier 305 sends 3.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateKaiFuPaiHangRedPoint, nIndex / 100);
        }
    }
}
