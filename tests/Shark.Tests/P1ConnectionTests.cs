using Shark;
using Xunit;

// The server's kick (GC_KickMe_Ret, Del_For_Error) drops the connection and shows the disconnect window
// (ConnectError_UI 106, OfflineUILogic): its reconnect button connects again with the login's session
// (CG_ReconnectWithSession) and the window closes; its other button goes back to the login window.
[Collection("network")]
public class P1ConnectionTests
{
	[Fact]
	public void AKickShowsTheDisconnectWindowWhoseButtonsReconnectOrGoBackToLogin()
	{
		World.Enter();
		try
		{
			World.Send("GC_KickMe_Ret {\"reason\":\"Del_For_Error\"}");
			World.WaitUI(UIInfo.ConnectError_UI);
			Assert.False(NetWorkHelper.Instance.IsConnected);
			World.Click("ConnectError_UI/ReconnectBtn");
			Assert.Contains("session-7001-1", World.Sent("CG_ReconnectWithSession"));
			Assert.True(World.RunUntil(() => NetworkSystem.Instance.IsLogin && UIManager.GetUIByUIInfo(UIInfo.ConnectError_UI) == null));

			World.Send("GC_KickMe_Ret {\"reason\":\"Del_For_Error\"}");
			World.WaitUI(UIInfo.ConnectError_UI);
			World.Click("ConnectError_UI/BackBtn");
			Assert.True(World.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LogOnUI) != null, 30));
		}
		finally
		{
			World.Enter();
		}
	}
}
