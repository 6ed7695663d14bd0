/*
 * On Awake, fills m_itemCtrl with a UIItemCtrl from the first game object in the attribute list.
 */
using Shark;
using UnityEngine;
public  class TowerRewardTableItem:ComponentBase
{


    public UIItemCtrl m_itemCtrl;
    public FB_CommonItem m_ci ;
    


    public override void Awake()
    {
        SetAttributes();
    }
    void SetAttributes()
    {
        AttributeList al = GetAttrList();
        // m_lstGameObj needs at least one entry, or indexing it throws during Awake.
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(al.m_lstGameObj[0]);
    }
}
