using Xunit;

// The JieYuan window's decompose button opens the decompose window (JieYuanDecomposeUI, 412) with the bag's spare ring
// (the second mask ring, ticked); its button sends CG_DecomposeJieYuan_Ask and the answer takes the ring out.
[Collection("network")]
public class P3JieYuanDecomposeTests
{
	[Fact]
	public void TheSpareMaskRingIsDecomposed()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JieYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.JieYuanMainUI);
		try
		{
			World.Click("JieYuanMainUI/DecomposeBtn");
			World.WaitUI(UIInfo.JieyuanDecomposeUI);
			JieYuanItemCtrl cell = World.Find("JieyuanDecomposeUI/ScrollView/Grid/0").GetComponent<JieYuanItemCtrl>();
			Assert.Equal(5000004, cell.GetJieYuanItem().Guid);
			Assert.Null(World.Find("JieyuanDecomposeUI/ScrollView/Grid/1").GetComponent<JieYuanItemCtrl>().GetJieYuanItem());

			World.Click("JieyuanDecomposeUI/DecomposeBtn");
			Assert.Contains("\"List\":[5000004]", World.Sent("CG_DecomposeJieYuan_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.JieYuanData.GetJieYuanItemInBagByGuid(5000004) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JieyuanDecomposeUI);
			UIManager.CloseUI(UIInfo.JieYuanMainUI);
		}
	}
}
