using Shark;
using Xunit;

// Pets' soul stones (坐骑 92, train tab): the left 魂石 button opens the panel (PetSoulStoneUILogic) with FB_PetSoulStone's
// mount stones (type 1) at the levels the player has; a stone's 使用 with the stone in the bag sends CG_AddPetSoulStone_Ask
// and the reply (GC_AddPetSoulStone_Ret) shows its new level and attributes. The stone is given as the server would.
[Collection("network")]
public class P4PetSoulStoneTests
{
	const string T = "PetTrainUILogic/PetTrainUILogic/";
	const string G = T + "SoulStone/Root/ScrollView/Grid/";

	[Fact]
	public void ASoulStoneRaisesItsLevel()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000032,\"ItemId\":103058001,\"ItemCount\":1}],\"IsNoTip\":true}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ZuoJi/Close/Open/Btn");
		World.WaitUI(UIInfo.PetTrainUILogic);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(T + "Left/SoulStoneBtn/RedPoint") != null));
			World.Click(T + "Left/SoulStoneBtn");
			Assert.True(World.RunUntil(() => World.Find(G + "2") != null));
			Assert.Equal("0/5", World.Label(G + "1/ExpBg/Level"));

			World.Click(G + "1/UseBtn");
			Assert.Contains("\"Id\":1", World.Sent("CG_AddPetSoulStone_Ask"));
			Assert.True(World.RunUntil(() => World.Label(G + "1/ExpBg/Level") == "1/5"));
			Assert.Contains("+100", World.Label(G + "1/0"));
			Assert.Null(World.Find(G + "1/UseBtn/RedPoint"));
			World.Click(T + "SoulStone/Root/CloseBtn");
			Assert.Null(World.Find(G + "1"));
		}
		finally
		{
			World.Send("GC_AddPetSoulStone_Ret {\"Id\":1,\"Level\":0}");
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103058001) > 0)
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000032,\"m_nItemCount\":1}");
			}
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.PetSoulStoneData.GetPetSoulStoneLevel(1) == 0
				&& GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103058001) == 0);
			World.Click("PetTrainUILogic/UICommonTitle/Close");
		}
	}
}
