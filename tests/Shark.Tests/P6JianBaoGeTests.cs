using Shark;
using UnityEngine;
using Xunit;

// 鉴宝阁 (819) from the HUD's top-right activity menu while the server's JianBaoGe activity (2500) runs: the window asks
// for its data and shows this round's FB_SYHJianBaoGe row (prizes, draws left, the cost of one and ten draws); a draw
// without the cost item asks to pay YuanBao, its OK sends CG_JianBaoGe_Ask 1 and the server's result counts the draw
// and opens the result window (822) on the items drawn.
[Collection("network")]
public class P6JianBaoGeTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/JianBaoGe";

	[Fact]
	public void TheActivityMenusJianBaoGeDrawsOnce()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":415,\"m_nData\":3}");
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.JianBaoGePanel);
		try
		{
			Assert.Contains("\"RequestType\":-1", World.Sent("CG_JianBaoGe_Ask"));
			// 50 draws in the round, 3 made; the big prize and three more in the pool; the cost item missing: its price
			Assert.Equal("剩余47次必得大奖", World.Label("JianBaoGePanel/Left/Count"));
			Assert.Equal(3, World.Find("JianBaoGePanel/Right/ScrollView/Grid").transform.childCount);
			Assert.Equal("鉴宝10次", World.Label("JianBaoGePanel/Ten/Name"));
			Assert.Equal("20", World.Label("JianBaoGePanel/One/Price/Cost"));
			Assert.Equal("200", World.Label("JianBaoGePanel/Ten/Price/Cost"));

			World.Click("JianBaoGePanel/One/Btn");
			World.WaitUI(UIInfo.MessageBox);
			Assert.Equal("道具不足，是否花费20元宝鉴宝？", World.Label("MessageBox/Content"));
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"RequestType\":1", World.Sent("CG_JianBaoGe_Ask"));
			Assert.True(World.RunUntil(() => World.Label("JianBaoGePanel/Left/Count") == "剩余46次必得大奖"));
			// the items drawn in the result window
			World.WaitUI(UIInfo.JianBaoGeTip);
			Assert.True(World.RunUntil(() => World.Find("JianBaoGeTip/ScrollView/Grid").transform.childCount == 1));
			Assert.Equal("鉴宝10次", World.Label("JianBaoGeTip/TenBtn/Name"));
		}
		finally
		{
			if (World.UI(UIInfo.JianBaoGeTip) != null)
			{
				World.Click("JianBaoGeTip/CloseBtn");
			}
			World.Click("JianBaoGePanel/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.JianBaoGePanel));
		Assert.Null(World.UI(UIInfo.JianBaoGeTip));
	}

	// a draw paid with the cost item does not turn the YuanBao question off: once the item is gone, it asks again
	[Fact]
	public void ADrawWithTheItemStillAsksOnceTheItemIsGone()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":415,\"m_nData\":3}");
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.JianBaoGePanel);
		try
		{
			World.Sent("CG_JianBaoGe_Ask");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":6250001,\"ItemId\":109000002,\"ItemCount\":1}],\"IsNoTip\":true}");
			World.Click("JianBaoGePanel/One/Btn");
			Assert.Contains("\"RequestType\":1", World.Sent("CG_JianBaoGe_Ask"));
			World.WaitUI(UIInfo.JianBaoGeTip);
			World.Click("JianBaoGeTip/CloseBtn");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6250001,\"m_nItemCount\":1}");
			World.Click("JianBaoGePanel/One/Btn");
			World.WaitUI(UIInfo.MessageBox, 2);
			Assert.Equal("道具不足，是否花费20元宝鉴宝？", World.Label("MessageBox/Content"));
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			GameManager.gameManager.PlayerDataPool.JianBaoGeOption = false;
			if (World.UI(UIInfo.JianBaoGeTip) != null)
			{
				World.Click("JianBaoGeTip/CloseBtn");
			}
			World.Click("JianBaoGePanel/CloseBtn");
			World.Send("GC_Sync_MD {\"m_nIdx\":415,\"m_nData\":3}");
		}
	}

	// a cross-server item (class KuaFu: 兽骨) in a draw's result is left out; the items beside it show, each with its star
	[Fact]
	public void ACrossServerItemDrawnIsLeftOutOfTheResult()
	{
		World.Enter();
		World.Send("GC_JianBaoGe_Ret {\"Result\":1,\"ItemId\":[101000020,101000002],\"ItemCount\":[2,5]}");
		World.WaitUI(UIInfo.JianBaoGeTip);
		try
		{
			Transform grid = World.Find("JianBaoGeTip/ScrollView/Grid").transform;
			Assert.True(World.RunUntil(() => grid.childCount > 0));
			World.RunFrames(30);
			Assert.Equal(1, grid.childCount);
			Assert.Equal(101000002, grid.GetChild(0).GetComponentInChildren<UIItemCtrl>().Item.ItemId);
		}
		finally
		{
			World.Click("JianBaoGeTip/CloseBtn");
		}
	}
}
