/*
 * Fills a drop-preview grid. Awake reads the item show bit number, wires the widgets and title,
 * and registers for Event_InitShengLingAllDropList, whose handler rebuilds the grid from a list of
 * item ids. The handler clears the grid except for its template and adds one cloned cell per id,
 * largest id first. It then pads with empty cells up to twenty, lays out the grid and scrolls back
 * to the start.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

// 打开界面的时候的逻辑，显示掉落的信息
public class TipShengLingDropBox : ComponentBase
{
    public UIScrollView m_DropScrollView;
    public UIGrid m_DropGrid;
    public GameObject m_DropItem;
    public UILabel m_HelpTitle;

    private int m_BitNum;
    private UICommonTitle m_Title;
    
    void InitInspector()
    {
        var listAttribute = transform.GetComponent<AttributeList>().m_lstGameObj;
        m_DropScrollView = listAttribute[0].GetComponent<UIScrollView>();
        m_DropGrid = listAttribute[1].GetComponent<UIGrid>();
        m_DropItem = listAttribute[2];
        m_HelpTitle = listAttribute[3].GetComponent<UILabel>();
        m_Title = CheckAndAddComp<UICommonTitle>(listAttribute[4]);
        m_Title.Init(419, true, false, MONEYTYPE.MONEYTYPE_STAMINA, MONEYTYPE.MONEYTYPE_GOLD, MONEYTYPE.MONEYTYPE_BLACK_GOLD);
    }

    public override void Awake()
    {
        // m_BitNum is read before InitInspector and is passed to every item cell built later.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.ForShengLing);
        InitInspector();
        // Awake calls OnEnable itself so the event is registered from the start; OnDisable removes
        // it.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_InitShengLingAllDropList, InitShengLingAllDropList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_InitShengLingAllDropList, InitShengLingAllDropList);
    }

    private void InitShengLingAllDropList(List<int> vList)
    {
        // Sorts the caller's list in place, largest id first.
        vList.Sort((left, right) =>
        {
            return right-left; // 由高到低的排序  
        });
        // The loop walks backwards because children are removed during it, and the template is
        // kept. Detaching each child before Destroy matters: Destroy only takes effect at the end
        // of the frame, so the grid would otherwise still lay out the old cells.
        for (int i = m_DropGrid.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = m_DropGrid.transform.GetChild(i);
            if (child.gameObject == m_DropItem) continue;
            child.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
        for (int i = 0; i < vList.Count; i++)
        {
            GameObject dropItemOne = NGUITools.AddChild(m_DropGrid.gameObject, m_DropItem);
            UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(dropItemOne);
            CItem itemOne = new CItem();
            itemOne.ItemId = vList[i];
            ctrl.ChangeItem(itemOne, m_BitNum);
            ctrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            ctrl.SetLock(false);
        }
        
        // 剩余的个数设置为空
        for (int i = vList.Count; i < 20; i++)
        {
            GameObject dropItemOne = NGUITools.AddChild(m_DropGrid.gameObject, m_DropItem);
            UIItemCtrl ctrl = CheckAndAddComp<UIItemCtrl>(dropItemOne);
            ctrl.ChangeItem(null, m_BitNum);
        }

        m_DropGrid.Reposition();
        m_DropScrollView.ResetPosition();
        m_HelpTitle.text = StrDictionary.GetClientDictionaryString("#{16013}");
    }
}
