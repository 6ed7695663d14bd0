/*
 * The model is shown while this page is enabled and hidden otherwise; with no FakeObj, every call
 * does nothing.
 */
using Games.FakeObject;

/// <summary>
/// 星魂界面的属性分页：星魂主界面把它的展示模型（FakeObj）交给本页，本页显示时模型显示，离开本页时模型隐藏。
/// </summary>
public class StarSoulAttrUILogic : ComponentBase
{
	public FakeObject FakeObj = null;

	public override void OnEnable()
	{
		if (FakeObj != null)
		{
			FakeObj.ShowFakeObj();
		}
	}

	public override void OnDisable()
	{
		if (FakeObj != null)
		{
			FakeObj.HideFakeObj();
		}
	}

	/// <summary>
	/// Hides the model through OnDisable first, then returns whatever base.OnComponentHide returns.
	/// </summary>
	public override bool OnComponentHide()
	{
		OnDisable();
		return base.OnComponentHide();
	}
}
