/*
 * Fills and toggles one row of a JieYuan level-up list: the row shows an item's name, the
 * strengthen level of the item's part, an item icon and a red point. Awake binds the row's
 * widgets, and SetJieYuanLevelUpUnit then fills them from the item's table rows and the player's
 * JieYuanData. SetClickState, SetRedPoint and RefreshLevelLabel change the display after that
 * without reading the tables again.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class JieYuanLevelUpUnit : ComponentBase
{
	private UILabel m_NameLabel;

	private UILabel m_LevelLabel;

	private UILabel m_Lbl;

	private JieYuanItemCtrl m_ItemCtrl;

	private GameObject m_UnActiveBg;

	private GameObject m_ActiveBg;

	private GameObject m_RedPointGo;

	private Color m_Color1 = new Color(0.1764706f, 0.1882353f, 0.2352941f);

	private Color m_Color2 = new Color(0.9843137f, 1f, 1f);

	private bool bSelectState;

	private SMDJieYuanItemUnit m_Unit;

	private string m_QualityStr;

	public SMDJieYuanItemUnit CurUnit => this.m_Unit;

	private JieYuanData JieYuanData => GameManager.gameManager.PlayerDataPool.JieYuanData;

	public override void Awake()
	{
		this.InitInspector();
	}

	public override void OnDestroy()
	{
		this.m_NameLabel = null;
		this.m_LevelLabel = null;
		this.m_ItemCtrl = null;
		this.m_UnActiveBg = null;
		this.m_ActiveBg = null;
		this.m_RedPointGo = null;
		this.m_Lbl = null;
	}

	/// <summary>
	/// Widgets are taken by position, so the order of the labels and game objects in the attribute
	/// list must match these indexes. Awake runs this so the fields are set before any Set call.
	/// </summary>
	private void InitInspector()
	{
		AttributeList attrList = this.GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		List<UILabel> lstLabel = attrList.m_lstLabel;
		this.m_NameLabel = lstLabel[0];
		this.m_LevelLabel = lstLabel[1];
		this.m_Lbl = lstLabel[2];
		this.m_ItemCtrl = base.CheckAndAddComp<JieYuanItemCtrl>(lstGameObj[0], true, null);
		this.m_UnActiveBg = lstGameObj[1];
		this.m_ActiveBg = lstGameObj[2];
		this.m_RedPointGo = lstGameObj[3];
	}

	public void SetJieYuanLevelUpUnit(SMDJieYuanItemUnit vUnit)
	{
		if (vUnit == null)
		{
			return;
		}
		// The unit is stored before any lookup, so CurUnit returns it even when a later early
		// return leaves the labels and item control unfilled.
		this.m_Unit = vUnit;
		FB_JieYuanBase dataById = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit.Id);
		if (dataById == null)
		{
			return;
		}
		if (dataById.Quality == 0)
		{
			this.m_NameLabel.text = "[FBFFFF]" + dataById.Name;
		}
		else
		{
			this.m_NameLabel.text = dataById.Name;
			this.m_QualityStr = ColorManager.ItemQualityColor[dataById.Quality];
			UIManager.SetLabelColor(this.m_NameLabel, this.m_QualityStr);
		}
		int equipPart = dataById.Component;
		// Only Component values 1 through 10 get past here, and partIndex is also checked against
		// the length of StrengthenLevel.
		if (equipPart < 1 || equipPart >= 11)
		{
			return;
		}
		int partIndex = equipPart - 1;
		if (partIndex < 0 || partIndex >= this.JieYuanData.StrengthenLevel.Count)
		{
			return;
		}
		int strengthenLevel = this.JieYuanData.StrengthenLevel[partIndex];
		// The level-up key joins part and level: part 3 at level 7 looks up 3007. If that row is
		// missing, the level label and item control are not updated.
		if (FB_JieYuanLevelUpProvider.Instance.GetDataById(equipPart * 1000 + strengthenLevel) == null)
		{
			return;
		}
		if (this.JieYuanData.CanJieYuanLevelUpNext(vUnit.Id))
		{
			this.m_LevelLabel.text = strengthenLevel.ToString();
			this.m_LevelLabel.color = this.m_Color2;
		}
		else
		{
			// RefreshLevelLabel shows this same dictionary string when bIsMax is true.
			this.m_LevelLabel.text = StrDictionary.GetClientDictionaryString(1663028, Array.Empty<object>());
		}
		this.m_ItemCtrl.ChangeItem(vUnit, true, false);
		this.m_ItemCtrl.bIsGetPath = true;
		this.m_ItemCtrl.SetNoneBtnOnClick();
	}

	/// <summary>
	/// Each call flips the selection. A selected row puts m_Color1 on all three labels, and a
	/// deselected row restores the name's quality color and m_Color2.
	/// </summary>
	public void SetClickState()
	{
		this.bSelectState = !this.bSelectState;
		if (this.bSelectState)
		{
			this.m_NameLabel.color = this.m_Color1;
			this.m_LevelLabel.color = this.m_Color1;
			this.m_Lbl.color = this.m_Color1;
		}
		else
		{
			UIManager.SetLabelColor(this.m_NameLabel, this.m_QualityStr);
			this.m_LevelLabel.color = this.m_Color2;
			this.m_Lbl.color = this.m_Color2;
		}
		this.m_ActiveBg.SetActive(this.bSelectState);
		this.m_UnActiveBg.SetActive(!this.bSelectState);
	}

	public void SetRedPoint(bool bShow)
	{
		this.m_RedPointGo.SetActive(bShow);
	}

	public void RefreshLevelLabel(int nLevel, bool bIsMax = false)
	{
		this.m_LevelLabel.text = nLevel.ToString();
		if (bIsMax)
		{
			this.m_LevelLabel.text = StrDictionary.GetClientDictionaryString(1663028, Array.Empty<object>());
		}
	}
}
