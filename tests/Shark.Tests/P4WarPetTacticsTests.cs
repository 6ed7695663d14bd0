using Shark;
using Xunit;

// The war-pet window's 战术 tab (sub-panel 7006): 培养 without a 阵法培养丹 shows its tip and sends nothing; with the pushed
// pill it sends CG_WarPetArrayLevelUp_Ask and the reply shows the tactics' exp. The 阵灵 panel lists FB_WarPetArrayEffect.
// At a step level 进阶 replaces 培养: without its pill the same tip; with it IsShengJie true, and the reply the next level.
[Collection("network")]
public class P4WarPetTacticsTests
{
	const string T = "CombatPetUI/CombatPetTacticalLogic/";

	[Fact]
	public void TacticsTrainingNeedsAPillThenTheReplyShowsItsExp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(5).gameObject, "");
			Assert.True(World.RunUntil(() => World.Label(T + "Right/Exp/Value") == "0/100"));
			World.Click(T + "Right/ZhenLingBtn");
			Assert.Equal("[818181]1只橙色战宠上阵：全体战宠攻击提升5%", World.Label(T + "AttrPanel/pivot/Attr/Attr1"));
			World.Click(T + "AttrPanel/Close");

			World.Click(T + "Right/LevelUpBtn");
			Assert.True(World.TipShown(30008177));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_WarPetArrayLevelUp_Ask "));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000051,\"ItemId\":109200004,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200004) == 1));
			World.Click(T + "Right/LevelUpBtn");
			Assert.Equal("CG_WarPetArrayLevelUp_Ask {\"IsShengJie\":false}", World.Sent("CG_WarPetArrayLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(T + "Right/Exp/Value") == "50/100"));

			// a step level (2: FB_WarPetArrayTechniqueLevelUp's UnLockItem) shows 进阶 instead, which needs its own pill
			World.Send("GC_WarPetArrayLevelUp_Ret {\"ArrayLevel\":2,\"ArrayExp\":0,\"ArrayList\":[0,-1,-1]}");
			Assert.True(World.RunUntil(() => World.Find(T + "Right/JinJieBtn") != null && World.Find(T + "Right/LevelUpBtn") == null));
			World.Click(T + "Right/JinJieBtn");
			Assert.True(World.TipShown(30008177));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_WarPetArrayLevelUp_Ask "));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000053,\"ItemId\":109200005,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200005) == 1));
			World.Click(T + "Right/JinJieBtn");
			Assert.Equal("CG_WarPetArrayLevelUp_Ask {\"IsShengJie\":true}", World.Sent("CG_WarPetArrayLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Find(T + "Right/LevelUpBtn") != null && World.Label(T + "Right/Exp/Value") == "0/300"));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
			foreach (string guid in new[] { "4000051", "4000053" })
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":" + guid + ",\"m_nItemCount\":1}");
			}
			World.Send("GC_WarPetArrayLevelUp_Ret {\"ArrayLevel\":0,\"ArrayExp\":0,\"ArrayList\":[0,-1,-1]}");
		}
	}
}
