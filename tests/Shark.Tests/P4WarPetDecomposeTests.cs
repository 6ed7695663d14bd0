/*
 * A pushed stack of two books must show in the BackPack before the window opens, since the
 * decompose list is read from the bag. The finally block closes whichever windows are still open.
 * It deletes the books only if some are left, resets the points to 600 with a decompose reply, and
 * drains, so a later test starts from 600 points.
 */
using Shark;
using Xunit;

// War-pet decompose (593, the level-up tab's Right/Bottom/ShowBtn): the bag's war-pet items of FB_WarPetItemDecompose; a picked
// one shows the points it gives; 分解 sends CG_DecomposeWarPetItem and the reply's points show on the level-up tab.
[Collection("network")]
public class P4WarPetDecomposeTests
{
	const string LevelUp = "CombatPetUI/CombatPetLevelUpLogic/";

	[Fact]
	public void BooksAreDecomposedIntoLevelUpPoints()
	{
		World.Enter();
		// The push uses guid 4000081. The decompose request below must name that same guid.
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000081,\"ItemId\":103057001,\"ItemCount\":2}],\"IsNoTip\":true}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103057001) == 2));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(0).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(LevelUp + "Right/Bottom/ShowBtn") != null));
			World.Click(LevelUp + "Right/Bottom/ShowBtn");
			UnityEngine.GameObject window = World.WaitUI(UIInfo.WarPetDecomposeUI);
			Assert.Equal("战宠分解", World.Label(window, "UICommonTitle/Title"));
			UnityEngine.GameObject cell = World.Find("WarPetDecomposeUI/ScrollView/Grid").transform.GetChild(0).gameObject;
			Assert.Contains("2", World.Label(cell, "Count"));
			// The decompose button stays disabled until a cell is picked.
			Assert.False(World.Find("WarPetDecomposeUI/Bottom/DecomposeBtn").GetComponent<UIButton>().isEnabled);

			World.Click(cell, "");
			// The label shows the points the picked cell gives: 20 here.
			Assert.Equal("20", World.Label("WarPetDecomposeUI/Bottom/Money/Label"));
			World.Click("WarPetDecomposeUI/Bottom/DecomposeBtn");
			Assert.Equal("CG_DecomposeWarPetItem {\"DecomposeList\":[4000081]}", World.Sent("CG_DecomposeWarPetItem"));
			// This is the 600 restored by the finally block plus the 20 shown for the picked
			// books: 600 + 20 = 620.
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.WarPetData.LevelUpdatGold == 620));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.WarPetDecomposeUI) == null));
		}
		finally
		{
			if (World.UI(UIInfo.WarPetDecomposeUI) != null)
			{
				World.Click("WarPetDecomposeUI/UICommonTitle/Close");
			}
			World.Click("CombatPetUI/UICommonTitle/Close");
			// The books may already be gone if the decompose succeeded, so they are deleted only
			// when some remain.
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103057001) > 0)
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000081,\"m_nItemCount\":2}");
			}
			World.Send("GC_DecomposeWarPetItem {\"CurrIntegral\":600}");
			World.Drain();
		}
	}
}
