using Xunit;

// Auto-combat: the skill bar's auto-combat button (function 51 open) turns the role's auto-combat on (its On mark shows)
// and picks the nearest target (CG_SelectTarget); a second click turns it off again.
[Collection("network")]
public class P2AutoCombatTests
{
	const string Auto = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/AutoCombat";

	[Fact]
	public void TheAutoCombatButtonTurnsAutoCombatOnAndOff()
	{
		World.Enter();
		try
		{
			World.Drain();
			World.Click(Auto);
			Assert.True(World.RunUntil(() => GameManager.gameManager.IsAutoCombat));
			Assert.Contains("ObjId", World.Sent("CG_SelectTarget"));
			Assert.True(World.RunUntil(() => World.Find(Auto + "/On") != null));
			// while it fights, the HUD's exp notice (ShowExpLogic) reads the level's row of FB_ActivityBonus each frame
			var errors = new System.Collections.Generic.List<string>();
			UnityEngine.Application.LogCallback keep = (text, stack, type) => { if (text.Contains("Exception")) errors.Add(text); };
			UnityEngine.Application.logMessageReceived += keep;
			World.RunFrames(3);
			UnityEngine.Application.logMessageReceived -= keep;
			Assert.Empty(errors);
			World.Click(Auto);
			Assert.True(World.RunUntil(() => !GameManager.gameManager.IsAutoCombat));
			Assert.True(World.RunUntil(() => World.Find(Auto + "/Off") != null));
		}
		finally
		{
			if (GameManager.gameManager.IsAutoCombat)
				ObjManager.Instance.MainPlayer.LeaveAutoCombat();
		}
	}
}
