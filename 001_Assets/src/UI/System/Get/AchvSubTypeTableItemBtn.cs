/*
 * Holds the visuals of one sub-category button in the achievement list, bound from the attribute
 * list in Awake. Selection has no separate field: it is read from whether the selected background
 * is active, and setting it also recolors the name label.
 */
using UnityEngine;
using Shark;

public class AchvSubTypeTableItemBtn : ComponentBase
{
    //component
    public UISprite m_selectedBg;
    public UILabel m_selectedNameLabel;
    public GameObject m_redPoint;
    public  FB_AchievementSubClass m_as;

    //cache fields
    private int m_mainClassId;
    private int m_subClassId;
    private int m_index;
    public int MainClassId
    {
        get
        {
            return m_mainClassId;
        }
        set
        {
            this.m_mainClassId = value;
        }
    }
    public int SubClassId
    {
        get
        {
            return m_subClassId;
        }
        set
        {
            this.m_subClassId = value;
        }
    }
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
    
    /// <summary>
    /// The getter uses activeSelf, so the result reflects this object's own flag even when a parent
    /// is inactive.
    /// </summary>
    public bool Selected
    {
        get 
        {
            return this.m_selectedBg.gameObject.activeSelf; 
        }
        set 
        {
            this.m_selectedBg.gameObject.SetActive(value);
            // Reads Selected after the SetActive call above, so the color matches the new value;
            // swapping these two lines would pick the previous state's color.
            string strColor = Selected ? "2D303C" : "B8D7FF";
            m_selectedNameLabel.color = Utils.GetColorByString(strColor);
        }
    }

    public void ShowRedPoint(bool isShow)
    {
        this.m_redPoint.SetActive(isShow);
    }



    public void SetNameLabel(string name)
    {
        m_selectedNameLabel.text = name;
    }

    public string GetNameLabelTxt()
    {
        return m_selectedNameLabel.text;
    }

    public override void Awake()
    {
        this.SetAttributes();
    }
    private void SetAttributes()
    {
        AttributeList attrList = this.GetAttrList();
        this.m_selectedBg = attrList.m_lstGameObj[0].GetComponent<UISprite>();
        this.m_selectedNameLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
        this.m_redPoint = attrList.m_lstGameObj[2];
    }
}
