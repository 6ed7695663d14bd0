using UnityEngine;
using Xunit;

// The character window (77, UIBagCtrl) as the player opens it from the HUD's head: its attribute page shows the main
// player's name, level, exp and HP from the server's data; opening it asks the server for the titles and achievements.
// Another player: the skill bar's target button selects a hostile player near by, the HUD's target board shows it and
// its head asks the server for the player's details, which the info panel shows; its detail button opens the other
// player's attribute window (68, OtherPlayerPropertyUILogic), which asks for the player's face.
[Collection("network")]
public class P2PlayerInfoTests
{
	const string Standard = "BAG/AtrBagPanel/RightAnchor/AttGroup/Standard/";

	[Fact]
	public void TheHeadOpensTheCharacterWindowOnItsAttributePage()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		Assert.Contains("CG_RequestTitle", World.Sent("CG_RequestTitle"));
		World.RunFrames(5);

		PlayerData role = GameManager.gameManager.PlayerDataPool;
		Assert.Equal("Lanxi", World.Label(Standard + "Name/Value"));
		Assert.Equal(role.AttrData.Level + "级", World.Label(Standard + "Level/Value"));
		Assert.Equal("5000", World.Label(Standard + "Hp/Value"));
		Assert.DoesNotContain(World.Find(Standard + "Atk").GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));
		Assert.Equal(StrDictionary.GetClientDictionaryString(2003171), World.Label("BAG/TitleName"));
		Assert.Equal("角色", World.Label("BAG/UICommonTitle/Title"));

		World.Click("BAG/UICommonTitle/Close");
		Assert.Null(World.UI(UIInfo.BAG));
	}

	// A raised role (the README's levels 45 ... 300): the level-up label shows the level, and the HUD's exp bar, redrawn
	// on the base data a scene's entering sends, reads the level's row of FB_LevelExp (10000 + level).
	[Fact]
	public void ARaisedRolesLevelShowsAndItsExpIsRead()
	{
		World.Enter();
		int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (type == LogType.Exception || (type == LogType.Error && (text.Contains("Exception") || text.StartsWith("ShowUI")))) errors.Add(text); };
		Application.logMessageReceived += keep;
		try
		{
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":100,\"ExpLeft\":0}");
			World.WaitUI(UIInfo.LevelUpLabel);
			Assert.Equal("Lv.100", World.Label("LevelUpLabel/Level"));
			World.Send("GC_UserBaseData {\"Exp\":1200}");
			Assert.Empty(errors);
		}
		finally
		{
			Application.logMessageReceived -= keep;
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":" + level + ",\"ExpLeft\":0}");
		}
	}

	[Fact]
	public void TheHeadInAnArenaSceneShowsItsTipInstead()
	{
		World.Enter();
		PlayerData role = GameManager.gameManager.PlayerDataPool;
		int scene = role.CurSceneClassId;
		role.CurSceneClassId = 600;
		try
		{
			World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
			Assert.True(World.TipShown(99115));
			Assert.Null(World.UI(UIInfo.BAG));
		}
		finally
		{
			role.CurSceneClassId = scene;
		}
	}

	[Fact]
	public void TheTargetBoardsHeadShowsTheOtherPlayersInfo()
	{
		World.Enter();
		// a player of another camp beside the role, and a PK mode in which players may be targets
		World.Send("GC_CREATE_PLAYER {\"serverId\":3,\"guid\":100009,\"sceneClass\":10,\"posX\":10.5,\"posZ\":20.0,\"name\":\"Yunhe\",\"nMenPai\":20,\"nLevel\":40,\"nCamp\":2,\"ClothModelID\":3}");
		World.Send("GC_ChangePkModel {\"Result\":0,\"PkModelId\":4,\"IsNoTips\":true}");
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/BtnGrid/SelectTarget");
			Assert.Contains("\"ObjId\":3", World.Sent("CG_SelectTarget"));
			Assert.True(World.RunUntil(() => World.Find("UI_MainUI/Top/TargetPlayerUI/Board/Name") != null));
			Assert.Equal("Yunhe", World.Label("UI_MainUI/Top/TargetPlayerUI/Board/Name"));
			World.Click("UI_MainUI/Top/TargetPlayerUI/Board/Head");
			Assert.Contains("\"Guid\":100009", World.Sent("CG_CheckOtherPlayerInfo"));
			World.WaitUI(UIInfo.PlayerDetail);
			Assert.Equal("Lv.40", World.Label("PlayerInfoDlog/Panel/Level"));
			Assert.Equal("12345", World.Label("PlayerInfoDlog/Panel/Combat"));
			// the detail: the other player's attribute window (68) on the server's data
			World.Click("PlayerInfoDlog/Panel/DetailBtn");
			World.WaitUI(UIInfo.OtherPlayerPropertyUILogic);
			Assert.Equal("Yunhe", World.Label("OtherPlayerPropertyUILogic/Info/Name"));
			Assert.Equal("真武", World.Label("OtherPlayerPropertyUILogic/Info/Job"));
			Assert.Equal("8000", World.Label("OtherPlayerPropertyUILogic/Standard/Hp/Value"));
			Assert.DoesNotContain(World.Find("OtherPlayerPropertyUILogic").GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));
			Assert.Contains("\"Guid\":100009", World.Sent("CG_RequestPlayerFaceInfo"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.OtherPlayerData.KneadFaceData != null)); // its model's face
		}
		finally
		{
			UIManager.CloseUI(UIInfo.OtherPlayerPropertyUILogic);
			UIManager.CloseUI(UIInfo.PlayerDetail);
			World.Send("GC_DELETE_OBJ {\"serverId\":3}");
			World.Send("GC_ChangePkModel {\"Result\":0,\"PkModelId\":0,\"IsNoTips\":true}");
		}
	}
}
