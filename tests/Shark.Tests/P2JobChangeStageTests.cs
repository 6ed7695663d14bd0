using System.Linq;
using UnityEngine;
using Xunit;

// The first three job changes' stage page: a role of level 350 on its third change (set as data: the token's tip opens
// the window only past three changes) whose last stage's missions are done (the server's pushes) sees the stage page;
// the skip button with too little YuanBao opens the recharge tip; the finish button sends CG_NextChangeJobStage_Ask
// and the answer (GC_ActiveChangeJob) moves the window to the fourth change.
[Collection("network")]
public class P2JobChangeStageTests
{
	const string Main = "ChangeJobUI/AllPanel/Main/Right/";

	[Fact]
	public void TheStagePageFinishesTheThirdChange()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level, job = pool.ChangeJobId;
		try
		{
			pool.AttrData.Level = 350;
			pool.ChangeJobId = pool.AttrData.MenPai + 3;
			pool.ProcessingChangeJobLevel = 3;
			pool.ProcessingChangeJobStage = 2301;
			World.Send("GC_AddMission {\"missionUnit\":{\"MissionId\":9302,\"State\":1,\"Flag\":0,\"Param\":[0]}}");
			World.Send("GC_Sync_MissionCommitFlag {\"MissionId\":9301,\"commited\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.IsHaveMission(9302)
				&& GameManager.gameManager.MissionManager.IsMissionHaveDone(9301)));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemId == 101000013).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangeJobUI);
			Assert.Equal("逍遥·二转", World.Label(Main + "Title/OldName"));
			Assert.Equal("逍遥·三转", World.Label(Main + "Title/NewName"));
			Assert.Equal("觉醒试炼·三转·觉醒", World.Label(Main + "Stage/Finish/Title"));

			World.Click(Main + "Btns/BtnSkip");
			World.Click("MessageBox/OKBtn");
			Assert.NotNull(World.WaitUI(UIInfo.TipRecharge));
			UIManager.CloseUI(UIInfo.TipRecharge);

			World.Click(Main + "Btns/BtnFinish");
			Assert.Contains("\"MissionId\":9302", World.Sent("CG_NextChangeJobStage_Ask"));
			Assert.True(World.RunUntil(() => pool.ProcessingChangeJobLevel == 4));
			Assert.Equal("逍遥·四转", World.Label("ChangeJobUI/AllPanel/ChangeJob_4/Normal/LeftInfo/JobTip/NowJob"));
		}
		finally
		{
			pool.AttrData.Level = level;
			pool.ChangeJobId = job;
			pool.ProcessingChangeJobLevel = 4;
			pool.ProcessingChangeJobStage = 0;
			World.Send("GC_DelMission {\"missionId\":9302}");
			World.Send("GC_Sync_MissionCommitFlag {\"MissionId\":9301,\"commited\":false}");
			UIManager.CloseUI(UIInfo.TipRecharge);
			UIManager.CloseUI(UIInfo.ChangeJobUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
