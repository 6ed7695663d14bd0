using Xunit;

// New model: a star general reaching level 1 (GC_StarSoulLevelUp) opens the new-model window (335) with its name, description
// and attributes (FB_CharSoul, FB_StarSoulUnitLevel); its close button closes it. The window sends nothing.
[Collection("network")]
public class P4GetNewModelTests
{
	[Fact]
	public void ANewStarGeneralShowsTheNewModelWindow()
	{
		World.Enter();
		World.Send("GC_StarSoulLevelUp {\"Id\":2,\"Level\":1}");
		try
		{
			World.WaitUI(UIInfo.GetNewModelUILogic);
			Assert.True(World.RunUntil(() => World.Label("GetNewModelUILogic/Left1/Name") == "白虎"));
			Assert.Equal("白虎现世，星将之力加身", World.Label("GetNewModelUILogic/Left2/Desc"));
			Assert.Equal("150", World.Label("GetNewModelUILogic/Right/Attrs/Attr0/Value"));
			World.Click("GetNewModelUILogic/CloseBtn");
			Assert.Null(World.UI(UIInfo.GetNewModelUILogic));
		}
		finally
		{
			World.Send("GC_StarSoulLevelUp {\"Id\":2,\"Level\":2}");
			World.RunFrames(5);
			if (World.UI(UIInfo.GetNewModelUILogic) != null)
			{
				World.Click("GetNewModelUILogic/CloseBtn");
			}
		}
	}
}
