/*
 * Prompt dialog whose tip text and VIP level live in static fields. OnOpenUI can store them
 * whether or not an instance is alive, and the instance shows them in OnEnable through Refresh.
 */
using UnityEngine;

/// <summary>
/// 充值提示框：打开时的参数是提示文字和需要的 VIP 等级（UIManager.ShowUI(UIInfo.TipRecharge, TipRecharge.OnOpenUI, new object[] { 文字, VIP等级 })）。
/// 文字显示在 m_lstLabel[0]，VIP 等级在 m_lstLabel[1]；确认（m_lstUIButton[0]）打开充值界面，取消（m_lstUIButton[1]）关掉。
/// </summary>
public class TipRecharge : ComponentBase
{
	/// <summary>
	/// Set by the most recent Awake; OnDestroy clears it only while it still points at this
	/// instance.
	/// </summary>
	private static TipRecharge m_Instance;
	private static string m_strTip = "";
	private static int m_nVipLevel = 0;

	private UILabel m_TipLabel;
	private UILabel m_VipLabel;

	public static string TipText
	{
		get { return m_strTip; }
	}

	public static int VipLevel
	{
		get { return m_nVipLevel; }
	}

	public override void Awake()
	{
		base.Awake();
		m_Instance = this;
		AttributeList attrList = GetAttrList();
		// Without an attribute list, the labels and buttons stay unassigned, and Refresh then
		// writes nothing.
		if (attrList == null)
		{
			return;
		}
		if (attrList.m_lstLabel.Count > 0)
		{
			m_TipLabel = attrList.m_lstLabel[0];
		}
		if (attrList.m_lstLabel.Count > 1)
		{
			m_VipLabel = attrList.m_lstLabel[1];
		}
		if (attrList.m_lstUIButton.Count > 0 && attrList.m_lstUIButton[0] != null)
		{
			UIEventListener.Get(attrList.m_lstUIButton[0].gameObject).onClick = OnClickRecharge;
		}
		if (attrList.m_lstUIButton.Count > 1 && attrList.m_lstUIButton[1] != null)
		{
			UIEventListener.Get(attrList.m_lstUIButton[1].gameObject).onClick = OnClickClose;
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		Refresh();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}

	public static void OnOpenUI(bool bSuccess, object[] param)
	{
		if (!bSuccess)
		{
			return;
		}
		// Both values are reassigned on every successful open, so an open without param resets
		// them to empty text and level 0. A failed open keeps the previous values.
		m_strTip = param != null && param.Length > 0 && param[0] != null ? param[0].ToString() : "";
		// Only a boxed int is accepted: a long 3 or the string "3" gives 0.
		m_nVipLevel = param != null && param.Length > 1 && param[1] is int ? (int)param[1] : 0;
		if (m_Instance != null)
		{
			m_Instance.Refresh();
		}
	}

	private void Refresh()
	{
		if (m_TipLabel != null)
		{
			m_TipLabel.text = m_strTip;
		}
		if (m_VipLabel != null)
		{
			// Level 3 shows as "VIP3".
			m_VipLabel.text = "VIP" + m_nVipLevel;
		}
	}

	private void OnClickRecharge(GameObject go)
	{
		UIManager.CloseUI(UIInfo.TipRecharge);
		UIManager.ShowUI(UIInfo.Recharge);
	}

	private void OnClickClose(GameObject go)
	{
		UIManager.CloseUI(UIInfo.TipRecharge);
	}
}
