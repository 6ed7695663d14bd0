/*
 * Shows one rank sub-type entry backed by an FB_RankBase, writing its name into two labels in the
 * same colour. Selecting or deselecting only toggles the background object, and both select
 * methods reset both labels to that same colour.
 */
using Shark;
using UnityEngine;

public class RankTypeSubItem:ComponentBase
{
	public UILabel m_BaseName;
    private UILabel m_DefaultLabel;
	public GameObject m_Select;
	public GameObject bg;
	private FB_RankBase m_Data;
	public FB_RankBase ChartBaseData
	{
		get
		{
			return this.m_Data;
		}
	}
	public bool Selected
	{
		get;
		set;
	}
    /// <summary>
    /// Attr list slots 0 and 1 must hold the two labels.
    /// </summary>
    public override void Awake()
    {
        m_Select = transform.Find("SelectIcon").gameObject;
        bg = transform.Find("SelectBg").gameObject;
        var attrList = GetAttrList();
		this.m_BaseName = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        this.m_DefaultLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
    }
	public void InitItem(FB_RankBase vData)
	{
		this.m_Data = vData;
        this.m_BaseName.text =vData.Name;
        this.m_BaseName.color=Utils.GetColorByString("B8D7FF");
        this.m_DefaultLabel.text=vData.Name;
        this.m_DefaultLabel.color=Utils.GetColorByString("B8D7FF");
	}

	public void SetSelectFalse()
	{
        this.m_BaseName.color = Utils.GetColorByString("B8D7FF");
        this.m_DefaultLabel.color = Utils.GetColorByString("B8D7FF");
        bg.SetActive(false);
	}
	public void SetSelectTrue()
	{
        this.m_BaseName.color = Utils.GetColorByString("B8D7FF");
        this.m_DefaultLabel.color = Utils.GetColorByString("B8D7FF");
        bg.SetActive(true);
	}
}
