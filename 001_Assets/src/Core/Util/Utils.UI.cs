/// <summary>
/// Utils for NGUI widgets: a button's click handler set or taken away.
/// </summary>
public partial class Utils
{
	// the button runs only this handler when clicked
	public static void RegistButtonOnClickEnvent(UIButton button, EventDelegate.Callback callback)
	{
		if (button == null)
		{
			return;
		}
		button.onClick.Clear();
		button.onClick.Add(new EventDelegate(callback));
	}

	public static void RemoveButtonOnClickEnvent(UIButton button)
	{
		if (button == null)
		{
			return;
		}
		button.onClick.Clear();
	}
}
