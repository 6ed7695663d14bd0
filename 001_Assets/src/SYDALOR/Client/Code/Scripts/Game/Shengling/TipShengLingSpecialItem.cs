/*
 * Shows a list of special rewards. Awake reads the item show bit number, wires the grid and the
 * close button, and registers for Event_InitShengLingSpecial. The handler drops -1 entries from
 * the list of level-up ids, then reuses the grid's existing children in order. It fills one child
 * per id with the row's reward item and a level caption, hides the rest, lays out the grid and
 * resets the scroll view.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using UnityEngine;
using Shark;

public class TipShengLingSpecialItem : ComponentBase //圣灵特殊奖励展示界面
{
    private UIScrollView m_SkillScrollView;
    private UIGrid m_SkillGrid;

    private int m_BitNum;

    void InitInspector()
    {
        // m_BitNum is set here, before any reward cell is filled with it.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.ForSpecialReward);
        AttributeList attributeList = transform.GetComponent<AttributeList>();
        var listAttribute = attributeList.m_lstGameObj;
        m_SkillScrollView = listAttribute[0].GetComponent<UIScrollView>();
        m_SkillGrid = listAttribute[1].GetComponent<UIGrid>();
        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
    }

    public override void Awake()
    {
        InitInspector();
        // Awake calls OnEnable itself so the handler is registered right away; OnDisable removes
        // it.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<int>>(EEventType.Event_InitShengLingSpecial, InitShengLingSpecial);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<int>>(EEventType.Event_InitShengLingSpecial, InitShengLingSpecial);
    }

    public void InitShengLingSpecial(List<int> vList)
    {
        List<int> newList = GetSkillList(vList);
        // The grid is never grown. With more ids than children the extra ids are not shown, and
        // children beyond the id count are hidden.
        for (int i = 0; i < m_SkillGrid.transform.childCount; i++)
        {
            Transform itemTrranfrom = m_SkillGrid.GetChild(i);
            if (i < newList.Count)
            {
                itemTrranfrom.gameObject.SetActive(true);
                FB_ShengLingLevelUp ItemData =
                    FB_ShengLingLevelUpProvider.Instance.GetDataById(newList[i]);
                // A missing row leaves the child visible with whatever it showed before.
                if (ItemData != null)
                {
                    CItem item = new CItem();
                    item.ItemId = ItemData.ItemId;
                    item.ItemCount = ItemData.ItemCount;
                    item.ItemShowGetPath = false;
                    // Each child is expected to contain objects named "SquareItemBig" and "Label",
                    // which are looked up by name here.
                    UIItemCtrl vItemCtrl = CheckAndAddComp<UIItemCtrl>(itemTrranfrom.Find("SquareItemBig").gameObject);
                    vItemCtrl.ChangeItem(item, m_BitNum);
                    vItemCtrl.SetBtnOnClickNoneBtn();
                    // The level shown is the row id modulo 1000, placed between two dictionary
                    // strings; for example, id 12005 gives level 5.
                    int nLevel = ItemData.Id % 1000;
                    itemTrranfrom.Find("Label").GetComponent<UILabel>().text =
                        StrDictionary.GetClientDictionaryString("#{3841}") + nLevel +
                        StrDictionary.GetClientDictionaryString("#{3842}");
                }
            }
            else
            {
                itemTrranfrom.gameObject.SetActive(false);
            }
        }

        m_SkillGrid.Reposition();
        m_SkillScrollView.ResetPosition();
    }

    /// <summary>
    /// Copies the list without its -1 entries, keeping the order and leaving the input list
    /// unchanged; for example, [101, -1, 103] becomes [101, 103].
    /// </summary>
    private List<int> GetSkillList(List<int> vList)
    {
        List<int> newList = new List<int>();
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i] != -1)
            {
                newList.Add(vList[i]);
            }
        }
        
        return newList;
    }


    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.TipShengLingSpecail);
    }
}
