/*
 * Joins guild 5003, opens the chat room on its guild channel, and feeds a question that ends a
 * minute past server time. It then types the answer and checks both the answer message that goes
 * out and the line naming who answered. The finally block leaves the guild and puts the room back
 * on its world channel before closing it.
 */
using System;
using Xunit;

// Guild dinner questions: the server's question (GC_SendGuildDinnerQuestion) shows over the chat room's guild channel;
// its right answer said there goes out as CG_AnswerGuildDinnerQuestion, and the server's next word names who answered.
[Collection("network")]
public class P5GuildDinnerTests
{
	const string Room = "UI_MainUI/Left/ChatRoomUI/ChatRoom";

	[Fact]
	public void ARightAnswerOnTheGuildChannelGoesToTheServerAndShowsWhoAnswered()
	{
		World.Enter();
		World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":5003}");
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			World.Click(Room + "/Btns/GuildBtn");
			// The server time times 10000 is used as ticks (100 ns each), so the time is read as
			// milliseconds: 1000 ms gives 10,000,000 ticks, or one second; 60 seconds are then
			// added.
			long end = new DateTime((long)ServerTimeHelper.CurServerTime * 10000).AddSeconds(60).Ticks;
			World.Send("GC_SendGuildDinnerQuestion {\"QuestionId\":12,\"QuestionPlayerNum\":0,\"QuestionTime\":" + end + "}");
			// A missing node reads as null, which fails the == true test, so the wait keeps
			// polling until the question is active.
			Assert.True(World.RunUntil(() => World.Find(Room + "/Talk/Panel/GuildDinnerQuestion/Question")?.activeSelf == true, 5));
			Assert.StartsWith("[1c2832]12\n剩余", World.Label(Room + "/Talk/Panel/GuildDinnerQuestion/Question/Label"));

			World.Type(Room + "/Bottom/InputContainer/NormalInput", "沙城");
			World.Click(Room + "/Bottom/InputContainer/SendBtn");
			// The message sent carries only the question's id, not the typed text.
			Assert.Equal("CG_AnswerGuildDinnerQuestion {\"QuestionId\":12}", World.Sent("CG_AnswerGuildDinnerQuestion"));
			Assert.True(World.RunUntil(() => World.Find(Room + "/Talk/Panel/GuildDinnerQuestion/Answer/Label") != null, 5));
			Assert.Equal("Lanxi答对了本题", World.Label(Room + "/Talk/Panel/GuildDinnerQuestion/Answer/Label"));
		}
		finally
		{
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.Click(Room + "/Btns/WorldBtn");
			World.Click(Room + "/CloseBtn");
			World.RunFrames(2);
		}
	}
}
