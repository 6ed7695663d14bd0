using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// 乾坤夺宝 (DorveraKunDuoBaoUI, EUIID 2055): the server's activity on entering (GC_DorveraKunDuoBao) puts the top-right
// activity menu's 4455 in; it opens the wheel (3500 points: one draw). The draw sends CG_DorveraKunDuoBao 2, the wheel
// stops on the server's cell and the claim (3) marks it drawn; the next, 500 points short of one, shows its tip and sends nothing.
[Collection("network")]
public class P7KunDuoBaoTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot";
	const string Win = "UIID_DorveraKunDuoBao";
	const string Entered = "{\"Type\":1,\"ActStartTime\":639028224000000000,\"ActEndTime\":640290528000000000,"
		+ "\"ActContinueTime\":640291392000000000,\"DuoBaoData\":{\"RewList\":[],\"Integral\":3500,\"FunIntegralCount\":[1001,3002],\"RewIndex\":0}}";

	[Fact]
	public void TheActivityMenuOpensTheWheelAndADrawTakesItsReward()
	{
		World.Enter();
		Transform menu = World.Find(Menu).transform;
		GameObject item = Enumerable.Range(0, menu.childCount).Select(i => menu.GetChild(i).gameObject)
			.First(go => go.name == "DorveraKunDuoBao" && go.GetComponent<ActivityMenuItem>().ActivityData != null);
		item.SendMessage("OnClick");
		Assert.NotNull(World.WaitUI(EUIID.UIID_DorveraKunDuoBao));
		try
		{
			Assert.Equal("3500/3000", World.Label(Win + "/Progress/Label"));
			Assert.Equal("1", World.Label(Win + "/DuoBaoBtn/Count"));
			Assert.Equal("寄售物品成交，每次获得100积分", World.Label(Win + "/Missions/Grid/mission101/Des"));
			World.Drain();
			World.Click(Win + "/DuoBaoBtn");
			Assert.Contains("\"Type\":2", World.Sent("CG_DorveraKunDuoBao"));
			Assert.True(World.RunUntil(() => World.Find(Win + "/StopBtn") != null));
			Assert.Equal("500/3000", World.Label(Win + "/Progress/Label"));
			World.Click(Win + "/StopBtn");
			Assert.Contains("\"Type\":3", World.Sent("CG_DorveraKunDuoBao"));
			Assert.True(World.RunUntil(() => World.Find(Win + "/Wheel/Rewards/Reward2/HasGot") != null));

			World.Drain();
			World.Click(Win + "/DuoBaoBtn");
			Assert.True(World.TipShown(30002000, 2500));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_DorveraKunDuoBao"));
		}
		finally
		{
			UIManager.CloseUI(EUIID.UIID_DorveraKunDuoBao);
			World.Send("GC_DorveraKunDuoBao " + Entered);
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.DorveraKunDuoBaoData.DuoBaoData.RewList.Count == 0));
		}
	}
}
