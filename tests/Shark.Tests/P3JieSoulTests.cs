using Xunit;

// The JieYuan window's 结魂 button opens the JieSoul window (JieSoulStoneUILogic, 227): the soul stones of FB_JieSoulStone
// with the base data's levels; with an attack soul stone in the bag its use button sends CG_AddJieSoulStone_Ask and the
// answer shows level 1; the defence stone, none in the bag, has its button off.
[Collection("network")]
public class P3JieSoulTests
{
	[Fact]
	public void TheAttackSoulStoneLevelsUp()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000097,\"ItemId\":150400001,\"ItemCount\":1}],\"IsNoTip\":true}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(150400001) > 0));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JieYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.JieYuanMainUI);
		try
		{
			World.Click("JieYuanMainUI/JieSoulBtn");
			World.WaitUI(UIInfo.JieyuanJieSoulUI);
			const string List = "JieSoulStoneForm/ScrollView/Grid";
			Assert.Equal("0/10", World.Label(List + "/1/ExpBg/Level"));
			Assert.Equal("3/10", World.Label(List + "/2/ExpBg/Level"));
			Assert.False(World.Find(List + "/2/UseBtn").GetComponent<UIButton>().isEnabled);

			World.Click(List + "/1/UseBtn");
			Assert.Contains("\"Id\":1", World.Sent("CG_AddJieSoulStone_Ask"));
			Assert.True(World.RunUntil(() => World.Label(List + "/1/ExpBg/Level") == "1/10"));
			Assert.True(World.TextShown("结魂成功"));
			World.Click("JieSoulStoneForm/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.JieyuanJieSoulUI) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JieyuanJieSoulUI);
			UIManager.CloseUI(UIInfo.JieYuanMainUI);
		}
	}
}
