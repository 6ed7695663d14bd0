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

	// a big-emotion page not unlocked (FB_EmotionClass 20) shows its lock; the lock's unlock button opens the emotion
	// pack's tip (TipEmotion 451): the pack's text and price (FB_ShopItem)
	[Fact]
	public void ALockedBigEmotionPageShowsItsPacksTip()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/InputBtn");
		try
		{
			World.Click(Room + "/Bottom/InputContainer/EmotionBtn");
			Assert.True(World.RunUntil(() => World.Find(Room + "/EmotionPanel/EmotionList/Grid/20") != null, 5));
			World.Click(Room + "/EmotionPanel/EmotionList/Grid/20/InActive");
			Assert.NotNull(World.Find(Room + "/EmotionPanel/ScrollView/BigEmotionGrid/2002"));
			World.Click(Room + "/EmotionPanel/Lock/UnlockBtn");
			World.WaitUI(UIInfo.TipEmotion);
			Assert.Equal("购买表情包后可解锁这组动态表情", World.Label("TipEmotion/Desc"));
			Assert.Equal("200", World.Label("TipEmotion/BuyPanel/Price"));
			World.Click("TipEmotion/CloseBtn");
			Assert.True(World.RunUntil(() => World.Find("TipEmotion") == null, 5));
		}
		finally
		{
			if (World.Find("TipEmotion") != null) World.Click("TipEmotion/CloseBtn");
			World.Click(Room + "/EmotionPanel/EmotionList/Grid/10/InActive");
			World.Click(Room + "/EmotionPanel/CloseBtn");
			World.Click(Room + "/CloseBtn");
		}
	}
}
