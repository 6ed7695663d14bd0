using Xunit;

// Blood: the skill bar's blood-awaken button (function 60) checks the scene first; the city (FB_SceneClass row 10,
// no CanBloodAwake) forbids awakening, so the click shows its tip and sends nothing.
[Collection("network")]
public class P4BloodTests
{
	[Fact]
	public void TheBloodButtonInASceneThatForbidsAwakeningShowsItsTip()
	{
		World.Enter();
		World.Drain();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/BloodBtn");
		Assert.True(World.TipShown(1662382));
		Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_ActiveBloodAwaken_Ask "));
	}
}
