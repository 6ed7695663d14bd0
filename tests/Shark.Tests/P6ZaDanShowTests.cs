using Shark;
using Xunit;

// 砸金蛋's award preview (ActivityZaDanShowTip 837): the egg window's ShowBtn opens it with the first row of
// FB_SYHZaDanPingGuoShow for the running eggs (type 109, group 1); CloseBtn closes it.
[Collection("network")]
public class P6ZaDanShowTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/ZaDan";

	[Fact]
	public void TheEggsAwardPreviewListsThePrizes()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.ActivityZaDanUILogic);
		try
		{
			World.Click("ActivityZaDanUILogic/ShowBtn");
			var grid = World.WaitUI(UIInfo.ActivityZaDanShowTip).transform.Find("Grid");
			Assert.Equal(3, grid.childCount);
			World.Click("ActivityZaDanShowTip/CloseBtn");
			Assert.Null(World.UI(UIInfo.ActivityZaDanShowTip));
		}
		finally
		{
			World.Click("ActivityZaDanUILogic/CloseBtn");
		}
	}
}
