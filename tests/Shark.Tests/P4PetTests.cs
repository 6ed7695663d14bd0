using Shark;
using Xunit;

// Pets (坐骑, 92): the menu item ZuoJi opens the host window (PetUILogic) on its train tab (sub-panel 9201,
// PetTrainUILogic): level, exp and the pills of FB_PetBase; 培养 sends CG_PetAddExp_Ask and the reply shows the new exp.
// The pills are given as the server would (its bag is full on entering). Without pills the button opens the pill's tip (UIItemCtrl's click) and sends nothing.
[Collection("network")]
public class P4PetTests
{
	const string T = "PetTrainUILogic/PetTrainUILogic/";

	[Fact]
	public void TheTrainTabFeedsThePet()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000031,\"ItemId\":103058000,\"ItemCount\":3}],\"IsNoTip\":true}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ZuoJi/Close/Open/Btn");
		World.WaitUI(UIInfo.PetTrainUILogic);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(T + "Right/Level") != null));
			Assert.Equal("Lv.1", World.Label(T + "Right/Level"));
			Assert.Equal("1000", World.Label(T + "Right/Attrs/Attr0/Value"));
			Assert.Equal("+200", World.Label(T + "Right/Attrs/Attr0/Next"));
			Assert.Contains("20/", World.Label(T + "Right/Exp/Label"));
			Assert.Contains("3/1", World.Label(T + "Right/Bottom/LevelUp/Item/Cell/Count"));

			World.Click(T + "Right/Bottom/LevelUp/Btns/AddExpBtn");
			World.Sent("CG_PetAddExp_Ask");
			Assert.True(World.RunUntil(() => World.Label(T + "Right/Exp/Label").Contains("40/")));
			Assert.Contains("2/1", World.Label(T + "Right/Bottom/LevelUp/Item/Cell/Count"));

			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000031,\"m_nItemCount\":2}");
			Assert.True(World.RunUntil(() => World.Label(T + "Right/Bottom/LevelUp/Item/Cell/Count").Contains("0[-]/1")), World.Label(T + "Right/Bottom/LevelUp/Item/Cell/Count"));
			World.Click(T + "Right/Bottom/LevelUp/Btns/AddExpBtn");
			World.WaitUI(UIInfo.CommonItemTipsUI);
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_PetAddExp_Ask"));
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
		}
		finally
		{
			World.Click("PetTrainUILogic/UICommonTitle/Close");
		}
	}
}
