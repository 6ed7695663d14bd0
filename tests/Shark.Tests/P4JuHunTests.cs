using UnityEngine;
using Xunit;

// Soul gems from the character window's JuHun tab (sub-panel 42 + 5): the compose list shows the soul-gem recipe and the
// two gems the server gave; compose sends CG_ComposeJuHun_Ask, the answer takes both and a second try shows its tip.
[Collection("network")]
public class P4JuHunTests
{
	const string C = "BAG/MainPanelInfo/JuHunUILogic/Compose/";

	[Fact]
	public void TheJuHunTabComposesAGem()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		try
		{
			World.Find("BAG/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick");
			World.RunFrames(3);
			World.Click(C + "ScrollView/Table/4");
			World.RunFrames(2);
			Assert.Equal("二阶魂晶", World.Label(C + "Compound/TargetName"));
			Assert.Equal("一阶魂晶", World.Label(C + "Compound/Mat1/Slot/Name"));
			Assert.Equal("[FBFFFF]2/2[-]", World.Label(C + "Compound/Mat1/Slot/Item/Count"));

			World.Click(C + "Compound/ComposeBtn");
			Assert.Contains("\"TargetId\":108100002", World.Sent("CG_ComposeJuHun_Ask"));
			Assert.True(World.RunUntil(() => World.Label(C + "Compound/Mat1/Slot/Item/Count") != "[FBFFFF]2/2[-]"));
			Assert.Equal(1, GameManager.gameManager.PlayerDataPool.JuHunData.GetJuHunCount(108100002));
			World.Click(C + "Compound/ComposeBtn");
			Assert.True(World.TipShown(85011));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
