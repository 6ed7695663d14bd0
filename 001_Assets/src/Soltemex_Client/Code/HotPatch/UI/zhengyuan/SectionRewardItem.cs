/*
 * Holds one reward slot: it finds the item control under "SquareItemBig", adding the component if
 * needed, plus two effect anchor points. Init then shows a given item using the bit number of the
 * section-reward show type.
 */
using UnityEngine;
using Games.Item;
using Shark;

public class SectionRewardItem : ComponentBase
{
    public UIItemCtrl m_itemCtrl;
    public GameObject m_normalEffectPoint;
    public GameObject m_fadeInEffectPoint;

    void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(transform.Find("SquareItemBig").gameObject);
        m_normalEffectPoint = transform.Find("NormalEffectPoint").gameObject;
        m_fadeInEffectPoint = transform.Find("FadeInEffectPoint").gameObject;
    }

    private int m_ItemCtrlBitNum = (int)T_ItemShowTypeList.ESLT_MISSION_SECTION_REWARD;

    public override void Awake()
    {
        InitAttr();
        // Replaces the field initializer with the bit number for that show type; Init computes it
        // again before every use.
        m_ItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)T_ItemShowTypeList.ESLT_MISSION_SECTION_REWARD);
    }

    public void Init(CItem nCItem, bool bNeedGetPath)
    {
        m_ItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)T_ItemShowTypeList.ESLT_MISSION_SECTION_REWARD);
        if (m_itemCtrl != null)
        {
            m_itemCtrl.ChangeItem(nCItem, m_ItemCtrlBitNum);
            // The slot is display only, so its click and get-path actions are turned off.
            m_itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
    }
}
