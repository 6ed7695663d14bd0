/*
 * Shows one filter button for the accessory list and turns its click into
 * Event_OnPeiShiSiftUpdate, carrying a filter group and a value. InitItem binds the label, stores
 * the type, index and data row, and picks the label text. ItemBtnOnClick maps the same type and
 * index to the event arguments, so the label and the value sent stay in step.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

/// <summary>
/// 配饰助手物品
/// </summary>
public class PeiShiSiftItem : ComponentBase
{
    private UILabel m_NameLabel; //名字

    private FB_PeiShiCompoundType m_Data;
    /// <summary>
    /// Only 0 is tested. Any other value takes the second branch in both InitItem and
    /// ItemBtnOnClick.
    /// </summary>
    private int m_Type; //类型 0：化妆类（Avatar）  1：特效类（Effect）
    private int m_Index; //处理界面的几个按钮
    private void InitInspector()
    {
        AttributeList lstAttr = GetAttrList();

        List<GameObject> goList = lstAttr.m_lstGameObj;

        m_NameLabel = goList[0].GetComponent<UILabel>();

        UIButton vTempBtn = lstAttr.m_lstUIButton[0];

        // The list is cleared first, so running InitItem again leaves a single handler.
        vTempBtn.onClick.Clear();
        vTempBtn.onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    /// <summary>
    /// 初始化道具
    /// </summary>
    public void InitItem(int nType, int nIndex, FB_PeiShiCompoundType vData)
    {
        InitInspector();

        m_Type = nType;
        m_Index = nIndex;

        m_Data = vData;

        if (nType == 0)
        {
            // Index 0 of type 0 takes a dictionary string. Every other index reads the name from
            // vData, so vData must not be null there.
            if (nIndex == 0)
            {
                m_NameLabel.text = StrDictionary.GetClientDictionaryString(8118);
            }
            else
            {
                m_NameLabel.text = vData.Name;
            } 
        }
        else
        {
            // Indexes 0 to 5 take dictionary strings in order. Any other index leaves the label
            // unchanged.
            switch (nIndex)
            {
                case 0:
                    m_NameLabel.text = StrDictionary.GetClientDictionaryString(8112);
                    break;
                case 1:
                    m_NameLabel.text = StrDictionary.GetClientDictionaryString(8113);
                    break;
                case 2:
                    m_NameLabel.text = StrDictionary.GetClientDictionaryString(8114);
                    break;
                case 3:
                    m_NameLabel.text = StrDictionary.GetClientDictionaryString(8115);
                    break;
                case 4:
                    m_NameLabel.text = StrDictionary.GetClientDictionaryString(8116);
                    break;
                case 5:
                    m_NameLabel.text = StrDictionary.GetClientDictionaryString(8117);
                    break;
            }
        }
    }

    public void ItemBtnOnClick()
    {
        //播放声音
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if(m_Type == 0)
        {
            if(m_Index == 0)
            {
                // Index 0 sends -1 as the value. Other indexes send the data row's id, and nothing
                // is sent when there is no row.
                CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 0, -1);
            }
            else
            {
                if(m_Data != null)
                {
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 0, m_Data.ID);
                }
            }
        }
        else
        {
            // Fixed mapping from index to value: 0 sends -1, 1 to 4 send 5 down to 2, and 5 sends
            // 0. Any other index sends nothing.
            switch (m_Index)
            {
                case 0:
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 1, -1);
                    break;
                case 1:
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 1, 5);
                    break;
                case 2:
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 1, 4);
                    break;
                case 3:
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 1, 3);
                    break;
                case 4:
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 1, 2);
                    break;
                case 5:
                    CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OnPeiShiSiftUpdate, 1, 0);
                    break;
            }
        }
    }
}
