/*
 * Panel for unlocking one entry: an int id arriving through Event_SendParamToStarSoulUnlockPanel
 * is stored and its item cost shown, and confirm sends CG_UnLockHunJiangShangZhen_Ask with that
 * id, then closes.
 */
using Shark;
using UnityEngine;

internal class StarSoulUnlockPanel : ComponentBase
{
	private UILabel m_NeedItemLabel;

	private UIItemCtrl m_UnlockItemCtrl;

	/// <summary>
	/// -1 means no id yet; confirm ignores clicks until an id of 0 or more arrives.
	/// </summary>
	private int mCurSelectHJSZId = -1;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		// Relies on the attribute list order: label 0 is the cost text, object 0 the item slot,
		// button 0 confirm, button 1 close.
		m_NeedItemLabel = attrList.m_lstLabel[0];
		m_UnlockItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnConfirmBtnClicked));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseBtnClicked));
		OnEnable();
	}

	private void OnCloseBtnClicked()
	{
		UIManager.CloseUI(UIInfo.StarSoulUnlockPanel);
	}

	private void OnConfirmBtnClicked()
	{
		if (mCurSelectHJSZId >= 0)
		{
			CG_UnLockHunJiangShangZhen_Ask cG_UnLockHunJiangShangZhen_Ask = new CG_UnLockHunJiangShangZhen_Ask();
			cG_UnLockHunJiangShangZhen_Ask.Index = mCurSelectHJSZId;
			NetworkSystem.Instance.SendMessage(cG_UnLockHunJiangShangZhen_Ask);
			UIManager.CloseUI(UIInfo.StarSoulUnlockPanel);
		}
	}

	private void SetItemUnlockPanel(int hjSzId)
	{
		mCurSelectHJSZId = hjSzId;
		FB_HunJiangShangZhen dataById = FB_HunJiangShangZhenProvider.Instance.GetDataById(hjSzId);
		int bitNumOfItemShowTypeList = Utils.GetBitNumOfItemShowTypeList(ItemShowTypes.Currency);
		// Unlock parameter 1 is the needed count and parameter 0 the item id.
		UIManager.SetLabel(m_NeedItemLabel, StrDictionary.GetClientDictionaryString(5420, dataById.GetUnLockParamList(1)));
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.GetUnLockParamList(0));
		Games.Item.CItem cItem = new Games.Item.CItem();
		cItem.ItemId = dataById.GetUnLockParamList(0);
		cItem.ItemCount = itemCountByDataId;
		// The slot shows the backpack count of that item against the needed count.
		m_UnlockItemCtrl.SetNeedCount(dataById.GetUnLockParamList(1));
		m_UnlockItemCtrl.ChangeItem(cItem, bitNumOfItemShowTypeList);
		m_UnlockItemCtrl.SetBtnOnClickNoneBtn();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		// Pairs with the unregister in OnDisable, so ids arrive only while the panel is enabled.
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SendParamToStarSoulUnlockPanel, SetItemUnlockPanel);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SendParamToStarSoulUnlockPanel, SetItemUnlockPanel);
	}
}
