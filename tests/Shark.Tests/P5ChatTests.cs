using System;
using UnityEngine;
using Xunit;

// Chat: the chat box's input opens the chat room on the HUD's left; a line sent on the world channel goes out as
// CG_ChatSendMsg and the server's echo shows in the room and in the chat box.
[Collection("network")]
public class P5ChatTests
{
	const string Room = "UI_MainUI/Left/ChatRoomUI/ChatRoom";
	const string Shout = "NoLimitUI/Bottom/ShoutMessageUI/Main/Panel/Label";

	static bool RoomShows(string text)
	{
		return World.RunUntil(() => Array.Exists(World.Find(Room + "/Talk/ScrollView/NormalList").GetComponentsInChildren<UILabel>(), l => l.text.Contains(text)), 5);
	}

	[Fact]
	public void ALineSentOnTheWorldChannelComesBackInTheRoomAndTheChatBox()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		// the echo of one's own line restarts the channel's wait (ChatManager's time limits, made with the VIP level)
		System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (type == LogType.Error && text.Contains("GC_ChatGetMsg")) errors.Add(text); };
		Application.logMessageReceived += keep;
		try
		{
			// the world line the server sent on entering
			Assert.True(RoomShows("有人一起去打副本吗？"));
			Assert.Empty(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(World.Find("UI_MainUI/BottomLeft/ChatUI").GetComponentsInChildren<UILabel>(), l => l.text), t => t.Contains("#{")));

			World.Type(Room + "/Bottom/InputContainer/NormalInput", "大家好");
			World.Click(Room + "/Bottom/InputContainer/SendBtn");
			Assert.Equal("CG_ChatSendMsg {\"UrlData\":[],\"Message\":\"大家好\",\"MsgType\":1}", World.Sent("CG_ChatSendMsg"));
			Assert.True(RoomShows("大家好"));
			Assert.True(World.RunUntil(() => Array.Exists(World.Find("UI_MainUI/BottomLeft/ChatUI/ScrollView/MessageTable").GetComponentsInChildren<UILabel>(), l => l.text.Contains("[Lanxi]") && l.text.Contains("大家好")), 5));
			Assert.Empty(errors);
		}
		finally
		{
			Application.logMessageReceived -= keep;
			World.Click(Room + "/CloseBtn");
		}
	}

	[Fact]
	public void ALineLongerThanFiftyCharactersIsNotSentAndShowsItsTip()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			World.Type(Room + "/Bottom/InputContainer/NormalInput", new string('a', 51));
			World.Click(Room + "/Bottom/InputContainer/SendBtn");
			Assert.True(World.TipShown(2220));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_ChatSendMsg"));
		}
		finally
		{
			World.Click(Room + "/CloseBtn");
		}
	}

	[Fact]
	public void ASilencedRoleCannotSpeakAndIsToldForHowLong()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			// silenced for ten minutes (the server's attribute sync)
			World.Send("GC_SyncAttr {\"SilenceTime\":" + (ServerTimeHelper.CurServerTime + 630000) + "}");
			World.Type(Room + "/Bottom/InputContainer/NormalInput", "大家好");
			World.Click(Room + "/Bottom/InputContainer/SendBtn");
			Assert.True(World.TipShown(2228, 10));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_ChatSendMsg"));
		}
		finally
		{
			World.Send("GC_SyncAttr {\"SilenceTime\":0}");
			World.Click(Room + "/CloseBtn");
		}
	}

	[Fact]
	public void TheHornSendsItsLineOnTheShoutChannelAndItComesBackOnTheShoutLine()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			World.Click(Room + "/Bottom/HornBtn");
			Assert.NotNull(World.Find(Room + "/ShoutPanel"));
			World.Type(Room + "/ShoutPanel/ShoutInput", "沙城见");
			World.Click(Room + "/ShoutPanel/SendBtn");
			Assert.Equal("CG_ChatSendMsg {\"UrlData\":[],\"Message\":\"沙城见\",\"MsgType\":" + (int)Shark.EChannalType.CTShout + "}", World.Sent("CG_ChatSendMsg"));
			Assert.True(World.RunUntil(() => World.Find(Room + "/ShoutPanel") == null, 5));
			// the server's echo on the shout channel runs along the HUD's shout line
			Assert.True(World.RunUntil(() => World.Find(Shout) != null && World.Find(Shout).GetComponent<UILabel>().text.Contains("Lanxi")
				&& World.Find(Shout).GetComponent<UILabel>().text.EndsWith("沙城见"), 10));
		}
		finally
		{
			World.Click(Room + "/CloseBtn");
		}
	}

	// an item shown in the chat (an item tip's show button: Event_ChatShowItem) after a few words; the horn's line typed
	// and its panel closed; the chat line edited again sends its item link where it now starts
	[Fact]
	public void AnItemLinkEditedAfterTheHornsPanelClosedIsSentWhereItStarts()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			World.Type(Room + "/Bottom/InputContainer/NormalInput", "abc");
			CEventManager.Instance.FireEvent(EEventType.Event_ChatShowItem, 101000001, "强化石");
			string line = World.Find(Room + "/Bottom/InputContainer/NormalInput").GetComponent<UIInput>().value;
			Assert.StartsWith("abc", line);
			World.Click(Room + "/Bottom/HornBtn");
			World.Type(Room + "/ShoutPanel/ShoutInput", "x");
			World.Click(Room + "/ShoutPanel/CloseBtn");
			World.Type(Room + "/Bottom/InputContainer/NormalInput", line.Substring(1));
			World.Drain();
			World.Click(Room + "/Bottom/InputContainer/SendBtn");
			Assert.Contains("\"StartPos\":2,", World.Sent("CG_ChatSendMsg"));
		}
		finally
		{
			World.Type(Room + "/Bottom/InputContainer/NormalInput", "");
			World.Click(Room + "/CloseBtn");
		}
	}
}
