/*
 * The static Open calls build a BoxData and park it in s_Pending while UIManager shows the
 * MessageBox UI. The show callback then hands it to the instance, which fills the widgets cached
 * in Awake. One countdown timer drives the auto-press. The button handlers copy m_Data, close the
 * box and only then run the callbacks, so a callback that opens a new box does not get that box
 * closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 消息框界面（UIInfo.MessageBox，预制体 UI/MessageBox/MessageBox）的逻辑。预制体根上挂 MessageBoxLogic 与 AttributeList：
//   m_lstGameObj[0]  OKBtn            确定按钮
//   m_lstGameObj[1]  CancelBtn        取消按钮（只有确定的框隐藏它）
//   m_lstGameObj[2]  Option           勾选项一行（带勾选项的框才显示）
//   m_lstGameObj[3]  Option/Check     勾选标记（勾上时显示）
//   m_lstUIButton[0] OKBtn
//   m_lstUIButton[1] CancelBtn
//   m_lstUIButton[2] Option           点一下切换勾选
//   m_lstLabel[0]    Content          正文
//   m_lstLabel[1]    Title            标题
//   m_lstLabel[2]    OKBtn/Label      确定按钮上的字（倒计时时带秒数）
//   m_lstLabel[3]    CancelBtn/Label  取消按钮上的字
//   m_lstLabel[4]    Option/Label     勾选项的字

/// <summary>
/// 消息框：OpenOKBox 只有确定，OpenOKCancelBox 确定与取消，OpenOption... 带一个勾选项（确定时把是否勾上传给回调），
/// 倒计时到了自动按确定（或取消）。同时只有一个消息框，再开一个时内容替换为新的。点按钮先关框再回调。
/// </summary>
public class MessageBoxLogic : ComponentBase
{
	public delegate void OnOKClick();
	public delegate void OnCancelClick();
	public delegate void OnOKClickParam(object param);
	public delegate void OnCancelClickParam(object param);

	// 一次打开的内容
	private class BoxData
	{
		public string text;
		public string title;
		public bool bCancel;
		public bool bOption;
		public bool bOptionChecked;
		public string optionText;
		/// <summary>
		/// Swaps the two buttons' positions on screen, not their roles.
		/// </summary>
		public bool bSwapBtn;
		public OnOKClick okClick;
		public OnCancelClick cancelClick;
		public OnOKClickParam okClickParam;
		public OnCancelClickParam cancelClickParam;
		public object okParam;
		public object cancelParam;
		public NGUIText.Alignment alignment;
		/// <summary>
		/// Seconds before OK is pressed automatically; 0 or less means no countdown. When both
		/// counts are positive, OK wins.
		/// </summary>
		public int okCountDown = -1;
		public int cancelCountDown = -1;
		public string okText;
		public string cancelText;
		/// <summary>
		/// Runs after a cancel press, including one made by the countdown; an OK press never calls
		/// it.
		/// </summary>
		public OnCancelClick closeClick;
		/// <summary>
		/// Open compares this with the priority of the box already open: a new box with lower
		/// priority is dropped.
		/// </summary>
		public MessageBoxPriority priority = MessageBoxPriority.None;
	}

	/// <summary>
	/// Data waiting for OnBoxShow. If Open runs again before the first show completes, the newer
	/// data replaces it; the first callback shows the newer data and the second finds nothing.
	/// </summary>
	private static BoxData s_Pending;

	private GameObject m_OKBtn;
	private GameObject m_CancelBtn;
	private GameObject m_Option;
	private GameObject m_OptionCheck;
	private UILabel m_ContentLabel;
	private UILabel m_TitleLabel;
	private UILabel m_OKLabel;
	private UILabel m_CancelLabel;
	private UILabel m_OptionLabel;
	private BoxData m_Data;
	private int m_nCountDownTimer = -1;
	private int m_nLeftSeconds;
	private Vector3 m_OKBtnPos;
	private Vector3 m_CancelBtnPos;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_OKBtn = attrList.m_lstGameObj[0];
		m_CancelBtn = attrList.m_lstGameObj[1];
		// Original positions, restored on every Show so a swap from an earlier box does not carry
		// over.
		m_OKBtnPos = m_OKBtn.transform.localPosition;
		m_CancelBtnPos = m_CancelBtn.transform.localPosition;
		m_Option = attrList.m_lstGameObj[2];
		m_OptionCheck = attrList.m_lstGameObj[3];
		// Handlers are wired once here and read m_Data at click time, so each Show only needs to
		// replace m_Data.
		attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnOKBtnClick));
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCancelBtnClick));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnOptionClick));
		m_ContentLabel = attrList.m_lstLabel[0];
		m_TitleLabel = attrList.m_lstLabel[1];
		m_OKLabel = attrList.m_lstLabel[2];
		m_CancelLabel = attrList.m_lstLabel[3];
		m_OptionLabel = attrList.m_lstLabel[4];
	}

	// ---------------- 打开 ----------------

	public static void OpenOKBox(string text, string title = null, OnOKClick okClick = null, NGUIText.Alignment alignment = NGUIText.Alignment.Center, string okText = null, float countDown = -1f, OnCancelClick closeClick = null)
	{
		BoxData data = new BoxData();
		data.text = text;
		data.title = title;
		data.okClick = okClick;
		data.alignment = alignment;
		data.okText = okText;
		// The float is truncated: 2.9 becomes 2, and anything below 1 gives no countdown.
		data.okCountDown = (int)countDown;
		data.closeClick = closeClick;
		Open(data);
	}

	public static void OpenOKCancelBox(string text, string title = null, OnOKClick okClick = null, OnCancelClick cancelClick = null, NGUIText.Alignment alignment = NGUIText.Alignment.Left, int okCountDown = -1, int cancelCountDown = -1, string customOk = null, string customCancel = null, OnCancelClick closeClick = null)
	{
		BoxData data = new BoxData();
		data.text = text;
		data.title = title;
		data.bCancel = true;
		data.okClick = okClick;
		data.cancelClick = cancelClick;
		data.alignment = alignment;
		data.okCountDown = okCountDown;
		data.cancelCountDown = cancelCountDown;
		data.okText = customOk;
		data.cancelText = customCancel;
		data.closeClick = closeClick;
		Open(data);
	}

	/// <summary>带优先级的确定取消框：已开着的框优先级更高时，这个框不替换它</summary>
	public static void OpenOKCancelBox(string text, string title, OnOKClick okClick, OnCancelClick cancelClick, NGUIText.Alignment alignment, int okCountDown, MessageBoxPriority priority, string customOk = null, string customCancel = null, OnCancelClick closeClick = null)
	{
		BoxData data = new BoxData();
		data.text = text;
		data.title = title;
		data.bCancel = true;
		data.okClick = okClick;
		data.cancelClick = cancelClick;
		data.alignment = alignment;
		data.okCountDown = okCountDown;
		data.okText = customOk;
		data.cancelText = customCancel;
		data.closeClick = closeClick;
		// This overload sets only okCountDown, so cancelCountDown stays -1.
		data.priority = priority;
		Open(data);
	}

	/// <summary>正文、标题取字典里的字（titleId 为 -1 时无标题）</summary>
	public static void OpenOKCancelBox(int textId, int titleId, OnOKClick okClick = null, OnCancelClick cancelClick = null, NGUIText.Alignment alignment = NGUIText.Alignment.Left)
	{
		OpenOKCancelBox(StrDictionary.GetClientDictionaryString(textId), titleId == -1 ? null : StrDictionary.GetClientDictionaryString(titleId), okClick, cancelClick, alignment);
	}

	/// <summary>确定、取消的回调带参数 okParam / cancelParam</summary>
	public static void OpenOKCancelBox(string text, string title, OnOKClickParam okClick, OnCancelClickParam cancelClick = null, object okParam = null, object cancelParam = null, NGUIText.Alignment alignment = NGUIText.Alignment.Left, int okCountDown = -1, int cancelCountDown = -1, string customOk = null, string customCancel = null, OnCancelClick closeClick = null, string actionText = null, object itemList = null, object extraParam = null, int width = -1)
	{
		BoxData data = new BoxData();
		// When actionText is given, it goes on its own line below text.
		data.text = actionText == null ? text : text + "\n" + actionText;
		data.title = title;
		data.bCancel = true;
		data.okClickParam = okClick;
		data.cancelClickParam = cancelClick;
		data.okParam = okParam;
		data.cancelParam = cancelParam;
		data.alignment = alignment;
		data.okCountDown = okCountDown;
		data.cancelCountDown = cancelCountDown;
		data.okText = customOk;
		data.cancelText = customCancel;
		data.closeClick = closeClick;
		Open(data);
	}

	/// <summary>带勾选项的确定取消框：确定时回调 okClick(是否勾上)</summary>
	public static void OpenOptionOkCancelBox(string text, string title, OnOKClickParam okClick, OnCancelClickParam cancelClick = null, string optionText = null, NGUIText.Alignment alignment = NGUIText.Alignment.Left, int okCountDown = -1, int cancelCountDown = -1, string customOk = null, string customCancel = null, bool bOptionChecked = false)
	{
		Open(OptionBox(text, title, okClick, cancelClick, optionText, alignment, okCountDown, cancelCountDown, customOk, customCancel, bOptionChecked, false));
	}

	/// <summary>同 OpenOptionOkCancelBox，取消在前、确定在后</summary>
	public static void OpenOptionCancelOkBox(string text, string title, OnOKClickParam okClick, OnCancelClickParam cancelClick = null, string optionText = null, NGUIText.Alignment alignment = NGUIText.Alignment.Left, int okCountDown = -1, int cancelCountDown = -1, string customOk = null, string customCancel = null, bool bOptionChecked = false)
	{
		Open(OptionBox(text, title, okClick, cancelClick, optionText, alignment, okCountDown, cancelCountDown, customOk, customCancel, bOptionChecked, true));
	}

	/// <summary>
	/// Option boxes get no closeClick, so a cancel press calls only cancelClickParam.
	/// </summary>
	private static BoxData OptionBox(string text, string title, OnOKClickParam okClick, OnCancelClickParam cancelClick, string optionText, NGUIText.Alignment alignment, int okCountDown, int cancelCountDown, string customOk, string customCancel, bool bOptionChecked, bool bSwapBtn)
	{
		BoxData data = new BoxData();
		data.text = text;
		data.title = title;
		data.bCancel = true;
		data.bOption = true;
		data.optionText = optionText;
		data.bOptionChecked = bOptionChecked;
		data.bSwapBtn = bSwapBtn;
		data.okClickParam = okClick;
		data.cancelClickParam = cancelClick;
		data.alignment = alignment;
		data.okCountDown = okCountDown;
		data.cancelCountDown = cancelCountDown;
		data.okText = customOk;
		data.cancelText = customCancel;
		return data;
	}

	/// <summary>确定取消框，countDown 秒后自动按确定</summary>
	public static void OpenOKCancelCountDownBox(string text, string title, OnOKClick okClick, OnCancelClick cancelClick, NGUIText.Alignment alignment, int countDown, MessageBoxPriority priority = MessageBoxPriority.None)
	{
		// countDown is passed as okCountDown, so the automatic press is OK.
		OpenOKCancelBox(text, title, okClick, cancelClick, alignment, countDown, priority);
	}

	public static void CloseBox()
	{
		UIManager.CloseUI(UIInfo.MessageBox, false);
	}

	private static void Open(BoxData data)
	{
		GameObject openBox = UIManager.GetUIByUIInfo(UIInfo.MessageBox);
		// Only an active open box is compared; a hidden or unloaded one never blocks a new box.
		if (openBox != null && openBox.activeSelf)
		{
			MessageBoxLogic openLogic = openBox.GetComponent<MessageBoxLogic>();
			// Equal priorities let the new box replace the old one. A new box whose priority has a
			// lower enum value than the open box's is dropped, and none of its callbacks ever run.
			if (openLogic != null && openLogic.m_Data != null && openLogic.m_Data.priority > data.priority)
			{
				return;
			}
		}
		s_Pending = data;
		// UIManager calls OnBoxShow once the UI is ready; s_Pending carries the data from the
		// static call to the instance.
		UIManager.ShowUI(UIInfo.MessageBox, OnBoxShow);
	}

	private static void OnBoxShow(bool bSuccess, object[] param)
	{
		BoxData data = s_Pending;
		// Cleared before use, so a later callback with no new Open has nothing to show.
		s_Pending = null;
		if (!bSuccess || data == null)
		{
			return;
		}
		GameObject box = UIManager.GetUIByUIInfo(UIInfo.MessageBox);
		MessageBoxLogic logic = box != null ? box.GetComponent<MessageBoxLogic>() : null;
		if (logic != null)
		{
			logic.Show(data);
		}
	}

	// ---------------- 显示 ----------------

	private void Show(BoxData data)
	{
		m_Data = data;
		// Stops the countdown left from the replaced content before the new content starts its
		// own.
		CheckAndRemoveTimer(m_nCountDownTimer);
		m_nCountDownTimer = -1;
		UIManager.SetLabel(m_ContentLabel, data.text);
		m_ContentLabel.alignment = data.alignment;
		UIManager.SetLabel(m_TitleLabel, data.title ?? string.Empty);
		// Only OK boxes hide Cancel; the OK button is always shown.
		m_CancelBtn.SetActive(data.bCancel);
		m_Option.SetActive(data.bOption);
		m_OptionCheck.SetActive(data.bOptionChecked);
		UIManager.SetLabel(m_OptionLabel, data.optionText ?? string.Empty);
		m_OKBtn.transform.localPosition = m_OKBtnPos;
		m_CancelBtn.transform.localPosition = m_CancelBtnPos;
		if (data.bSwapBtn)
		{
			Vector3 okPos = m_OKBtn.transform.localPosition;
			m_OKBtn.transform.localPosition = m_CancelBtn.transform.localPosition;
			m_CancelBtn.transform.localPosition = okPos;
		}
		// okCountDown takes precedence: with 5 and 3, the box counts down 5 seconds and then
		// presses OK.
		if (data.okCountDown > 0)
		{
			m_nLeftSeconds = data.okCountDown;
		}
		else if (data.cancelCountDown > 0)
		{
			m_nLeftSeconds = data.cancelCountDown;
		}
		else
		{
			m_nLeftSeconds = 0;
		}
		RefreshBtnLabels();
		if (m_nLeftSeconds > 0)
		{
			// The first tick comes after one second and ticks repeat until the timer is removed;
			// true keeps it running while paused, so the automatic press still happens.
			m_nCountDownTimer = CreateAndAddTimer(1f, 1f, -1, true, OnCountDown);
		}
	}

	private void RefreshBtnLabels()
	{
		// A null or empty custom text falls back to the dictionary's default OK or Cancel string.
		string okText = string.IsNullOrEmpty(m_Data.okText) ? StrDictionary.GetClientDictionaryString(1990001) : m_Data.okText;
		string cancelText = string.IsNullOrEmpty(m_Data.cancelText) ? StrDictionary.GetClientDictionaryString(1990002) : m_Data.cancelText;
		// The seconds suffix goes on the button that will be pressed automatically, for example
		// OK(3).
		if (m_nLeftSeconds > 0 && m_Data.okCountDown > 0)
		{
			okText = okText + "(" + m_nLeftSeconds + ")";
		}
		else if (m_nLeftSeconds > 0 && m_Data.cancelCountDown > 0)
		{
			cancelText = cancelText + "(" + m_nLeftSeconds + ")";
		}
		UIManager.SetLabel(m_OKLabel, okText);
		UIManager.SetLabel(m_CancelLabel, cancelText);
	}

	private void OnCountDown(object param)
	{
		// Decremented before the check: starting from 3, the labels show 2 and then 1, and the
		// third tick presses the button.
		m_nLeftSeconds--;
		if (m_nLeftSeconds > 0)
		{
			RefreshBtnLabels();
			return;
		}
		CheckAndRemoveTimer(m_nCountDownTimer);
		m_nCountDownTimer = -1;
		// Falls back to cancel when only cancelCountDown was set.
		if (m_Data.okCountDown > 0)
		{
			OnOKBtnClick();
		}
		else
		{
			OnCancelBtnClick();
		}
	}

	// ---------------- 按钮 ----------------

	private void OnOKBtnClick()
	{
		BoxData data = m_Data;
		// m_Data is copied to a local first, so the callbacks still get this box's data even if
		// one of them opens a new box and Show replaces m_Data.
		CloseBox();
		if (data == null)
		{
			return;
		}
		if (data.okClick != null)
		{
			data.okClick();
		}
		if (data.okClickParam != null)
		{
			// For option boxes the callback receives the checkbox state as a boxed bool instead of
			// okParam; if both okClick and okClickParam are set, both run.
			data.okClickParam(data.bOption ? (object)data.bOptionChecked : data.okParam);
		}
	}

	private void OnCancelBtnClick()
	{
		BoxData data = m_Data;
		CloseBox();
		if (data == null)
		{
			return;
		}
		if (data.cancelClick != null)
		{
			data.cancelClick();
		}
		if (data.cancelClickParam != null)
		{
			data.cancelClickParam(data.bOption ? (object)data.bOptionChecked : data.cancelParam);
		}
		// closeClick runs only on cancel, after the cancel callbacks.
		if (data.closeClick != null)
		{
			data.closeClick();
		}
	}

	private void OnOptionClick()
	{
		// A click before any Show does nothing.
		if (m_Data == null)
		{
			return;
		}
		// Changes only the stored flag and the check mark; the value reaches a callback only when
		// a button is pressed.
		m_Data.bOptionChecked = !m_Data.bOptionChecked;
		m_OptionCheck.SetActive(m_Data.bOptionChecked);
	}
}
