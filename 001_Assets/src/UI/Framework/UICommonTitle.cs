/*
 * Binds the title bar's AttributeList slots once, then fills them from an FB_UIInfo row and the
 * player's money. Every public setter calls Bind first, so setters that run before Awake still
 * work. Init records the window id, looks up its row, and fills the title, help button, money
 * slots and "+" icons. Update rewrites the amounts each frame. The close button runs closeCallBack
 * and then closes the window. The help button shows the current tab's text in an OK box.
 */
using Shark;
using UnityEngine;

// 界面通用标题栏（界面预制体里的 UICommonTitle 节点）的逻辑。节点上挂 AttributeList：
//   m_lstUIButton[0] Close          关闭按钮
//   m_lstUIButton[1] MoreInfo       说明按钮（有说明文字时显示）
//   m_lstLabel[0]    Title          标题
//   m_lstLabel[1..4] Money0..3/Num  四个货币的数量
//   m_lstGameObj[0..3] Money0..3    四个货币栏（类型无效时隐藏）
//   m_lstGameObj[4..7] Money0..3/Add 货币栏上的 "+"
//   m_lstGameObj[8]  MoneyOpt       可选的第五个货币栏（SetMoneyOpt / SetMoneyOptShow）
//   m_lstLabel[5]    MoneyOpt/Num

/// <summary>
/// 界面通用标题栏：标题取 UI 表（FB_UIInfo）的 CommonTitleText，关闭按钮先调用 closeCallBack、再关闭所属界面，
/// 货币栏显示主角对应货币的数量，说明按钮弹出 UI 表里的说明。
/// </summary>
public class UICommonTitle : ComponentBase
{
	public delegate void OnClickClose();

	private const int MONEY_SLOT_COUNT = 4;

	/// <summary>关闭按钮按下时先调用它，再关闭 Init 时给的界面</summary>
	public OnClickClose closeCallBack;
	/// <summary>所属界面在 UI 表里的一行</summary>
	public FB_UIInfo uiInfo;

	/// <summary>
	/// -1 means no window; the close button then only runs closeCallBack.
	/// </summary>
	private int m_nUIId = -1;
	/// <summary>
	/// The tab last passed to SetTitleAndInfo; the help button uses it to choose its text.
	/// </summary>
	private int m_nInfoIndex;
	private UILabel m_TitleLabel;
	private GameObject m_MoreInfoBtn;

	/// <summary>说明按钮（界面可自行隐藏）</summary>
	public GameObject moreInfo
	{
		get { return m_MoreInfoBtn; }
	}
	private GameObject[] m_MoneyObj = new GameObject[MONEY_SLOT_COUNT];
	private GameObject[] m_MoneyAdd = new GameObject[MONEY_SLOT_COUNT];
	private UILabel[] m_MoneyNum = new UILabel[MONEY_SLOT_COUNT];
	private MONEYTYPE[] m_MoneyType = new MONEYTYPE[MONEY_SLOT_COUNT];
	/// <summary>
	/// Set by SetMoney. RefreshMoney writes only valid slots, so the type of a hidden slot is never
	/// read.
	/// </summary>
	private bool[] m_MoneyValid = new bool[MONEY_SLOT_COUNT];
	private GameObject m_MoneyOptObj;
	private UILabel m_MoneyOptNum;
	private MONEYTYPE m_MoneyOptType;
	private bool m_bMoneyOpt;
	private bool m_bBound;

	public override void Awake()
	{
		Bind();
	}

