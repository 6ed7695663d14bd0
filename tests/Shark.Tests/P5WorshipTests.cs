using System;
using Games.LogicObj;
using UnityEngine;
using Xunit;

// Worship (MoBai): the king statue the server places on entering (NPC 601 with king data) is selected (CG_SelectTarget);
// the server's answer puts the HUD's worship panel on, and in the king's activity time (the server's clock set to noon)
// the bullet window 300 opens and asks the kings' messages (CG_KingMessage_Ask Type 5). The panel's Look below level 110
// shows tip 14512; at 110 it opens the worship window 298 with the king and his message board; an empty message shows
// tip 2100000, a quick message goes to the server (Type 3) and comes back on the board. The flower (CG_KingMoBai_Ask)
// counts the role's flowers (1/2).
[Collection("network")]
public class P5WorshipTests
{
	const string Panel = "UI_MainUI/BottomRight/MenuPanel/MoBai/Panel/";
	const string King = "GC_CREATE_NPC {\"serverId\":601,\"sceneInst\":0,\"sceneClass\":10,\"dataId\":1010,\"posX\":12.0,\"posZ\":18.0,\"name\":\"王城城主\",\"KingData\":{\"Guid\":100021,\"Name\":\"Tianxing\",\"GuildName\":\"天剑门\",\"ClothAvatarUnit\":{\"Id\":-1}}}";

	[Fact]
	public void TheKingStatueOpensTheWorshipAndBulletWindowsWhoseMessagesGoToTheServer()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		Obj_MainPlayer me = ObjManager.Instance.MainPlayer;
		int level = pool.AttrData.Level;
		DateTime noon = DateTime.Now.Date.AddHours(12);
		World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + noon.Ticks / TimeSpan.TicksPerMillisecond + "}");
		try
		{
			Obj_NPC king = ObjManager.Instance.FindObjCharacterInScene(601) as Obj_NPC;
			Assert.NotNull(king);
			me.OnSelectTarget(king);
			Assert.Contains("\"ObjId\":601", World.Sent("CG_SelectTarget"));
			Assert.True(World.RunUntil(() => pool.IsOpenMoBaiPanel));
			World.WaitUI(UIInfo.DanMuUILogic);
			Assert.Contains("\"Type\":5", World.Sent("CG_KingMessage_Ask"));
			World.Click(Panel + "Look");
			Assert.True(World.TipShown(14512));

			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":110,\"ExpLeft\":0}");
			Assert.True(World.RunUntil(() => pool.AttrData.Level == 110));
			World.Click(Panel + "Look");
			GameObject win = World.WaitUI(UIInfo.KingMoBaiUILogic);
			Assert.Contains("\"Type\":5", World.Sent("CG_KingMessage_Ask"));
			Assert.Equal("Tianxing", World.Label(win, "King/PlayerName"));
			Transform board = win.transform.Find("Msg/ScrollView/Table");
			Assert.True(World.RunUntil(() => board.childCount == 2));
			Assert.Equal("Mochou", board.GetChild(1).Find("Name").GetComponent<UILabel>().text);
			World.Click(win, "MoBaiBtn");
			Assert.True(World.TipShown(2100000));
			World.Click(win, "QuickBtn");
			World.Click(win, "QuickMsg/Root/Msg3");
			World.Click(win, "MoBaiBtn");
			string ask = World.Sent("CG_KingMessage_Ask");
			Assert.Contains("\"Type\":3", ask);
			Assert.Contains("\"KingGuid\":100021", ask);
			Assert.True(World.RunUntil(() => board.childCount == 3));

			World.Click(Panel + "Flower");
			Assert.Contains("\"KingGuid\":100021", World.Sent("CG_KingMoBai_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Panel + "Flower/Count") == "[FBFFFF]1/[5FFFB9]2"));
			Assert.True(World.TipShown(2003126));
		}
		finally
		{
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
			World.Send("Msg_Pong {\"send_ping_time\":" + ServerTimeHelper.CurLocalTime + ",\"send_pong_time\":" + ServerTimeHelper.CurLocalTime + "}");
			World.Send("GC_MoBaiSkillCD_Ret {\"Type\":0,\"FlowerCount\":0}");
			CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillPanel);
			World.Send("GC_DELETE_OBJ {\"serverId\":601}");
			World.Send(King);
			World.RunUntil(() => pool.AttrData.Level == level && UIManager.GetUIByUIInfo(UIInfo.KingMoBaiUILogic) == null
				&& UIManager.GetUIByUIInfo(UIInfo.DanMuUILogic) == null && ObjManager.Instance.FindObjCharacterInScene(601) != null);
		}
	}
}
