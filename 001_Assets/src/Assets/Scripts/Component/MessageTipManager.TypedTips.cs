/// <summary>
/// 带类型的文字飘字：nType 记入 CacheTipInfo.Type（2 是普通文字提示，同一句 2 秒内只飘一次；
/// 其它类型每次都飘），bColor 时文字用醒目的橙色（与 CsShowTip 相同）。
/// </summary>
public partial class MessageTipManager
{
	public static void ShowTips(string strCon, int nType, bool bColor)
	{
		GameManager.gameManager.MessagtTipManager.ShowTypedTip(strCon, nType, bColor);
	}

	public void ShowTypedTip(string strTips, int nType, bool bColor)
	{
		string strMsg = bColor ? "[e97500]" + strTips : strTips;
		CacheTipInfo vInfo = new CacheTipInfo(null, -1, strMsg, 0, nType);
		m_lstCachedTips.Enqueue(vInfo);
	}
}
