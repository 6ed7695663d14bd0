/*
 * Left-hand category button: InitItem stores an EPolicesType value and sets the matching
 * dictionary text. A click on an unselected button deselects all buttons through an event,
 * highlights itself and fires the switch event with its value. SetSelectTrue and SetSelectFalse
 * toggle the highlight object and the label color.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 特级战力 左侧按钮
/// </summary>
public class CombatUpItem : ComponentBase
{
    #region UI参数
    private UILabel m_ItemName;                             // 条目名称
    private GameObject m_Select;                            // 选中特效
    #endregion

    #region 设计参数
    private int m_Index;                                     // 枚举索引
    #endregion

    AttributeList vScripy;
    private void InitInspector()
    {
        // Because of the null check on vScripy, setup runs once, so repeated InitItem calls do not
        // add the click listener again.
        if (vScripy == null)
        {
            vScripy = transform.GetComponent<AttributeList>();
            var arrGameObject = vScripy.m_lstGameObj;
            // UILabel
            m_ItemName = arrGameObject[0].GetComponent<UILabel>();
            // GameObject
            m_Select = arrGameObject[1];
            // UIButton
            vScripy.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));
        }
    }

    public void InitItem(int nIndex)
    {
        InitInspector();
        m_Index = nIndex;
        // Values outside these five cases leave the label text unchanged.
        switch (m_Index)
        {
            case (int)EPolicesType.COMBAT_UP_STRENGTHEN:
                m_ItemName.text = StrDictionary.GetClientDictionaryString(1662224);
                break;
            case (int)EPolicesType.COMBAT_UP_ALLIANCE:
                m_ItemName.text = StrDictionary.GetClientDictionaryString(1662225);
                break;
            case (int)EPolicesType.COMBAT_UP_COUNTRY:
                m_ItemName.text = StrDictionary.GetClientDictionaryString(1662226);
                break;
            case (int)EPolicesType.COMBAT_UP_KINGDOM:
                m_ItemName.text = StrDictionary.GetClientDictionaryString(1662223);
                break;
            case (int)EPolicesType.COMBAT_UP_REALM:
                m_ItemName.text = StrDictionary.GetClientDictionaryString(1662227);
                break;
        }
    }

    public void SetSelectFalse()
    {
        m_Select.SetActive(false);
        UIManager.SetLabelColor(m_ItemName, "[B8D7FFff]");
    }
    public void SetSelectTrue()
    {
        m_Select.SetActive(true);
        UIManager.SetLabelColor(m_ItemName, "[2d303cff]");
    }

    /// <summary>
    /// 左侧按钮点击事件
    /// </summary>
    public void ItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        
        // Clicking the already selected button only plays the sound. The deselect event fires
        // before SetSelectTrue so a handler clearing every button cannot remove this highlight.
        if (!m_Select.activeSelf)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetCombatUpAllFalse);
            SetSelectTrue();//设置高亮
            CEventManager.Instance.FireEvent(EEventType.Event_SwitctCombatUpPanel, m_Index);
        }
    }
}
