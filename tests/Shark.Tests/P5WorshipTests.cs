using Games.LogicObj;
using UnityEngine;
using Xunit;

// Worship (MoBai): the king statue the server creates (an NPC with king data) is selected (CG_SelectTarget); the
// server's answer puts the HUD's worship panel on. Its flower below level 110 shows tip 14512; at 110 it throws a
// flower at the king (CG_KingMoBai_Ask, Type 0): the answer counts the role's flowers (1/2) and shows tip 2003126.
[Collection("network")]
public class P5WorshipTests
{
	const string Panel = "UI_MainUI/BottomRight/MenuPanel/MoBai/Panel/";

	[Fact]
	public void SelectingTheKingShowsTheWorshipPanelWhoseFlowerGoesToTheServer()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		Obj_MainPlayer me = ObjManager.Instance.MainPlayer;
		int level = pool.AttrData.Level;
		World.Send("GC_CREATE_NPC {\"serverId\":601,\"sceneInst\":0,\"sceneClass\":10,\"dataId\":1010,\"posX\":12.0,\"posZ\":18.0,\"name\":\"王城城主\",\"KingData\":{\"Guid\":100021,\"Name\":\"Tianxing\",\"GuildName\":\"天剑门\"}}");
		try
		{
			Obj_NPC king = null;
			Assert.True(World.RunUntil(() => (king = ObjManager.Instance.FindObjCharacterInScene(601) as Obj_NPC) != null));
			me.OnSelectTarget(king);
			Assert.Contains("\"ObjId\":601", World.Sent("CG_SelectTarget"));
			Assert.True(World.RunUntil(() => pool.IsOpenMoBaiPanel));
			Assert.Equal("[FBFFFF]0/[5FFFB9]2", World.Label(Panel + "Flower/Count"));
			World.Click(Panel + "Flower");
			Assert.True(World.TipShown(14512));

			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":110,\"ExpLeft\":0}");
			Assert.True(World.RunUntil(() => pool.AttrData.Level == 110));
			World.Click(Panel + "Flower");
			string ask = World.Sent("CG_KingMoBai_Ask");
			Assert.Contains("\"Type\":0", ask);
			Assert.Contains("\"KingGuid\":100021", ask);
			Assert.True(World.RunUntil(() => World.Label(Panel + "Flower/Count") == "[FBFFFF]1/[5FFFB9]2"));
			Assert.True(World.TipShown(2003126));
			World.Click(Panel + "Bomb");
			Assert.Contains("\"Type\":1", World.Sent("CG_KingMoBai_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Panel + "Bomb/Count") == "[FBFFFF]1/[5FFFB9]3"));
		}
		finally
		{
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
			World.Send("GC_DELETE_OBJ {\"serverId\":601}");
			CEventManager.Instance.FireEvent(EEventType.Event_ShowSkillPanel);
			World.RunUntil(() => pool.AttrData.Level == level && ObjManager.Instance.FindObjCharacterInScene(601) == null);
		}
	}
}
