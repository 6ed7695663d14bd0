/*
 * Opens the war-pet window from the HUD menu and goes to its 合成 tab, the tab grid's eighth child.
 * It checks the first two grades and the tab's description. 合成 with nothing put in must give the
 * tip and send nothing. It then adds three 初级战宠技能书 in one stack and puts them in with 一键放入. It
 * then compounds them and checks the request, the emptied place and the name of the book got.
 */
using Xunit;

// The war-pet window's 合成 tab (sub-panel 7008): the grades of FB_WarPetCompound; 合成 with empty places shows 30008133 and
// sends nothing; 一键放入 puts the bag's three 初级战宠技能书 in, 合成 sends CG_WarPetCompoundAsk, the reply names the book got.
[Collection("network")]
public class P4WarPetCompoundTests
{
	const string C = "CombatPetUI/CombatPetCompoundLogic/";

	[Fact]
	public void ThreeSkillBooksPutInMakeABetterOne()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			// Click with an empty path clicks the eighth tab object itself.
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(7).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(C + "Left/Grid/1") != null));
			Assert.Equal("初级", World.Label(C + "Left/Grid/1/ActivityBtn/ActivityTxt"));
			Assert.Equal("中级", World.Label(C + "Left/Grid/2/InactiveBtn/InactiveTxt"));
			Assert.Equal("放入三本同品阶的技能书，合成一本更高品阶的技能书。", World.Label(C + "Left/Desc"));
			World.Drain();
			World.Click(C + "Bottom/RongLianBtn");
			Assert.True(World.TipShown(30008133));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_WarPetCompoundAsk"));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000023,\"ItemId\":103057001,\"ItemCount\":3}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103057001) == 3));
			World.Click(C + "Bottom/PutInBtn");
			Assert.NotNull(World.Find(C + "Right/Slot3/Item"));
			World.Click(C + "Bottom/RongLianBtn");
			// Beside the three ids, the request carries Type 1 and ZiType 1, with ItemCountList
			// empty.
			Assert.Equal("CG_WarPetCompoundAsk {\"ItemIdList\":[103057001,103057001,103057001],\"ItemCountList\":[],\"Type\":1,\"ZiType\":1,\"IsPatch\":false}", World.Sent("CG_WarPetCompoundAsk"));
			// The first place empties again only after the reply, which the wait covers before the
			// book's name is checked.
			Assert.True(World.RunUntil(() => World.Find(C + "Right/Slot1/Empty") != null));
			Assert.True(World.TextShown("中级战宠技能书"));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
		}
	}
}
