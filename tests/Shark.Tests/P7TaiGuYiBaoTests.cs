/*
 * Three xUnit facts drive the relic window through the running client and the shared World helper.
 * Each opens the window from the same activity-menu entry, checks labels and the traffic it sends,
 * and resets state in finally. Each cleanup closes the window before putting the relic data back,
 * so no fact depends on the others having run first or having passed.
 */
using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// 泰古遗宝 (TaiGuYiBaoUILogic 507): the server's relics on entering (GC_RefTaiGuRelicData) put the top-right activity
// menu's 1100 in; it opens the relics (FB_TaiGuRelicShopItem). A refresh with the free one unclaimed shows its tip and
// sends nothing; the free one's claim sends CG_BuyTaiGuRelic and the server's answer marks it claimed.
[Collection("network")]
public class P7TaiGuYiBaoTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot";
	/// <summary>
	/// Three relics on tabs 1 to 3, each with BuyCount 0. The finally blocks resend this, so
	/// PlayerDataPool.TaiGuRelicData returns to this state whatever the test bought or cleared.
	/// </summary>
	const string Relics = "{\"RefStatus\":0,\"RelicShopDataList\":[{\"TabId\":1,\"BuyCount\":0,\"ItemValidTime\":64029052800000},"
		+ "{\"TabId\":2,\"BuyCount\":0,\"ItemValidTime\":64029052800000},{\"TabId\":3,\"BuyCount\":0,\"ItemValidTime\":64029052800000}]}";

	[Fact]
	public void TheActivityMenuOpensTheRelicsAndTheFreeOneIsClaimed()
	{
		World.Enter();
		Transform menu = World.Find(Menu).transform;
		// A child with that name is picked only if its ActivityMenuItem has ActivityData set.
		// First throws when no child matches, which fails the test before any wait.
		GameObject item = Enumerable.Range(0, menu.childCount).Select(i => menu.GetChild(i).gameObject)
			.First(go => go.name == "TaiGuYiBao" && go.GetComponent<ActivityMenuItem>().ActivityData != null);
		item.SendMessage("OnClick");
		Assert.NotNull(World.WaitUI(UIInfo.TaiGuYiBaoUILogic));
		try
		{
			Assert.Equal("泰古遗宝", World.Label("TaiGuYiBaoUILogic/UICommonTitle/Title"));
			Assert.Equal("遗宝·福袋", World.Label("TaiGuYiBaoUILogic/ScrollView/Grid/Item[1]/GreenBg/Name"));
			Assert.Equal("免费领取", World.Label("TaiGuYiBaoUILogic/ScrollView/Grid/Item[1]/BuyBtn/Normal"));
			Assert.Equal("300", World.Label("TaiGuYiBaoUILogic/ScrollView/Grid/Item[2]/BuyBtn/WithIcon"));
			// Drained first so that the SentDuring check below sees only traffic that follows the
			// reset click.
			World.Drain();
			World.Click("TaiGuYiBaoUILogic/ResetBtn");
			Assert.True(World.TipShown(30001014));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_TaiGuRelicRef"));

			World.Click("TaiGuYiBaoUILogic/ScrollView/Grid/Item[1]/BuyBtn");
			// The claim is matched on its TabId alone. The claimed state is checked only after the
			// server's reply has been applied.
			Assert.Contains("\"TabId\":1", World.Sent("CG_BuyTaiGuRelic"));
			// claimed, the relic goes after those on sale
			Assert.True(World.RunUntil(() => World.Find("TaiGuYiBaoUILogic/ScrollView/Grid/Item[3]/BuyBtn/AlreadyGet") != null));
			// Item[3] is the last of the three rows, so the free relic has moved from the first
			// row to the last.
			Assert.Equal("遗宝·福袋", World.Label("TaiGuYiBaoUILogic/ScrollView/Grid/Item[3]/GreenBg/Name"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TaiGuYiBaoUILogic);
			// The window is closed before the fresh relics arrive. The wait makes sure every
			// BuyCount is back to 0 before the next test starts.
			World.Send("GC_RefTaiGuRelicData " + Relics);
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.TaiGuRelicData.All(d => d.BuyCount == 0)));
		}
	}

	// a relic valid for years counts its time left in hours, days included (剩余时间：HH:MM:SS)
	[Fact]
	public void ARelicsTimeLeftCountsItsDays()
	{
		World.Enter();
		Transform menu = World.Find(Menu).transform;
		Enumerable.Range(0, menu.childCount).Select(i => menu.GetChild(i).gameObject)
			.First(go => go.name == "TaiGuYiBao" && go.GetComponent<ActivityMenuItem>().ActivityData != null).SendMessage("OnClick");
		Assert.NotNull(World.WaitUI(UIInfo.TaiGuYiBaoUILogic));
		try
		{
			// The prefix is dictionary string 30001011 up to its first colon, so the check holds
			// whatever that text says. The hours are the first colon-separated field after the
			// prefix.
			string prefix = StrDictionary.GetClientDictionaryString(30001011, "", "", "").Split(':')[0];
			Assert.True(World.RunUntil(() => World.Label("TaiGuYiBaoUILogic/ScrollView/Grid/Item[1]/RemainingTime").StartsWith(prefix)));
			string left = World.Label("TaiGuYiBaoUILogic/ScrollView/Grid/Item[1]/RemainingTime").Substring(prefix.Length);
			// Hours of 24 or more show that days are folded into the hour count. The label text is
			// passed along as the failure message.
			Assert.True(int.Parse(left.Split(':')[0]) >= 24, left);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TaiGuYiBaoUILogic);
		}
	}

	// a refresh that brings no relics empties the open window
	[Fact]
	public void ARefreshWithNoRelicsEmptiesTheWindow()
	{
		World.Enter();
		Transform menu = World.Find(Menu).transform;
		Enumerable.Range(0, menu.childCount).Select(i => menu.GetChild(i).gameObject)
			.First(go => go.name == "TaiGuYiBao" && go.GetComponent<ActivityMenuItem>().ActivityData != null).SendMessage("OnClick");
		Assert.NotNull(World.WaitUI(UIInfo.TaiGuYiBaoUILogic));
		try
		{
			// Waiting for a row first proves the list was filled, so it is the empty refresh below
			// that clears it.
			Assert.True(World.RunUntil(() => World.Find("TaiGuYiBaoUILogic/ScrollView/Grid/Item") != null));
			World.Send("GC_RefTaiGuRelicData {\"RefStatus\":0,\"RelicShopDataList\":[]}");
			Assert.True(World.RunUntil(() => World.Find("TaiGuYiBaoUILogic/ScrollView/Grid/Item") == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TaiGuYiBaoUILogic);
			World.Send("GC_RefTaiGuRelicData " + Relics);
			// This checks Count rather than BuyCount, because this test left the list empty.
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.TaiGuRelicData.Count == 3));
		}
	}
}
