/// <summary>
/// 带自身参数回调的按钮：点击时和 UIButton 一样执行 onClick，另外回调 onClickObj(本按钮)，
/// 同一个回调可以处理一组按钮（分页按钮等）。
/// </summary>
public class ProUIButton : UIButton
{
	/// <summary>
	/// Listeners receive the clicked button itself, so one handler can tell which button in a group
	/// fired.
	/// </summary>
	public delegate void OnClickObj(ProUIButton button);

	public OnClickObj onClickObj;

	void OnClick()
	{
		// If another button's click is still in progress, or this button is disabled, both onClick
		// and onClickObj are skipped.
		if (current != null || !isEnabled)
		{
			return;
		}
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			// current is cleared in finally, so a throwing onClick handler cannot block every
			// later click; onClickObj runs only after current is cleared.
			current = null;
		}
		if (onClickObj != null)
		{
			onClickObj(this);
		}
	}
}
