/*
 * Holds a name label taken from the first attribute slot at Awake, plus a public FB_PhotoEffect
 * field that nothing here assigns.
 */
using UnityEngine;
using Shark;

public class EffectTableItem : ComponentBase
{

    /// <summary> 名称 </summary>
    public UILabel m_nameLabel;
    public FB_PhotoEffect m_pe;

    #region 方法
    public override void Awake()
    {
        SetAttributes();

    }


    private void SetAttributes()
    {
        AttributeList owner = GetAttrList();
        m_nameLabel = owner.m_lstGameObj[0].GetComponent<UILabel>();
    }
    #endregion
}
