/*
 * Shows a max-level number in its first AttributeList label; BaseAttrHeight stays 0 until
 * InitMaxLvl sets it to 60.
 */
using UnityEngine;

public class TeZhiMaxLvlTipcs : ComponentBase
{
    private UILabel m_LevelLabel;
    public int BaseAttrHeight { get; set; }

    public override void Awake()
    {
        AttributeList vAttributeList = transform.GetComponent<AttributeList>();
        m_LevelLabel = vAttributeList.m_lstLabel[0];
    }

    public void InitMaxLvl(int nLevel)
    {
        BaseAttrHeight = 60;
        m_LevelLabel.text = nLevel.ToString();
    }
}
