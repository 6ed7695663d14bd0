using Shark;
using Xunit;

// The siege (伐魔窟, Boss 攻城), as the player reaches it: the cross-server window (385, the top-right menu's KuaFu item)
// has its tab 6 (DorveraFaMoKu, sub-panel 5007), which asks CG_GetGongChengBossInfo_Ask and shows the boss's attributes
// the server answers; its enter button (level 351 and up) sends CG_RequestGoToWorldBoss {1000} and the server moves the
// role into 伐魔窟 (601) with its two totems (server group points), where the HUD's siege panel shows the server's GC_BossGongChengInfo; GC_BossGongChengEnd opens
// the end window's siege page, whose click leaves.
[Collection("network")]
public class P7SiegeTests
{
	const string KuaFuItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/KuaFu";
	const string Page = "WorldServerUI/MainPanel/DorveraFaMoKu/";
	const string Stage = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/WorldBossPanel/DorveraFaMoKu/";

	static void OpenTab(int tab, string page)
	{
		World.Click(KuaFuItem);
		Assert.NotNull(World.WaitUI(UIInfo.WorldServerUI));
		Assert.True(World.RunUntil(() => World.Find("WorldServerUI/Tabs/Grid") != null && World.Find("WorldServerUI/Tabs/Grid").transform.childCount == 7));
		World.Drain();
		World.Find("WorldServerUI/Tabs/Grid").transform.GetChild(tab).gameObject.SendMessage("OnClick");
		Assert.True(World.RunUntil(() => World.Find(page) != null));
	}

	static void Close()
	{
		UIManager.AddCacheUIInfoToUI(UIInfo.WorldServerUI, 0);
		UIManager.CloseUI(UIInfo.WorldServerUI);
		Assert.True(World.RunUntil(() => World.UI(UIInfo.WorldServerUI) == null));
	}

	[Fact]
	public void TheSiegeTabShowsTheBossAndItsEnterLeadsToTheSiegeAndItsEnd()
	{
		World.Enter();
		BaseAttr attr = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;
		int level = attr.Level;
		try
		{
			OpenTab(6, Page + "EnterBtn");
			World.Sent("CG_GetGongChengBossInfo_Ask");
			Assert.True(World.RunUntil(() => World.Label(Page + "BossLevel") == "[i]Lv.400"));
			Assert.Equal("伐魔窟魔尊", World.Label(Page + "BossName"));
			Assert.Equal("每周六、日20:00-21:00", World.Label(Page + "Tips"));
			World.Click(Page + "BossDataBtn");
			Assert.Equal("52000000", World.Label(Page + "BossInfo/Attr/Hp/Value"));
			Assert.Equal("6000", World.Label(Page + "BossInfo/Attr/Miss/Value"));
			attr.Level = 351;
			World.Click(Page + "EnterBtn");
			Assert.Equal("CG_RequestGoToWorldBoss {\"BossId\":1000}", World.Sent("CG_RequestGoToWorldBoss"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 601 && World.UI(UIInfo.LoadingWindow) == null, 30));
			// the siege's two totems (GC_Create_GroupPoint with the move): server points, found by the owner change
			Assert.True(World.RunUntil(() => ObjManager.Instance.FindObjInScene(7002) is Games.LogicObj.Obj_GroupPoint));
			Games.LogicObj.Obj_GroupPoint totem = (Games.LogicObj.Obj_GroupPoint)ObjManager.Instance.FindObjInScene(7001);
			Assert.Contains(100002, ((Games.LogicObj.Obj_GroupPoint)ObjManager.Instance.FindObjInScene(7002)).Owner);
			World.Send("GC_GroupPointOwnerChange {\"ObjId\":7001,\"OwnerList\":[100001]}");
			Assert.True(World.RunUntil(() => totem.Owner.Contains(100001)));
			// in the siege: the HUD's siege panel shows the server's state
			World.Send("GC_BossGongChengInfo {\"NormalBossCount\":3,\"SmallBossCount\":5,\"ImpactCount\":2,\"MyDamage\":1234567,\"BossHp\":60}");
			Assert.True(World.RunUntil(() => World.Label(Stage + "BossHp") == "60/100", 10));
			Assert.Equal("123.45万", World.Label(Stage + "Damage"));
			Assert.Equal("20%", World.Label(Stage + "Desc"));
			// the server's end: the end window's siege page counts down; a click on the window leaves
			World.Send("GC_BossGongChengEnd {\"MyRank\":3,\"Damage\":1234567,\"IsTimeOut\":false}");
			Assert.NotNull(World.WaitUI(UIInfo.PveCopyEndUI));
			Assert.True(World.RunUntil(() => World.Label("PveCopyEndUI/MainPanel/FaMoKuWin/Exit") == "返回(10)"));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			attr.Level = level;
			World.Send("GC_BossGongChengInfo {\"NormalBossCount\":0,\"SmallBossCount\":0,\"ImpactCount\":0,\"MyDamage\":0,\"BossHp\":0}");
			UIManager.CloseUI(UIInfo.PveCopyEndUI);
			Close();
			World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && World.UI(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
		}
	}

	// Below level 351 the enter shows tip 8548 and sends nothing; the 太初古矿 tab (4) lists FB_WorldBoss's class-13 bosses.
	[Fact]
	public void BelowLevel351TheEnterShowsItsTipAndAsksNothing()
	{
		World.Enter();
		try
		{
			OpenTab(4, "WorldServerUI/MainPanel/TaiChuGuKuang/Grid/1302");
			Assert.NotNull(World.Find("WorldServerUI/MainPanel/TaiChuGuKuang/Grid/1301"));
			World.Find("WorldServerUI/Tabs/Grid").transform.GetChild(6).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Page + "EnterBtn") != null));
			World.Drain();
			World.Click(Page + "EnterBtn");
			Assert.True(World.TipShown(8548, ""));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_RequestGoToWorldBoss"));
		}
		finally
		{
			Close();
		}
	}
}
