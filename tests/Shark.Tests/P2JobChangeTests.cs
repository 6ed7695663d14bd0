using System.Linq;
using UnityEngine;
using Xunit;

// The job change: the job-change token's item tip (button logic 1200) at the role's level 35 shows tip 37020; a role of
// level 350 past its third change opens the job-change window (243) on its fourth change (the twelve soul grids lit,
// the level reached); its button sends CG_OpenHunGe_Ask and the answer shows tip 98112.
[Collection("network")]
public class P2JobChangeTests
{
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";
	const string Four = "ChangeJobUI/AllPanel/ChangeJob_4/Normal/LeftInfo/";

	static void ClickToken()
	{
		World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == 101000013)
			.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
	}

	[Fact]
	public void TheTokenOpensTheFourthChange()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level, job = pool.ChangeJobId;
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			ClickToken();
			Assert.True(World.TipShown(37020));

			// a role of level 350 past three changes (set as data)
			pool.AttrData.Level = 350;
			pool.ChangeJobId = pool.AttrData.MenPai + 3;
			UIManager.CloseUI(UIInfo.BAG);
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			ClickToken();
			World.WaitUI(UIInfo.ChangeJobUI);
			Assert.Equal("逍遥·三转", World.Label(Four + "JobTip/OldJob"));
			Assert.Equal("逍遥·四转", World.Label(Four + "JobTip/NowJob"));
			Assert.Contains("12/12", World.Label(Four + "ChangeJobInfo/Info/1/Label2"));
			World.Click(Four + "ChangeJobInfo/Btn");
			Assert.Contains("\"Type\":2", World.Sent("CG_OpenHunGe_Ask"));
			Assert.True(World.TipShown(98112));
		}
		finally
		{
			pool.AttrData.Level = level;
			pool.ChangeJobId = job;
			UIManager.CloseUI(UIInfo.ChangeJobUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
