using System.Linq;
using UnityEngine;
using Xunit;

// The card treasure hunt (3015, CardTreasureHuntPanel): the top-right activity menu's 卡牌寻宝 (FB_ActivityBase 13 in the server
// config's CardXunBao times) opens it with FB_CardXunBaoShow's seven cards and the draw's cost; a draw without a 寻宝令 offers to buy
// one with gold (too little: 3103); with one it sends CG_CardXunBao_Ask (type 1) after its spin, and the server takes the 寻宝令.
[Collection("network")]
public class P4CardTreasureHuntTests
{
	const string W = "CardTreasureHunt/Main/";

	[Fact]
	public void ADrawAsksWithTheTreasureToken()
	{
		World.Enter();
		World.Find("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot").GetComponentsInChildren<ActivityMenuItem>()
			.First(m => m.name == "CardTreasureHunt").SendMessage("OnClick");
		World.WaitUI(UIInfo.CardTreasureHunt);
		try
		{
			Assert.Equal("朱雀卡", World.Label(W + "ScrollView/Wrap/CardItem_120000003/NameLabel"));
			Assert.Equal("拥有寻宝令：0", World.Label(W + "Bottom/HaveCount"));
			Assert.Equal("100", World.Label(W + "Bottom/OnceBtn/NeedCount"));
			World.Click(W + "Bottom/OnceBtn");
			World.Click("MessageBox/OKBtn");
			Assert.True(World.TipShown(3103));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000095,\"ItemId\":109300001,\"ItemCount\":1}],\"IsNoTip\":true}");
			World.Click(W + "Bottom/OnceBtn");
			Assert.Equal("CG_CardXunBao_Ask {\"Type\":1}", World.Sent("CG_CardXunBao_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(4000095) == null));
			World.Click("CardTreasureHunt/UICommonTitle/Close");
			Assert.Null(World.UI(UIInfo.CardTreasureHunt));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CardTreasureHunt);
		}
	}
}
