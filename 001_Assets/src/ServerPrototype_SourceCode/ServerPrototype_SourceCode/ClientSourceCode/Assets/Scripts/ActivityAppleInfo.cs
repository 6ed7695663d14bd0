/*
 * Drives one cell of the ActivityZaDanData activity. Awake binds the widgets from the attribute
 * list by fixed index. OnInitData then reads the unit at an index and switches the cell between
 * two looks: unopened (icon, clickable, effect at quality 3) and opened (reward item). Each
 * refresh hides the hand object, and IsShowZhuiziSpr lets callers show it again.
 */
using Games.Item;
using Games.YYPay;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class ActivityAppleInfo : ComponentBase
{
	private UISprite m_Icon;

	private GameObject m_Hand;

	private GameObject m_ItemParent;

	private UIItemCtrl m_ItemCtrl;

	private UILabel m_Name;

	private GameObject m_effectRoot;

	private ActivityZaDanData ActivityZaDanData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.ActivityZaDanData;
		}
	}

	public override void Awake()
	{
		this.InitInspector();
	}

	private void InitInspector()
	{
		AttributeList attrList = this.GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		// Index 1 is never read, yet the list needs at least six game objects and one label.
		this.m_Icon = lstGameObj[0].GetComponent<UISprite>();
		this.m_Hand = lstGameObj[2];
		this.m_ItemParent = lstGameObj[3];
		this.m_ItemCtrl = base.CheckAndAddComp<UIItemCtrl>(lstGameObj[4], true, null);
		this.m_effectRoot = lstGameObj[5];
		List<UILabel> lstLabel = attrList.m_lstLabel;
		this.m_Name = lstLabel[0];
	}

	public void OnInitData(int index)
	{
		SMDEggUnit sMDAppleUnitByIndex = this.ActivityZaDanData.GetSMDAppleUnitByIndex(index);
		if (sMDAppleUnitByIndex == null)
		{
			// With no unit at the index, the cell keeps whatever it showed before.
			return;
		}
		// The sprite name comes from the quality, so quality 3 gives "ActivityApple_Icon03".
		UIManager.SetSprite(this.m_Icon, "ActivityApple_Icon0" + sMDAppleUnitByIndex.Quality.ToString(), null);
		UIManager.SetLabel(this.m_Name, this.ActivityZaDanData.GetAppleNameByQuality(sMDAppleUnitByIndex.Quality));
		// Any nonzero State counts as opened, which also disables the collider so the cell takes
		// no more clicks.
		bool isOpened = sMDAppleUnitByIndex.State != 0;
		this.m_Icon.gameObject.SetActive(!isOpened);
		this.m_ItemParent.gameObject.SetActive(isOpened);
		base.gameObject.GetComponent<BoxCollider>().enabled = !isOpened;
		this.m_effectRoot.SetActive(sMDAppleUnitByIndex.Quality == 3 && !isOpened);
		// When ItemId is 0 or less, the item control is left unchanged.
		if (isOpened && sMDAppleUnitByIndex.ItemId > 0)
		{
			CItem citem = new CItem();
			citem.ItemId = sMDAppleUnitByIndex.ItemId;
			citem.ItemCount = sMDAppleUnitByIndex.ItemNum;
			this.m_ItemCtrl.ChangeItem(citem);
			this.m_ItemCtrl.m_ShowGetPath = false;
			this.m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
		}
		this.IsShowZhuiziSpr(false);
	}

	public void IsShowZhuiziSpr(bool isShow)
	{
		this.m_Hand.SetActive(isShow);
	}
}
