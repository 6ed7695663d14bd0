/*
 * Acts on one card table item stored by Init, which must run before the break or shop handlers
 * because both read m_cti.lci.Id. Each button hooked in SetAttributes closes the panel through the
 * shared close animation, with the break button adding an ownership check first.
 */
using ResData;

public class CardDetailInfoPanel : ComponentBase
{
	private CardsExpandPanel m_parentPanel;

	private CardTableItem m_cti;

	private CardGameData m_cardGameData;

	private int m_score = -1;

	public override void Awake()
	{
		this.SetAttributes();
		this.m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
	}

	private void SetAttributes()
	{
		AttributeList attrList = this.GetAttrList();
		UnityEngine.GameObject closeBtnObj = attrList.m_lstGameObj[0];
		attrList.m_lstGameObj[1].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CompoundBtnOnClick)));
		attrList.m_lstGameObj[2].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.BreakBtnOnClick)));
		attrList.m_lstGameObj[3].GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.ShowCardTipsPanel)));
		closeBtnObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.CloseBtnOnClick)));
		// Dragging over the close button also closes the panel.
		closeBtnObj.GetComponent<UIEventTrigger>().onDragOver.Add(new EventDelegate(new EventDelegate.Callback(this.CloseBtnOnClick)));
	}

	private void Init(int cardId)
	{
	}

	public void Init(CardsExpandPanel parentPanel, CardTableItem cti)
	{
		this.m_parentPanel = parentPanel;
		this.m_cti = cti;
	}

	public void GoBack()
	{
		base.gameObject.SetActive(false);
	}

	public void ToCardShopBtnOnClick()
	{
		this.CloseBtnOnClick();
		int id = this.m_cti.lci.Id;
		GameManager.gameManager.PlayerDataPool.CardGameData.GoToCardShopType = CardGameData.eGoToCardShopType.FromCardTab;
		CEventManager.Instance.FireEvent<int>(EEventType.Event_SetCardGamePanelTab, 3, null);
	}

	public void ShowCardTipsPanel()
	{
		this.CloseBtnOnClick();
	}

	public void BreakBtnOnClick()
	{
		// Break needs at least one owned copy; with none, the panel stays open and only a tip is
		// shown.
		if (this.m_cardGameData.GetCardCount(this.m_cti.lci.Id) > 0)
		{
			this.CloseBtnOnClick();
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		}
		else
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
			MessageTipManager.ShowTips(11501, new object[0]);
		}
	}

	public void CompoundBtnOnClick()
	{
		this.CloseBtnOnClick();
	}

	public void CloseBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		// OnCloseFinish hides the object once the close animation completes.
		UIAnimationUtil.CommonCloseUI(base.gameObject, new EventDelegate.Callback(this.OnCloseFinish), null, false, null);
	}

	public void OnCloseFinish()
	{
		base.gameObject.SetActive(false);
	}
}
