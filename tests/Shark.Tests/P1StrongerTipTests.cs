using Games.GlobeDefine;
using Shark;
using UnityEngine;
using Xunit;

// The HUD's combat power (PlayerInfoBoardLogic.CombatPowetBtnOnClick) with points to get stronger opens the tip 208
// (TipUILogic): a row for each point of UpAndRedPointManager; a row leads to its window (灵罡技能: the LingGang window).
[Collection("network")]
public class P1StrongerTipTests
{
	[Fact]
	public void TheCombatPowerListsThePointsToGetStrongerAndARowOpensItsWindow()
	{
		World.Enter();
		// the LingGang skill point, as UpAndRedPointManager's check adds it while a skill can be learned
		GameManager.gameManager.UpAndRedPointManager.AddUpAndRedPoint(EUpAndRedPointType.Type_LingGangSkill);
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/CombatPower");
		World.WaitUI(UIInfo.TipUILogic);
		Transform grid = World.Find("TipUILogic/Root/UpGrid").transform;
		GameObject lingGang = null;
		for (int i = 0; i < grid.childCount; i++)
		{
			if (World.Label(grid.GetChild(i).gameObject, "Name") == "灵罡技能")
			{
				lingGang = grid.GetChild(i).gameObject;
			}
		}
		Assert.True(grid.childCount > 1 && lingGang != null);
		Assert.DoesNotContain(grid.GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));
		try
		{
			lingGang.SendMessage("OnClick");
			World.WaitUI(UIInfo.LingGangMainPanel);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LingGangMainPanel);
			UIManager.CloseUI(UIInfo.TipUILogic);
			World.RunFrames(2);
		}
	}
}
