using Xunit;

// Chat emotions: the chat room's emotion button opens its emotion panel on the small emotions of FB_ChatExpression
// (class 10); an emotion clicked goes into the input as [:name], and the send button sends it as CG_ChatSendMsg.
[Collection("network")]
public class P5EmotionTests
{
	const string Room = "UI_MainUI/Left/ChatRoomUI/ChatRoom";

	[Fact]
	public void AnEmotionPickedFromThePanelGoesIntoTheLineSent()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			World.Click(Room + "/Bottom/InputContainer/EmotionBtn");
			Assert.True(World.RunUntil(() => World.Find(Room + "/EmotionPanel/ScrollView/EmotionGrid/3")?.activeInHierarchy == true, 5));
			World.Click(Room + "/EmotionPanel/ScrollView/EmotionGrid/2");
			Assert.Equal("[:大笑]", World.Find(Room + "/Bottom/InputContainer/NormalInput").GetComponent<UIInput>().value);
			World.Click(Room + "/Bottom/InputContainer/SendBtn");
			// the line goes out with the emotion as its FB_ChatExpression index (ChatWindow.ChackMsgLength)
			Assert.Contains("\"Message\":\"[:1]\"", World.Sent("CG_ChatSendMsg"));
		}
		finally
		{
			World.Click(Room + "/EmotionPanel/CloseBtn");
			World.Click(Room + "/CloseBtn");
		}
	}
}
