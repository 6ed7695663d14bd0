/*
 * Shows one rank category entry: its name, an arrow that points up or down, and, when selected, a
 * background with a darker label. IninItem binds the FB_RankType and stores its index, and the
 * select methods pair an arrow direction with the highlight.
 */
using Shark;
using System;
using UnityEngine;

public class RankTypeItem:ComponentBase
{
	public UILabel m_TypeName;
	public GameObject m_Select;
	public GameObject bg;
	private FB_RankType m_Data;
	/// <summary>
	/// Arrow rotations: zero for down, and 180 degrees about z for up.
	/// </summary>
	private Vector3 downArrow = new Vector3(0, 0, 0);
	private Vector3 upArrow = new Vector3(0, 0, 180);
	public FB_RankType ChartTypeData
	{
		get
		{
			return this.m_Data;
		}
	}
	public int Index
	{
		get;
		set;
	}
	public bool Selected
	{
		get;
		set;
	}
    public override void Awake()
    {
		m_Select =  transform.Find("SelectIcon").gameObject;
		bg =  transform.Find("SelectBg").gameObject;
        var attrList = GetAttrList();
		this.m_TypeName = attrList.m_lstGameObj[0].GetComponent<UILabel>();
    }
	/// <summary>
	/// Awake must run first, so that m_TypeName and m_Select already exist.
	/// </summary>
	public void IninItem(FB_RankType vData,int nIndex)
	{
		this.m_Data = vData;
        this.m_TypeName.text = vData.Name;
		Index = nIndex;
        this.UpdateArrowState();

	}

	public void SetSelectFalse()
	{
		this.UpArrow();
		this.SetSPUnSelected();
	}
	public void SetSelectTrue()
	{
		this.UpArrow();
		this.SetSPSelected();
	}
	/// <summary>
	/// Unlike the overload without a parameter, this one points the arrow down.
	/// </summary>
	public void SetSelectTrue(bool b)
	{
		this.DownArrow();
		this.SetSPSelected();
	}
   /// <summary>
   /// The arrow shows only when GetRankIDList(1) is greater than 0.
   /// </summary>
   private void UpdateArrowState()
    {
       this.m_Select.SetActive(m_Data.GetRankIDList(1) > 0);

    }
   public void DownArrow()
   {
       this.m_Select.transform.localEulerAngles = downArrow; 	//向上
   }
   public void UpArrow()
   {
       this.m_Select.transform.localEulerAngles = upArrow; //向下
   }
	/// <summary>
	/// With no background object, neither the background nor the label colour changes.
	/// </summary>
	public void SetSPSelected()
	{
		if(this.bg==null)
		{
			return;
		}
		this.bg.SetActive(true);
		UIManager.SetLabelColor(this.m_TypeName, "[2D303Cff]");
	}
	public void SetSPUnSelected()
	{
		if(this.bg==null)
		{
			return;
		}
		this.bg.SetActive(false);
		UIManager.SetLabelColor(this.m_TypeName, "[B8D7FFff]");
	}
}
