using Shark;
using Xunit;

// The welfare hall's exchange-code page (DuiHuanLogic, page 100 + 10, shown while GC_ServerConfig's IsCanShowCDK is 1):
// the typed code goes out (CG_DuiHuanCode_Ask) and the server's gift comes into the bag.
[Collection("network")]
public class P6ExchangeCodeTests
{
	[Fact]
	public void TheTypedCodeBringsItsGift()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi");
		World.WaitUI(UIInfo.FuLiPanel);
		const string Page = "FuLiPanel/MainPanelInfo/DuiHuanLogic/MainPanel";
		try
		{
			World.Click("FuLiPanel/Scrollview/Grid/CDK/UnActive");
			Assert.True(World.RunUntil(() => World.Find(Page + "/Btn") != null));
			Assert.Equal("每个兑换码只能使用一次", World.Label(Page + "/Bg/List/Sprite2/Label2"));
			int before = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(130000001);
			World.Type(Page + "/inputPanel/input", "SHARK2026");
			World.Click(Page + "/Btn");
			Assert.Contains("\"InputValue\":\"SHARK2026\"", World.Sent("CG_DuiHuanCode_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(130000001) == before + 10));
		}
		finally
		{
			World.Click("FuLiPanel/Panel/Close");
			// the code's exp pills go again: other tests count the pills of the login data
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100201,\"m_nItemCount\":10}");
		}
	}
}
