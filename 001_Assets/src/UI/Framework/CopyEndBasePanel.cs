/// <summary>
/// 副本结算界面（PveCopyEndUI）里各个胜利 / 失败面板的基类：PveCopyEndUI 显示面板时调用 Init 交给它结算消息，
/// 返回按钮的倒计时每秒调用 UpdateReturnBtnCountDownTxt，倒计时到了调用 CountDownEnd，点遮罩调用 MaskOnClck。
/// </summary>
public class CopyEndBasePanel : ComponentBase
{
	/// <summary>所在的结算界面</summary>
	protected PveCopyEndUI m_parent;
	/// <summary>奖励物品的显示方式（Utils.GetBitNumOfItemShowTypeList 取的位标记）</summary>
	protected int bet;

	public virtual void Init(PveCopyEndUI parent, object vObjMsg)
	{
		m_parent = parent;
	}

	public virtual void UpdateReturnBtnCountDownTxt(int counter)
	{
	}

	public virtual void CountDownEnd()
	{
		MaskOnClck();
	}

	public virtual void MaskOnClck()
	{
	}
}
