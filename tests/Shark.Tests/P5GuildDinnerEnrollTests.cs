using System;
using UnityEngine;
using Xunit;

// Guild dinner enrolment: a guild chat line's dinner link (EChatUrlType.HERO_INFO), clicked in the chat box, sends
// CG_ClickGuildDinnerUrl; the server's GC_GuildDinnerEnroll_Ret turns the mini-map to its activity side with the
// dinner panel (which its own refresh closes again while no dinner runs).
[Collection("network")]
public class P5GuildDinnerEnrollTests
{
	const string Side = "UI_MainUI/TopRight/MinMapUI/CopySceneRankUI/TopRight/Top";

	[Fact]
	public void TheDinnerLinkOfAGuildLineEnrolsAndOpensTheDinnerPanel()
	{
		World.Enter();
		// the mini-map side as on entering (another job may have left its copy-scene side up)
		CEventManager.Instance.FireEvent(EEventType.Event_OpenMiniMapPanel);
		World.Send("GC_ChatGetMsg {\"Message\":\"帮会宴席开始了，[点击参加]\",\"url\":[{\"ShowStr\":\"[点击参加]\",\"StartPos\":-1,\"UrlType\":45,\"Params\":[\"1\",\"100009\",\"700000000000000000\"]}],\"MsgType\":3,\"SenderId\":100009,\"SenderName\":\"Yunhe\",\"Result\":0,\"SendTime\":639325314600000000}");
		GameObject box = World.Find("UI_MainUI/BottomLeft/ChatUI/ScrollView/MessageTable");
		Assert.True(World.RunUntil(() => Array.Exists(box.GetComponentsInChildren<UILabel>(), l => l.text.Contains("[点击参加]")), 5));

		try
		{
			Assert.Null(World.Find(Side));
			Assert.True(UICamera.ClickText(box, "点击参加"));
			Assert.Equal("CG_ClickGuildDinnerUrl {\"Type\":1,\"CreatorId\":100009,\"EndTime\":700000000000000000}", World.Sent("CG_ClickGuildDinnerUrl"));
			Assert.True(World.RunUntil(() => World.Find(Side) != null, 5));
		}
		finally
		{
			CEventManager.Instance.FireEvent(EEventType.Event_OpenMiniMapPanel);
			World.RunFrames(2);
		}
	}
}
