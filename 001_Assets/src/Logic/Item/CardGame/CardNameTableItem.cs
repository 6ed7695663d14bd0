/*
 * Holds the name label of one card in a table, taken in Awake from the first object of its
 * attribute list.
 */
using UnityEngine;

public class CardNameTableItem : ComponentBase
{
    /// <summary>
    /// 表格里的一个卡片名字
    /// </summary>
    public UILabel m_nameLabel;
    
    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attr = GetAttrList();
        m_nameLabel = attr.m_lstGameObj[0].GetComponent<UILabel>();
    }
}
