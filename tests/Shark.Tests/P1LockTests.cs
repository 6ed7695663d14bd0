using Xunit;

// A HUD button of a function not yet open carries FunctionOpen's lock: the mission tracker's inheritance button
// (function 503, closed for the role) is covered by Lock_503, whose click shows the function's LockedTipsID.
[Collection("network")]
public class P1LockTests
{
	[Fact]
	public void ALockedHudButtonShowsItsFunctionsTip()
	{
		World.Enter();
		const string Inherit = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/MissionRoot/Inherit";
		World.Click(Inherit + "/Lock_503");
		Assert.True(World.TipShown(30050045));
	}
}
