/*
 * One row in the suit list: the suit name in its quality color and an equipped/required count.
 * SetClickState switches the row between its selected look (dark text, active background) and its
 * normal look.
 */
using UnityEngine;

public class JieYuanSuitUnit : ComponentBase
{
    private UILabel m_NameLabel = null;
    private UILabel m_SuitCountLabel = null;
    private GameObject m_UnActiveBg = null;
    private GameObject m_ActiveBg = null;
    /// <summary>
    /// m_Color1 is the dark text color for the selected state; m_Color2 is the near-white text
    /// color for the normal state.
    /// </summary>
    Color m_Color1 = new Color(45/255f, 48 / 255f, 60 / 255f);
    Color m_Color2 = new Color(251/255f, 1f, 1f);
    string mQualityStr;
    bool bSelectState;
    UILabel m_lbl = null;
    public override void Awake()
    {
        InitInspector();
    }

    private void InitInspector()
    {
        var attrList = GetAttrList();
        var goList = attrList.m_lstGameObj;
        var labelList = attrList.m_lstLabel;
        m_NameLabel = labelList[0];
        m_SuitCountLabel = labelList[1];
        m_UnActiveBg = goList[0];
        m_ActiveBg = goList[1];
        m_lbl = labelList[2];
    }

    public override void OnDestroy()
    {
        m_NameLabel = null;
        m_SuitCountLabel = null;
        m_UnActiveBg = null;
        m_ActiveBg = null;
    }

    public void SetJieYuanSuitUnit(string suitName,int equipCount,int suitCount,int quality)
    {
        m_NameLabel.text = suitName;

        // The quality color is stored so SetClickState can restore it when the row is deselected.
        mQualityStr = ColorManager.ItemQualityColor[quality];
        UIManager.SetLabelColor(m_NameLabel, mQualityStr);
        m_SuitCountLabel.color = m_Color2;
        m_SuitCountLabel.text = equipCount + "/" + suitCount;
    }

    public void SetClickState()
    {
        // The state is flipped, not set, and it starts false. The caller must call this once to
        // select the row and once to deselect it.
        bSelectState = !bSelectState;
        if (bSelectState)
        {
            m_NameLabel.color = m_Color1;
            m_SuitCountLabel.color = m_Color1;
            m_lbl.color = m_Color1;
        }
        else
        {
            UIManager.SetLabelColor(m_NameLabel, mQualityStr);
            m_SuitCountLabel.color = m_Color2;
            m_lbl.color = m_Color2;
        }

        // The two backgrounds are always set to opposite states.
        m_ActiveBg.SetActive(bSelectState);
        m_UnActiveBg.SetActive(!bSelectState);
    }

}
