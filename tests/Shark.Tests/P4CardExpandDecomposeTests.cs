/*
 * Adds two of item 103060010 through a simulated server message, opens the card window's third tab
 * and then its decompose window. Decomposing with nothing picked must send nothing; a picked item
 * sends its guid, and after the reply the window closes and the bag holds none of the item. The
 * finally closes whatever is still open and deletes the items if they are still in the bag.
 */
using Xunit;

// The 图鉴 tab's decompose window (617, CardExpandDecomposeUI): the bag's 仙玉之弈 items (FB_CommonItem UseLogicId 89); 分解 with
// nothing picked shows tip 1190012 and sends nothing; a picked one shows what it gives, 分解 sends CG_DecomposeXianYuZhiYi and
// after the reply the window closes.
[Collection("network")]
public class P4CardExpandDecomposeTests
{
	[Fact]
	public void TheBooksItemsAreDecomposed()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000072,\"ItemId\":103060010,\"ItemCount\":2}],\"IsNoTip\":true}");
		// Waits until the bag counts both items before any window is opened.
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103060010) == 2));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Card/Close/Open/Btn");
		World.WaitUI(UIInfo.CardGamePanel);
		try
		{
			// The tab's panel is built later, so the decompose button's path is polled until it
			// exists.
			World.Find("CardGamePanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			const string P = "CardGamePanel/MainPanel/CardsExpandPanel/CardAtlasRight/LeftMenu/Bottom/DecomposeBtn";
			Assert.True(World.RunUntil(() => World.Find(P) != null));
			World.Click(P);
			UnityEngine.GameObject window = World.WaitUI(UIInfo.CardExpandDecomposeUI);
			Assert.Equal("书册分解", World.Label(window, "UICommonTitle/Title"));
			World.Click("CardExpandDecomposeUI/Bottom/DecomposeBtn");
			Assert.True(World.TipShown(1190012));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_DecomposeXianYuZhiYi"));

			// The empty sub-path clicks the first grid cell itself, picking it; the money it gives
			// then reads 20.
			World.Click(World.Find("CardExpandDecomposeUI/ScrollView/Grid").transform.GetChild(0).gameObject, "");
			Assert.Equal("20", World.Label("CardExpandDecomposeUI/Bottom/Money1/Label"));
			World.Click("CardExpandDecomposeUI/Bottom/DecomposeBtn");
			// The list holds the single picked guid 4000072 even though that stack holds 2, and
			// the bag count checked below drops to 0.
			Assert.Equal("CG_DecomposeXianYuZhiYi {\"DecomposeList\":[4000072]}", World.Sent("CG_DecomposeXianYuZhiYi"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.CardExpandDecomposeUI) == null));
			Assert.Equal(0, GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103060010));
		}
		finally
		{
			if (World.UI(UIInfo.CardExpandDecomposeUI) != null)
			{
				World.Click("CardExpandDecomposeUI/UICommonTitle/Close");
			}
			World.Click("CardGamePanel/CloseBtn");
			// Deletes the two added items only when the test stopped before the reply removed
			// them.
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103060010) > 0)
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000072,\"m_nItemCount\":2}");
			}
			World.Drain();
		}
	}
}
