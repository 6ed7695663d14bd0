/*
 * Holds the visuals and plain state of one main-category button in the achievement list. Awake
 * binds six child objects from the attribute list by index, overwriting whatever the public fields
 * held. Index, Selected, IsTotal and IsSpringUp only store values for the caller; visuals change
 * only through ShowSelectedBtn, the arrow methods, ShowRedPoint and SetNameLabel.
 */
using UnityEngine;
using Shark;

public class AchvMainTypeTableItemBtn : ComponentBase
{

    //component
    public UISprite m_unSelectedBg;
    public UISprite m_selectedBg;
    public UILabel m_unSelectedNameLabel;
    public UILabel m_selectedNameLabel;
    public UISprite m_arrow;//箭头
    public GameObject m_redPoint;//小红点


    //是否是累计成就
    private bool m_isTotal;
    public bool IsTotal
    {
        get
        {
            return m_isTotal;
        }
        set
        {
            this.m_isTotal = value;
        }
    }

    public FB_AchievementClass m_ac;
    //cache fields
    private int m_index;
    public int Index
    {
        get
        {
            return m_index;
        }
        set
        {
            this.m_index = value;
        }
    }
    private bool m_selected;
    /// <summary>
    /// Stores the flag only; call ShowSelectedBtn to swap the backgrounds.
    /// </summary>
    public bool Selected
    {
        get
        {
            return m_selected;
        }
        set
        {
            this.m_selected = value;
        }
    }

    private bool m_isspringup;//是否占开
    public bool IsSpringUp
    {
        get
        {
            return m_isspringup;
        }
        set
        {
            this.m_isspringup = value;
        }
    }

    /// <summary>
    /// Exactly one of the two backgrounds is active after this call.
    /// </summary>
    public void ShowSelectedBtn(bool isShow)
    {
        this.m_selectedBg.gameObject.SetActive(isShow);
        this.m_unSelectedBg.gameObject.SetActive(!isShow);
    }

    public void ChangeArrowStatus(bool bTrue)
    {
        this.m_arrow.gameObject.SetActive(bTrue);
    }

    /// <summary>
    /// DownArrow and UpArrow set absolute rotations, 0 and 180 degrees about z, so repeated calls
    /// do not accumulate.
    /// </summary>
    public void DownArrow()
    {
        this.m_arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    public void UpArrow()
    {
        this.m_arrow.transform.rotation = Quaternion.Euler(0, 0, 180);
    }

    public void ShowRedPoint(bool isShow)
    {
        this.m_redPoint.SetActive(isShow);
    }

    /// <summary>
    /// Both labels get the text so it stays the same whichever background is shown.
    /// </summary>
    public void SetNameLabel(string name)
    {
        m_unSelectedNameLabel.text = name;
        m_selectedNameLabel.text = name;
    }

    public override void Awake()
    {
        this.SetAttributes();
    }
    private void SetAttributes()
    {
        AttributeList attrList = this.GetAttrList();
        this.m_unSelectedBg = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        this.m_selectedBg = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        this.m_unSelectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        this.m_selectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        this.m_arrow = attrList.m_lstGameObj[4].GetComponent<UISprite>();

        this.m_redPoint = attrList.m_lstGameObj[5];
    }
}
