using UnityEngine;
using Xunit;

// The create panel's own checks of the name before CG_CreateChar goes out (CreateRoleUILogic.OnEnterBtnOnClick):
// a name of digits only shows tip 2460, a name with '[' or ']' tip 11304; neither is sent, the panel puts a random
// name in its place (and would create with it after its three-second countdown).
[Collection("network")]
public class P1CreateRoleTests
{
	[Fact]
	public void ANameOfDigitsOrWithBracketsShowsItsTipAndIsNotSent()
	{
		World.Enter();
		GameManager.gameManager.BackToLogin();
		GameObject login = null;
		Assert.True(World.RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(160);
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		GameObject roles = World.WaitUI(UIInfo.SelCharCreateSelectRoot);
		World.Sent("Msg_CS_Ask_Login");
		World.Click(roles, "SelectPanel/CreateBtn");
		World.RunFrames(5);
		UIInput name = roles.transform.Find("CreatePanel/Bottom/NameInput").GetComponent<UIInput>();

		name.value = "12345";
		World.Click(roles, "CreatePanel/Bottom/EnterBtn");
		Assert.True(World.TipShown(2460));
		Assert.NotEqual("12345", name.value);

		name.value = "Qing[yun]";
		World.Click(roles, "CreatePanel/Bottom/EnterBtn");
		Assert.True(World.TipShown(11304));
		Assert.NotEqual("Qing[yun]", name.value);

		// back to login before the countdown runs out: nothing was sent for the refused names
		GameManager.gameManager.BackToLogin();
		Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_CreateChar "));
		// back into the world for the tests after this one
		World.Enter();
	}
}
