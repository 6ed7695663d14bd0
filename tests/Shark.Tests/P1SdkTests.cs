using System.Collections.Generic;
using Shark;
using UnityEngine;
using Xunit;

// The QQ hall (QQDaTingUI, 861) from the HUD's QQDaTingBtn: the hall's gifts by tab (FB_QQDaTingReward); the new-hand
// gift's take button sends CG_QQDaTingReward_Ask and the server's flag and GC_QQDaTingReward_Ret mark it taken; a
// level gift above the role's level cannot be taken. The QQ game data sent on entering gives the HUD its big-card icon.
[Collection("network")]
public class P1SdkTests
{
	const string Hall = "QQDaTingUI";

	static List<GameObject> Gifts()
	{
		List<GameObject> gifts = new List<GameObject>();
		foreach (Transform gift in World.Find(Hall + "/GiftPanel/ScrollView/Grid").transform)
		{
			if (gift.gameObject.activeSelf)
			{
				gifts.Add(gift.gameObject);
			}
		}
		return gifts;
	}

	[Fact]
	public void TheQQHallButtonOpensTheHallAndATakenGiftComesBackTaken()
	{
		World.Enter();
		try
		{
			Assert.Equal("blueIcon2", World.Find("UI_MainUI/TopLeft/PlayerInfoUI/DaWanKaBtn/Icon").GetComponent<UISprite>().spriteName);
			World.Click("UI_MainUI/TopLeft/PlayerInfoUI/QQDaTingBtn");
			World.WaitUI(UIInfo.QQDaTingUI);
			GameObject gift = Gifts()[0];
			Assert.Equal(StrDictionary.GetClientDictionaryString(9870101), World.Label(gift, "Label"));
			World.Click(gift, "TakeBtn");
			Assert.Equal("CG_QQDaTingReward_Ask {\"Id\":1}", World.Sent("CG_QQDaTingReward_Ask"));
			Assert.True(World.RunUntil(() => gift.transform.Find("Taken").gameObject.activeSelf));
			Assert.False(gift.transform.Find("TakeBtn").gameObject.activeSelf);

			World.Click(Hall + "/Tabs/Level/UnActive");
			List<GameObject> levels = Gifts();
			Assert.Equal(new[] { "30", "60" }, levels.ConvertAll(g => World.Label(g, "Label")));
			Assert.True(levels[0].transform.Find("TakeBtn").gameObject.activeSelf);
			Assert.True(levels[1].transform.Find("CannotTakeBtn").gameObject.activeSelf);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.QQDaTingUI);
		}
	}
	// The big-card window (QQDaWanKaUI, 860) from the HUD's DaWanKaBtn: the role's QQ level (2, super big card) and
	// its tab's gifts with their rewards (FB_QQDaWanKaReward); a gift's take button sends CG_QQDaWanKaReward_Ask and comes back taken.
	[Fact]
	public void TheBigCardButtonOpensItsGiftsAndATakenGiftComesBackTaken()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/TopLeft/PlayerInfoUI/DaWanKaBtn");
			World.WaitUI(UIInfo.QQDaWanKaUI);
			Assert.Equal(StrDictionary.GetClientDictionaryString(13071), World.Label("QQDaWanKaUI/Info/Level"));
			Transform grid = World.Find("QQDaWanKaUI/Gifts/Grid").transform;
			Assert.True(grid.GetChild(1).gameObject.activeSelf);
			GameObject gift = grid.GetChild(0).gameObject;
			Assert.Equal(101000003, gift.transform.Find("Scroll/Grid").GetChild(0).GetComponent<UIItemCtrl>().Item.ItemId);
			World.Click(gift, "ActiveBtn");
			Assert.Equal("CG_QQDaWanKaReward_Ask {\"Id\":1}", World.Sent("CG_QQDaWanKaReward_Ask"));
			Assert.True(World.RunUntil(() => gift.transform.Find("MissBtn").gameObject.activeSelf));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.QQDaWanKaUI);
		}
	}
	// The channel and push SDKs' stand-ins (ChanConnector, PushNotificationConnector) log each call: logging in and
	// entering the world makes the login, role and push-registration calls in the player's order.
	[Fact]
	public void LoggingInAndEnteringTheWorldMakesTheSdkCallsOnTheWay()
	{
		World.Enter();
		List<string> calls = new List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (!text.Contains("CustomizedEvent")) calls.Add(text); };
		Application.logMessageReceived += keep;
		try
		{
			GameManager.gameManager.BackToLogin();
			World.Enter();
		}
		finally
		{
			Application.logMessageReceived -= keep;
		}
		string[] way = { "[ChanConnector] onLoginSuccess(", "[ChanConnector] GameServerLoggedin(succ)",
			"[ChanConnector] RoleLoginRequested(100001, 1)", "[PushNotificationConnector] requestRegistrationID(",
			"[ChanConnector] SetUserId(100001)", "[ChanConnector] setAccountInfo(", "[ChanConnector] RoleLoggedin(succ)",
			"[PushNotificationConnector] SetTags(4, 9)" };
		int at = 0;
		foreach (string call in way)
		{
			at = calls.FindIndex(at, c => c.StartsWith(call));
			Assert.True(at >= 0, call);
		}
	}
}
