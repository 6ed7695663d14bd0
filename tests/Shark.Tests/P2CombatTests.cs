using Xunit;

// The HUD's skill bar: a skill button sends the main player's use-skill request and shows the server's answer; a skill
// whose function is not open shows its tip and sends nothing.
[Collection("network")]
public class P2CombatTests
{
	const string Skills = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/Skill/";

	[Fact]
	public void ASkillButtonSendsTheUseSkillRequestAndShowsTheServersAnswer()
	{
		World.Enter();
		Assert.Equal("1102001", World.Label(Skills + "Skill1/SkillId"));
		World.Click(Skills + "Skill1");
		Assert.Contains("\"skillId\":1102001", World.Sent("CG_SKILL_USE"));
		// the reply file's answer: out of range
		Assert.True(World.TipShown(12115));
	}

	[Fact]
	public void ASkillWhoseFunctionIsClosedShowsItsTip()
	{
		World.Enter();
		byte[] before = GameManager.gameManager.PlayerDataPool.FunctionOpen;
		try
		{
			// the server closes function 140, which the skill bar's first skill button waits for
			byte[] closed = (byte[])before.Clone();
			closed[140 / 8] = (byte)(closed[140 / 8] & ~(1 << (140 % 8)));
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(closed) + "\"}");
			World.Click(Skills + "Skill1");
			Assert.True(World.TipShown(1662379));
		}
		finally
		{
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(before) + "\"}");
		}
	}
}
