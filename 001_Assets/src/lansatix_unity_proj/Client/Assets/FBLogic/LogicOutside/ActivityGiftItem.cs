using Games.Item;

/// <summary>
/// One reward of the activity pop tip's gift list: the item shown in an item cell (the cell's own logic, UIItemCtrl,
/// draws icon, quality and count); its click shows the item's tips without buttons.
/// </summary>
public class ActivityGiftItem : ComponentBase
{
	public int m_ItemId = -1;

	private UIItemCtrl m_ItemCtrl;

	public override void Awake()
	{
		base.Awake();
		m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObject, true);
	}

	public void InitItem(int nItemId)
	{
		m_ItemId = nItemId;
		if (m_ItemCtrl == null)
		{
			m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObject, true);
		}
		CItem item = new CItem();
		item.ItemId = nItemId;
		m_ItemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(0));
		m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
	}
}
