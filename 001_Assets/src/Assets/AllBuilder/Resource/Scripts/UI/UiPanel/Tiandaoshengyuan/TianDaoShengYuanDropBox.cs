/*
 * Fills a reward pop-up for one stage. When Event_TianDaoShengYuanDropBox fires with a stage
 * index, Init resolves the widgets through InitAttr, writes the stage description and rebuilds the
 * item grid from one reward table row. The grid keeps m_Item as a template that is cloned for each
 * reward and is never destroyed. OnEnable, which Awake also calls, registers the event; OnDisable
 * removes it, and OnDestroy calls OnDisable before clearing references.
 */
using UnityEngine;
using Shark;

public class TianDaoShengYuanDropBox : ComponentBase
{
    private UILabel m_MiaoSuLabel;

    private UIGrid m_Grid;

    private GameObject m_Item;

    private AttributeList list;

    private UICommonTitle m_ComTitle;
    private int bitNum;
    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(10400);
        OnEnable();
    }

    public override void OnDestroy()
    {
        OnDisable();
        m_MiaoSuLabel = null;
        m_Grid = null;
        m_Item = null;
        list = null;
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_TianDaoShengYuanDropBox, Init);

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_TianDaoShengYuanDropBox, Init);
    }

    private void InitAttr()
    {
        // list doubles as the initialised flag, so the widget lookups below run only on the first
        // Init.
        if (list != null)
        {
            return;
        }
        list = GetAttrList();

        m_MiaoSuLabel = list.m_lstGameObj[0].GetComponent<UILabel>();
        m_Grid = list.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Item = list.m_lstGameObj[2];
        m_ComTitle = CheckAndAddComp<UICommonTitle>(list.m_lstGameObj[3]);
        m_ComTitle.Init(376, showRefreshBtn: false);
    }

    public void Init(int nIndex)
    {
        InitAttr();
        // Reward rows are grouped in blocks of 100 per stage, and this view reads offset 6: stage
        // 3 reads row 206. The rank view reads offsets 1 to 5 of the same block.
        FB_TianDaoShengYuanReward cReward = FB_TianDaoShengYuanRewardProvider.Instance.GetDataById((nIndex - 1) * 100 + 6);
        FB_TianDaoShengYuan cLabel = FB_TianDaoShengYuanProvider.Instance.GetDataById(nIndex);
        if(cReward == null || cLabel == null)
        {
            LogModule.ErrorLog("TianDaoSHengYuanTab Error: Id =" + ((nIndex - 1) * 100 + 6));
            return;
        }
        m_MiaoSuLabel.text = StrDictionary.GetClientDictionaryString(cLabel.LabelStrId);
        // Walks backwards so that destroying a child does not shift the indices still to visit.
        // The template is skipped so it can be cloned again.
        for (int i = m_Grid.transform.childCount - 1; i >= 0; i--)
        {
            Transform vChild = m_Grid.transform.GetChild(i);
            if (vChild.gameObject != m_Item)
            {
                NGUITools.Destroy(vChild.gameObject);
            }
        }
        for (int i = 0; i < cReward.ItemIDListLength; i++)
        {
            // Zero or negative IDs are empty slots and produce no clone.
            if (cReward.GetItemIDList(i) > 0)
            {
                GameObject vItemBase = NGUITools.AddChild(m_Grid.gameObject, m_Item, false);

                Games.Item.CItem vCitem = new Games.Item.CItem();
                vCitem.ItemId = cReward.GetItemIDList(i);
                vCitem.ItemCount = cReward.GetItemNumList(i);
                vCitem.BindFlag = true;

                UIItemCtrl vItemComLogic = CheckAndAddComp<UIItemCtrl>(vItemBase);
                vItemComLogic.gameObject.SetActive(true);
                vItemComLogic.ChangeItem(vCitem, bitNum);
                vItemComLogic.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
        }
        m_Grid.Reposition();
    }
}
