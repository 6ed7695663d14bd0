/*
 * Shows a confirmation panel that compares the backpack's count of item template TEMP_FACE against
 * a need of one, and on confirm either hides the kneadface model and fires a save event or shows
 * tip 8853. Awake drives the setup itself: InitInspector binds the cost item, title and two
 * buttons, then Start fills the cost display, then OnEnable subscribes ClosePanel to
 * Event_CloseKneadFaceRoot. OnDisable and OnDestroy remove that subscription. m_bClosed is shared
 * by the close paths and the OK handler so a confirm is handled at most once.
 */
using UnityEngine;
using Utility;

public class TipKneadfaceItem : ComponentBase
{
	private UIItemCtrl m_CostItem;
	//以下为道具显示所需相关参数
	private int m_BitNum;

	/// <summary>
	/// Set once in Start from the count at open time; OKBtnOnClick does not recount.
	/// </summary>
	private bool m_bCanCostItem;
    /// <summary>
    /// Set by every close path, but only OKBtnOnClick reads it.
    /// </summary>
    private bool m_bClosed;

	public override void Awake()
	{
		m_bClosed = false;
		//获取显示位数
		m_BitNum = Utils.GetBitNumOfItemShowTypeList(6701);
		// InitInspector must run before Start, because Start writes into m_CostItem, which
		// InitInspector assigns.
		InitInspector();
        Start();
        OnEnable();
	}

	private void InitInspector()
	{
		AttributeList dcTargetComp = GetAttrList();
		// The attribute list needs at least two GameObjects and two buttons at these indices.
		m_CostItem = CheckAndAddComp<UIItemCtrl>(dcTargetComp.m_lstGameObj[0]);
		CheckAndAddComp<UICommonTitle>(dcTargetComp.m_lstGameObj[1]).Init(493, true, false, Shark.MONEYTYPE.NONE, Shark.MONEYTYPE.NONE_BIND, Shark.MONEYTYPE.GOLD, Shark.MONEYTYPE.UNALLOCATED_MONEYTYPE);
		// 确定按钮
		dcTargetComp.m_lstUIButton[0].onClick.Add(new EventDelegate(OKBtnOnClick));
		// 取消按钮
		dcTargetComp.m_lstUIButton[1].onClick.Add(new EventDelegate(CloseBtnOnClick));
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_CloseKneadFaceRoot, ClosePanel);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseKneadFaceRoot, ClosePanel);
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	private void ClosePanel()
	{
		m_bClosed = true;
		UIManager.CloseUI(493);
		UIManager.CloseUI(468);
		// Only the event-driven close sets bKneadface; CloseBtnOnClick closes id 493 without
		// touching it.
		Singleton<FittingManager>.Instance.bKneadface = true;
	}

	private void Start()
	{
		int itemconnt = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId((int)ITEM_TEMPLATE_ID.TEMP_FACE);
		int needCount = 1;
		// With a count of 0, 0 < 1 gives false; with 3, it gives true.
		if (itemconnt < needCount)
		{
			m_bCanCostItem = false;
		}
		else
		{
			m_bCanCostItem = true;
		}
		Games.Item.CItem vData = new Games.Item.CItem();
		vData.ItemId = (int)ITEM_TEMPLATE_ID.TEMP_FACE;
		vData.ItemCount = itemconnt;
		m_CostItem.SetNeedCount(needCount, true, false);
		m_CostItem.ChangeItem(vData, m_BitNum);
		m_CostItem.SetBtnOnClickNoneBtn();
	}

	private void OKBtnOnClick()
	{
		if(m_bClosed)
		{
			return;
		}
        // The flag is set before either branch, so after the tip is shown further OK clicks return
        // early too.
        m_bClosed = true;
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffect.kSoundEffectConfirm, 1.0f);
		if(m_bCanCostItem)
        {
			GameManager.gameManager.PlayerDataPool.KneadFaceData.m_ShowKneadFaceModel = false;
            // 保存数据
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_SaveKneadFaceDataOnServer, true);
        }
		else
		{
			MessageTipManager.ShowTips(8853);
		}
	}

	private void CloseBtnOnClick()
	{
		m_bClosed = true;
		UIManager.CloseUI(493);
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)ESoundEffect.kSoundEffectConfirm, 1.0f);
	}
}
