/*
 * Fills the rank pop-up for one stage when Event_TianDaoShengYuanRank fires with its index. It
 * shows up to five player names from the player data pool, then the reward items of five rank rows
 * from the reward table. InitAttr runs once and caches the label and object lists; label 5 is the
 * description. OnEnable, which Awake calls, registers the event, and OnDisable removes it.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class TianDaoShengYuanRank : ComponentBase
{
    private List<UILabel> m_LabelList;
    private UILabel m_MiaoSuLabel;
    private List<GameObject> m_GameObjectList;
    private UICommonTitle m_ComTitle;
    private int bitNum;
    public override void Awake()
    {
        bitNum = Utils.GetBitNumOfItemShowTypeList(10400);
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_TianDaoShengYuanRank, Init);
    }

    public override void OnDestroy()
    {
        m_LabelList.Clear();
        m_MiaoSuLabel = null;
        m_GameObjectList.Clear();
        OnDisable();

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_TianDaoShengYuanRank, Init);
    }

    public void OnClickClose()
    {
        UIManager.CloseUI(375);
    }

    AttributeList list;
    private void InitAttr()
    {
        if (list != null)
        {
            return;
        }
        list = GetAttrList();
        m_LabelList = new List<UILabel>();
        m_LabelList.AddRange(list.m_lstLabel);
        // The name list keeps every label but the last; Init writes names into indices 0 to 4.
        m_LabelList.Remove(list.m_lstLabel[list.m_lstLabel.Count - 1]);
        m_GameObjectList = new List<GameObject>();
        m_GameObjectList.AddRange(list.m_lstGameObj);
        m_MiaoSuLabel = list.m_lstLabel[5];
        m_ComTitle = CheckAndAddComp<UICommonTitle>(m_GameObjectList[5]);
        m_ComTitle.Init(375, showRefreshBtn: false);
    }

    public void Init(int nIndex)
    {
        InitAttr();
        // Rank data is indexed from 0, while stages start at 1.
        SMDTianDaoShengYuanRank cTemp = GameManager.gameManager.PlayerDataPool.TianDaoShengYuanRank[nIndex - 1];
        int i = 0;
        for (i = 0; i < cTemp.PlayerGuid.Count; i++)
        {
            if (i >= 5)
            {
                break;
            }
            m_LabelList[i].text = cTemp.PlayerName[i];
        }
        // Continues where the names ended, filling the unused slots up to five with a placeholder
        // string.
        for (; i < 5; i++)
        {
            m_LabelList[i].text = StrDictionary.GetClientDictionaryString(1671033);
        }

        for (int j = 0; j < 5; j++)
        {
            // Rows for stage 2 are 101 to 105, one per rank slot j.
            FB_TianDaoShengYuanReward cReward = FB_TianDaoShengYuanRewardProvider.Instance.GetDataById((nIndex - 1) * 100 + j + 1);
            if(cReward == null)
            {
                LogModule.ErrorLog("TianDaoSHengYuanTab Error: Id =" + ((nIndex - 1) * 100 + j + 1));
                continue;
            }
            // Each rank object holds a Grid child whose item slots are named by index, "0" and
            // "1".
            Transform vGrid = m_GameObjectList[j].transform.Find("Grid/");
            for (int k = 0; k < cReward.ItemIDListLength; k++)
            {
                if (cReward.GetItemIDList(k) > 0)
                {
                    // Only slots 0 and 1 are filled, and this break is reached only at a positive
                    // ID. Slots whose ID is zero keep what they showed before.
                    if (k >= 2)
                    {
                        break;
                    }
                        
                    Games.Item.CItem vCitem = new Games.Item.CItem();
                    vCitem.ItemId = cReward.GetItemIDList(k);
                    vCitem.ItemCount = cReward.GetItemNumList(k);
                    vCitem.BindFlag = true;
                    UIItemCtrl vItemComLogic = CheckAndAddComp<UIItemCtrl>(vGrid.Find(k.ToString()).gameObject);
                    vItemComLogic.ChangeItem(vCitem, bitNum);
                    vItemComLogic.gameObject.SetActive(true);
                    vItemComLogic.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
            vGrid.GetComponent<UIGrid>().Reposition();
        }
        m_MiaoSuLabel.text = StrDictionary.GetClientDictionaryString(190002);
    }
}
