/*
 * Head display showing a name label, an owner line built from a dictionary format string, and a
 * panel whose visibility can be hidden and later restored. The attribute list is bound once,
 * either in Awake or on the first InitHeadInfo call, whichever comes first.
 */
using UnityEngine;
using Shark;

public class StarSoulHeadInfo : BaseHeadInfo
{
    private bool m_OriginState = true;
    private UILabel m_LabelName;
    private UILabel m_OnwerName;
    private GameObject m_HeadInfo;
    private AttributeList m_AttriList;
    public BillBoard m_BillBoard;

    public override void Awake()
    {
        InitAttr();
        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
        m_LabelName = null;
        m_OnwerName = null;
        m_BillBoard = null;
    }

    private void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = base.GetAttrList();
            m_LabelName = m_AttriList.m_lstLabel[0];
            m_OnwerName = m_AttriList.m_lstLabel[1];
            m_HeadInfo = m_AttriList.m_lstGameObj[0];
        }
    }

    public void InitHeadInfo(string strName, string strOwner, bool isXingHun)
    {
        InitAttr();
        UIManager.SetLabel(m_LabelName, strName);
        // isXingHun picks one of two format ids, and strOwner fills the format's single argument.
        int ownerFormatId = isXingHun ? 4322 : 11815;
        UIManager.SetLabel(m_OnwerName, StrDictionary.GetClientDictionaryString(ownerFormatId, new object[1] { strOwner }));
    }

    protected override void SetHeadInfoState(bool bShow)
    {
        if (m_HeadInfo == null)
        {
            return;
        }
        if (bShow)
        {
            m_HeadInfo.SetActive(m_OriginState);
        }
        else
        {
            // Hiding records the panel's current state so the next show restores it; two hides in
            // a row would record the hidden state.
            m_OriginState = m_HeadInfo.activeSelf;
            m_HeadInfo.SetActive(false);
        }
    }
}
