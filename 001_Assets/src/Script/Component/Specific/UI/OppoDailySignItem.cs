/*
 * Holds one daily sign-in cell. On Awake it reads three objects from the attribute list by
 * position: an item icon wired to its own click handler, and the claimed and missed marks that
 * OppoPrivilegeUI switches on and off.
 */
using UnityEngine;
using Shark;
using Games.Item;
using static GfxLogicBrige;

public class OppoDailySignItem : ComponentBase
{
    public UIItemCtrl m_itemCtrl;
    public GameObject m_drawSign;
    public GameObject m_missSign;

    private void SetAttributes()
    {
        AttributeList lstAttr = GetAttrList();

        //物品
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(lstAttr.m_lstGameObj[0]);
        m_itemCtrl.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(m_itemCtrl.BtnOnClick));
        //已领取标记
        m_drawSign = lstAttr.m_lstGameObj[1];
        //漏领取标记
        m_missSign = lstAttr.m_lstGameObj[2];
    }

    public override void Awake()
    {
        SetAttributes();
    }

    public override void OnDestroy()
    {
        m_itemCtrl = null;
        m_drawSign = null;
        m_missSign = null;
    }
}