	private void Bind()
	{
		if (m_bBound)
		{
			return;
		}
		m_bBound = true;
		AttributeList attrList = GetAttrList();
		// The prefab must provide at least two buttons, six labels and nine GameObjects in the
		// slot order listed above.
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnMoreInfoBtnClick));
		m_MoreInfoBtn = attrList.m_lstUIButton[1].gameObject;
		m_TitleLabel = attrList.m_lstLabel[0];
		for (int i = 0; i < MONEY_SLOT_COUNT; i++)
		{
			m_MoneyNum[i] = attrList.m_lstLabel[1 + i];
			m_MoneyObj[i] = attrList.m_lstGameObj[i];
			m_MoneyAdd[i] = attrList.m_lstGameObj[4 + i];
		}
		m_MoneyOptObj = attrList.m_lstGameObj[8];
		m_MoneyOptNum = attrList.m_lstLabel[5];
		// The optional slot starts hidden; only SetMoneyOptShow(true) shows it.
		m_MoneyOptObj.SetActive(false);
	}

	public override void Update()
	{
		RefreshMoney();
	}

	/// <summary>
	/// uiId：所属界面（标题、说明取它在 UI 表的一行）；closeUIBtnIsActive：显示关闭按钮；showRefreshBtn：显示货币栏的 "+"；
	/// 其后最多四个货币类型，无效的类型不显示
	/// </summary>
	public void Init(int uiId = -1, bool closeUIBtnIsActive = true, bool showRefreshBtn = false, MONEYTYPE moneyType0 = MONEYTYPE.INVALID, MONEYTYPE moneyType1 = MONEYTYPE.INVALID, MONEYTYPE moneyType2 = MONEYTYPE.INVALID, MONEYTYPE moneyType3 = MONEYTYPE.INVALID)
	{
		Bind();
		GetAttrList().m_lstUIButton[0].gameObject.SetActive(closeUIBtnIsActive);
		m_nUIId = uiId;
		// A negative uiId clears uiInfo. The title then keeps the prefab's text and the help
		// button is hidden.
		uiInfo = uiId >= 0 ? FB_UIInfoProvider.Instance.GetDataById(uiId) : null;
		SetTitleAndInfo(0);
		SetMoney(moneyType0, moneyType1, moneyType2, moneyType3);
		// The same flag shows or hides all four "+" icons, including those on hidden slots.
		SetSetMoneyAddShow(showRefreshBtn, showRefreshBtn, showRefreshBtn, showRefreshBtn);
	}

	/// <summary>换成第 index 个页签的标题与说明（UICommonRightDiamondTabs 切页签时给页签号；UI 表一行只写一个标题时各页共用它）</summary>
	public void SetTitleAndInfo(int index)
	{
		Bind();
		m_nInfoIndex = index;
		if (uiInfo != null && uiInfo.CommonTitleTextListLength > 0)
		{
			// Example: a row with one title and tab index 2. Since 2 ≥ 1, title 0 is used. The
			// help button appears only if the row lists at least three help texts.
			SetTitle(uiInfo.GetCommonTitleTextList(index < uiInfo.CommonTitleTextListLength ? index : 0));
		}
		m_MoreInfoBtn.SetActive(uiInfo != null && index >= 0 && index < uiInfo.MoreInfoContentIdListLength);
	}

	public void SetTitle(string title)
	{
		Bind();
		UIManager.SetLabel(m_TitleLabel, title);
	}

	/// <summary>依次设置货币栏的类型，多出的栏隐藏</summary>
	public void SetMoney(params MONEYTYPE[] moneyTypes)
	{
		Bind();
		for (int i = 0; i < MONEY_SLOT_COUNT; i++)
		{
			// Example: with two valid types, slots 0 and 1 show and slots 2 and 3 hide. An invalid
			// type in slot 0 hides only that slot.
			bool valid = i < moneyTypes.Length && IsValidMoney(moneyTypes[i]);
			m_MoneyValid[i] = valid;
			m_MoneyObj[i].SetActive(valid);
			if (valid)
			{
				m_MoneyType[i] = moneyTypes[i];
			}
		}
		RefreshMoney();
	}

	/// <summary>各货币栏的 "+" 是否显示</summary>
	public void SetSetMoneyAddShow(params bool[] show)
	{
		Bind();
		// Slots beyond the end of show keep their current state.
		for (int i = 0; i < MONEY_SLOT_COUNT && i < show.Length; i++)
		{
			m_MoneyAdd[i].SetActive(show[i]);
		}
	}

	/// <summary>第五个（可选）货币栏的类型</summary>
	public void SetMoneyOpt(MONEYTYPE moneyType)
	{
		Bind();
		m_MoneyOptType = moneyType;
		RefreshMoney();
	}

	public void SetMoneyOptShow(bool show)
	{
		Bind();
		m_bMoneyOpt = show;
		m_MoneyOptObj.SetActive(show);
		RefreshMoney();
	}

	// 名字里带 INVALID / NULL / UNKNOWN / NONE / END / NO / D_E_L 的类型是占位，不显示
	private static bool IsValidMoney(MONEYTYPE type)
	{
		// Negative values are rejected first, because their text starts with "-" and would pass
		// the digit test below. An undefined positive value prints as digits and fails that test.
		if ((int)type < 0)
		{
			return false;
		}
		string name = type.ToString().ToUpperInvariant();
		return name.IndexOf("INVALID") < 0 && name.IndexOf("NULL") < 0 && name.IndexOf("UNKNOWN") < 0
			&& !name.StartsWith("NONE") && !name.EndsWith("_END") && name != "MONEY_NO" && name != "D_E_L" && !char.IsDigit(name[0]);
	}

	private void RefreshMoney()
	{
		// Does nothing until the bar is bound and the game manager and player data exist.
		if (!m_bBound || GameManager.gameManager == null || GameManager.gameManager.PlayerDataPool == null)
		{
			return;
		}
		PlayerData.MONEY money = GameManager.gameManager.PlayerDataPool.Money;
		for (int i = 0; i < MONEY_SLOT_COUNT; i++)
		{
			if (m_MoneyValid[i])
			{
				UIManager.SetLabel(m_MoneyNum[i], Utils.GetBigValueString(money.GetMoneyByType((int)m_MoneyType[i])));
			}
		}
		if (m_bMoneyOpt)
		{
			// The optional slot is written only while it is shown.
			UIManager.SetLabel(m_MoneyOptNum, Utils.GetBigValueString(money.GetMoneyByType((int)m_MoneyOptType)));
		}
	}

	// 回调做界面关闭前的事（多数只收尾：SetMainPanelClose、清分页、存设置），界面随后照样关闭
	private void OnCloseBtnClick()
	{
		if (closeCallBack != null)
		{
			closeCallBack();
		}
		// Without a window id only the callback runs.
		if (m_nUIId >= 0)
		{
			UIManager.CloseUI(m_nUIId);
		}
	}

	private void OnMoreInfoBtnClick()
	{
		if (uiInfo == null || uiInfo.MoreInfoContentIdListLength <= 0)
		{
			return;
		}
		// An index past the help list falls back to entry 0. A title is passed only if the title
		// list reaches that index; otherwise it is null.
		int index = m_nInfoIndex < uiInfo.MoreInfoContentIdListLength ? m_nInfoIndex : 0;
		string title = uiInfo.MoreInfoTitleIdListLength > index ? StrDictionary.GetClientDictionaryString(uiInfo.GetMoreInfoTitleIdList(index)) : null;
		MessageBoxLogic.OpenOKBox(StrDictionary.GetClientDictionaryString(uiInfo.GetMoreInfoContentIdList(index)), title);
	}
}
