/*
 * Shows one number, a decomposition value, on the first label of the object's AttributeList, which
 * Awake caches.
 */
using UnityEngine;

public class TeZhiFenJieTip : ComponentBase
{
    private UILabel m_FenJieLabel;
    public int BaseAttrHeight
    {
        get;
        set;
    }
    public override void Awake()
    {
        AttributeList vAttr = transform.GetComponent<AttributeList>();
        m_FenJieLabel = vAttr.m_lstLabel[0];
    }

    public void InitFenJie(int nValue)
    {
        m_FenJieLabel.text = nValue.ToString();
    }
}
