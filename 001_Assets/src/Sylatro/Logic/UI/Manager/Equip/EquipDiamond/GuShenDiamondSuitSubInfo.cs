/*
 * One suit tab that shows a suit's tag name on a selected and an unselected background and
 * switches between them. OnInitData loads the suit config by id, and Selected reads and writes
 * which background is active.
 */
using Shark;
using UnityEngine;

public class GuShenDiamondSuitSubInfo : ComponentBase
{
    public FB_OldGodSuitBase BaseConfig;
    public int DiamondId { get; set; }
    public GameObject m_selectedBg;
    public GameObject m_unSelectedBg;
    public UILabel m_selectedNameLabel;
    public UILabel m_unSelectedNameLabel;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        var attrs = GetAttrList();
        m_selectedBg = attrs.m_lstGameObj[0];
        m_unSelectedBg = attrs.m_lstGameObj[1];
        m_selectedNameLabel = attrs.m_lstGameObj[2].GetComponent<UILabel>();
        m_unSelectedNameLabel = attrs.m_lstGameObj[3].GetComponent<UILabel>();
    }

    public void OnInitData(int suitId)
    {
        // DiamondId holds the suit id passed in, and BaseConfig stays null when that id has no
        // config.
        DiamondId = suitId;
        BaseConfig = FB_OldGodSuitBaseProvider.Instance.GetDataById(suitId);
        if (BaseConfig == null) return;
        SetName(BaseConfig.TagName);
    }

    public bool Selected
    {
        // The state is read back from the selected background's own active flag; there is no
        // separate field.
        get { return m_selectedBg.activeSelf; }
        set
        {
            m_selectedBg.SetActive(value);
            m_unSelectedBg.SetActive(!value);
        }
    }

    private void SetName(string sName)
    {
        // Both labels get the name, so the text is right whichever background is showing.
        m_selectedNameLabel.text = sName;
        m_unSelectedNameLabel.text = sName;
    }

}
