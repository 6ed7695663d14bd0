using Shark;
using UnityEngine;
using Xunit;

// 砸金蛋 (836) from the HUD's top-right activity menu while the server's egg trigger runs (FB_ActivityBase 3101): the
// window asks CG_ActivityZaDan_Ask 0 and shows the eight eggs, the record and the awards; smashing an egg first asks to
// pay its YuanBao, then the server's answer opens it and counts it towards the first award. The apples likewise.
[Collection("network")]
public class P6ZaDanTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/ZaDan";
	const string W = "ActivityZaDanUILogic/";

	[Fact]
	public void TheActivityMenusEggsAreSmashedAfterTheYuanBaoQuestion()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.ActivityZaDanUILogic);
		try
		{
			Assert.Contains("\"Action\":0", World.Sent("CG_ActivityZaDan_Ask"));
			Assert.True(World.RunUntil(() => World.Label(W + "Eggs/1/Name") == "白色彩蛋"));
			Assert.Equal("金色彩蛋", World.Label(W + "Eggs/0/Name"));
			Assert.Equal("350", World.Label(W + "ZaDanBtn/Cost"));
			Assert.Contains("Mobai", World.Label(W + "Record/ScrollView/Table/Record"));
			Assert.Equal("已砸1/2个", World.Label(W + "Awards/ScrollView/Grid/Award/Desc"));
			World.Click(W + "Eggs/1");
			World.WaitUI(UIInfo.MessageBox);
			Assert.Equal("砸开一个彩蛋需要50元宝，是否继续？", World.Label("MessageBox/Content"));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_ActivityZaDan_Ask "));
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"Param\":1", World.Sent("CG_ActivityZaDan_Ask"));
			Assert.True(World.RunUntil(() => World.Find(W + "Eggs/1/ItemRoot") != null));
			Assert.Equal("300", World.Label(W + "ZaDanBtn/Cost"));
			Assert.True(World.RunUntil(() => World.Find(W + "Awards/ScrollView/Grid/Award/GetBtn") != null));
		}
		finally
		{
			World.Click(W + "CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.ActivityZaDanUILogic));
	}

	// 摘苹果 (11, FB_ActivityBase 3102, the server's apple trigger, Kind 110): the same draws on the apples; its award preview (10)
	[Fact]
	public void TheActivityMenusApplesArePickedAfterTheYuanBaoQuestion()
	{
		const string A = "ActivityAppleUILogic/";
		World.Enter();
		string item = Item.Replace("ZaDan", "Apple");
		Assert.True(World.RunUntil(() => World.Find(item) != null));
		World.Click(item);
		World.WaitUI(UIInfo.ActivityAppleUILogic);
		try
		{
			Assert.Contains("\"ActivityId\":3102", World.Sent("CG_ActivityZaDan_Ask"));
			Assert.True(World.RunUntil(() => World.Label(A + "Apples/2/2/Name") == "红苹果"));
			Assert.Equal("已摘1/2个", World.Label(A + "Awards/ScrollView/Grid/Award/Desc"));
			World.Click(A + "Apples/2/2");
			Assert.Equal("摘一个苹果需要50元宝，是否继续？", World.Label("MessageBox/Content"));
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"Param\":2", World.Sent("CG_ActivityZaDan_Ask"));
			Assert.True(World.RunUntil(() => World.Find(A + "Apples/2/2/ItemRoot") != null));
			Assert.Equal("已摘2/2个", World.Label(A + "Awards/ScrollView/Grid/Award/Desc"));
			World.Click(A + "ShowBtn");
			World.WaitUI(UIInfo.ActivityAppleShowTip);
			Assert.Equal("大奖", World.Label("ActivityAppleShowTip/ScrollView/Table/Row/title"));
			World.Click("ActivityAppleShowTip/CloseBtn");
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ActivityAppleShowTip);
			World.Click(A + "CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.ActivityAppleUILogic));
	}
}
