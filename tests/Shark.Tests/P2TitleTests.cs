using UnityEngine;
using Xunit;

// Titles from the character window: its "title" button under the main player opens the title panel, which lists the
// server's titles (and "no title"); wearing one sends CG_ChangeTitle and the server's answer marks it worn; a refused
// change shows its tip.
[Collection("network")]
public class P2TitleTests
{
	const string Panel = "BAG/TitleWarePanel/";

	static WareTitleTableItemBtn[] OpenTitlePanel()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		World.Sent("CG_RequestTitle");
		World.RunFrames(5);
		World.Click("BAG/MainPlayer/MainPlayerShow/Player/Container/bottomLeftButtons/TitleBtn");
		Assert.NotNull(World.Find(Panel + "WareBtn"));
		return World.Find(Panel + "ScrollView/Grid").GetComponentsInChildren<WareTitleTableItemBtn>();
	}

	[Fact]
	public void TheTitlePanelListsTheTitlesAndWearsOne()
	{
		WareTitleTableItemBtn[] items = OpenTitlePanel();
		try
		{
			Assert.Equal(3, items.Length);
			Assert.Equal("无称号", items[0].m_tb.Name);
			Assert.Equal("初入江湖", World.Label(items[1].gameObject, "UnSelectedBg/Name"));
			Assert.Equal("名动一方", World.Label(items[2].gameObject, "UnSelectedBg/Name"));

			// pick the first owned title, wear it
			items[1].gameObject.SendMessage("OnClick");
			Assert.Equal("角色达到 30 级获得", World.Label(Panel + "Description"));
			World.Click(Panel + "WareBtn");
			Assert.Contains("\"Id\":101", World.Sent("CG_ChangeTitle"));
			Assert.True(World.TipShown(7005, "初入江湖"));
			Assert.Equal(101, GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId);
			Assert.True(items[1].WareFlag.activeSelf);
		}
		finally
		{
			World.Send("GC_RetTitle {\"CurTitle\":0,\"Data\":[{\"Id\":101,\"ExpireTime\":0},{\"Id\":102,\"ExpireTime\":0}]}");
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	[Fact]
	public void ARefusedChangeShowsItsTip()
	{
		OpenTitlePanel();
		try
		{
			World.Send("GC_RetChangeTitle {\"Id\":102,\"Result\":0}");
			Assert.True(World.TipShown(7008));
			Assert.NotEqual(102, GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId);

			// the window's fourth tab (称号) shows the title page: the titles owned of the classes' number
			World.Find("BAG/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
			World.Sent("CG_RequestTitle");
			World.RunFrames(5);
			Assert.Equal("2/2", World.Label("BAG/MainPanelInfo/TitlePanel/Right/Total/Count/Value"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
