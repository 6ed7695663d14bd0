using Shark;
using Xunit;

// The beast tab's out-place expansion (Left/AddSelectBtn, FB_PackageUnlock 3002): without a 神兽出战令 the panel shows "0/1"
// and its button is off (no tip in the code); with the pushed one 扩展 sends CG_AddShenShouSelectCount_Ask and the reply
// allows three beasts out.
[Collection("network")]
public class P4ShenShouSelectCountTests
{
	const string Tab = "ShenShouUIRoot/ShenShouUnitUILogic/";

	[Fact]
	public void AnOutPlaceIsAddedWithItsItem()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		try
		{
			World.Find("ShenShouUIRoot/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Tab + "Left/AddSelectBtn") != null));
			World.Click(Tab + "Left/AddSelectBtn");
			Assert.Equal("[FFA54C]0[-]/1", World.Label(Tab + "AddSelect/Item/Count"));
			Assert.False(World.Find(Tab + "AddSelect/AddBtn").GetComponent<UIButton>().isEnabled);
			World.Click(Tab + "AddSelect/CloseBtn");

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000061,\"ItemId\":104900002,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(104900002) == 1));
			World.Click(Tab + "Left/AddSelectBtn");
			Assert.Equal("1/1", World.Label(Tab + "AddSelect/Item/Count"));
			World.Click(Tab + "AddSelect/AddBtn");
			Assert.Equal("CG_AddShenShouSelectCount_Ask {}", World.Sent("CG_AddShenShouSelectCount_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Left/SelectCount") == "1/3"));
		}
		finally
		{
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
			World.Send("GC_AddShenShouSelectCount_Ret {\"Count\":2}");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000061,\"m_nItemCount\":1}");
		}
	}
}
