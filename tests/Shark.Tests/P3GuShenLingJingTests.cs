/*
 * Drives the GuShen inlay page's suit tip and LingJing bag through clicks, then checks labels and
 * cell contents after each one. Two helpers read what the windows built: the unit held by a cell
 * in the bag's first row, and a layout's child by index. The suit tip is closed before the bag
 * opens. In the bag, the step filter is set first and the god filter after it. The tip opened from
 * a cell then leads to the compound window.
 */
using UnityEngine;
using Xunit;

// The GuShen inlay page's suits (套装, GuShenDiamondSuitTip, 3379: the suits of FB_OldGodSuitBase by god, the chosen one's
// attributes) and LingJing bag (灵晶包, GuShenDiamondBagTip, 202) with its step and god filters; a LingJing's tip (662) and
// its 合成, which opens the compound window on the GuShen page.
[Collection("network")]
public class P3GuShenLingJingTests
{
	const string Page = "GuShenUI/MainPanel/GuShenInlayPanel";

	/// <summary>
	/// Returns the Id of the unit held by the cell's GuShenDiamondItemCtrl, or 0 when the cell
	/// holds none, so an emptied cell can be compared as 0.
	/// </summary>
	static int CellId(string cell)
	{
		Shark.SMDOldGodDiamondUnit unit = World.Find("GuShenDiamondBagPanel/ScrollView/Grid/Row0/" + cell).GetComponent<GuShenDiamondItemCtrl>().ItemUnit;
		return unit == null ? 0 : unit.Id;
	}

	/// <summary>
	/// Returns null instead of throwing when the index is past childCount, so RunUntil can poll a
	/// list that is still being filled.
	/// </summary>
	static GameObject Child(string path, int i)
	{
		Transform t = World.Find(path).transform;
		return i < t.childCount ? t.GetChild(i).gameObject : null;
	}

	[Fact]
	public void TheLingJingBagFiltersAndTheSuitsShowTheirAttributes()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			// Child 1 of the tab grid is the inlay tab; its OnClick is invoked directly.
			World.Find("GuShenUI/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			// Waiting for DiamondBagBtn ensures the page is built before SuitBtn is clicked.
			Assert.True(World.RunUntil(() => World.Find(Page + "/DiamondBagBtn") != null));
			World.Click(Page + "/SuitBtn");
			World.WaitUI(UIInfo.GuShenDiamondSuitTip);
			const string Suit = "GuShenSuitInfoPanel";
			Assert.True(World.RunUntil(() => Child(Suit + "/Right/ScrollView/Table", 0) != null));
			Assert.Equal("赤龙", World.Label(Child(Suit + "/Left/ScrollView/MainGrid", 0), "Name"));
			Assert.Equal("赤龙灵晶·贰阶", World.Label(Child(Suit + "/Left/ScrollView/SubGrid", 1), "Selected/Name"));
			Assert.Equal("四件套效果", World.Label(Child(Suit + "/Right/ScrollView/Table", 1), "Name"));
			Assert.Equal("防御+300", World.Label(Child(Suit + "/Right/ScrollView/Table", 1), "Grid/Line"));
			UICamera.Click(Child(Suit + "/Left/ScrollView/MainGrid", 1));
			// One frame lets the sub-grid and table redraw for the newly chosen god before they
			// are read.
			World.RunFrames(1);
			Assert.Equal("玄武灵晶·壹阶", World.Label(Child(Suit + "/Left/ScrollView/SubGrid", 0), "Selected/Name"));
			Assert.Equal("防御+150", World.Label(Child(Suit + "/Right/ScrollView/Table", 0), "Grid/Line"));
			// The second table row still exists for this god but is hidden, so Child must not
			// return null here.
			Assert.False(Child(Suit + "/Right/ScrollView/Table", 1).activeSelf);
			UIManager.CloseUI(UIInfo.GuShenDiamondSuitTip);

			World.Click(Page + "/DiamondBagBtn");
			World.WaitUI(UIInfo.GuShenDiamondBagTip);
			Assert.Equal("灵晶包", World.Label("GuShenDiamondBagPanel/UICommonTitle/Title"));
			Assert.Equal("全部", World.Label("GuShenDiamondBagPanel/StepBtn/Label"));
			World.Click("GuShenDiamondBagPanel/StepBtn");
			World.Click("GuShenDiamondBagPanel/StepPanel/ScrollView/Grid/1");
			Assert.Equal("1阶", World.Label("GuShenDiamondBagPanel/StepBtn/Label"));
			Assert.Equal(2110101, CellId("Cell0"));
			World.Click("GuShenDiamondBagPanel/GuShenBtn");
			World.Click("GuShenDiamondBagPanel/GuShenPanel/ScrollView/Grid/2");
			Assert.Equal("玄武", World.Label("GuShenDiamondBagPanel/GuShenBtn/Label"));
			// With the god filter set to grid entry 2, the first cell holds no unit and reads as
			// 0.
			Assert.Equal(0, CellId("Cell0"));
			World.Click("GuShenDiamondBagPanel/GuShenBtn");
			World.Click("GuShenDiamondBagPanel/GuShenPanel/ScrollView/Grid/-1");
			// After the entry named -1 is chosen, Cell0 again holds a LingJing, whose tip is
			// checked next.
			World.Click("GuShenDiamondBagPanel/ScrollView/Grid/Row0/Cell0");
			World.WaitUI(UIInfo.TipGuShenDiamondEquip);
			Assert.Equal("赤龙攻击灵晶", World.Label("TipGuShenDiamondEquip/Name"));
			Assert.Equal("赤龙", World.Label("TipGuShenDiamondEquip/God"));
			Assert.Equal("合成", World.Label("TipGuShenDiamondEquip/Buttons/RightBtn/Label"));
			World.Click("TipGuShenDiamondEquip/Buttons/RightBtn");
			World.WaitUI(UIInfo.DiamondCompoundPanel);
			Assert.True(World.RunUntil(() => World.Find("DiamondCompoundPanel/MainPanel/GuShenEquipCompoundPanel") != null));
		}
		finally
		{
			// Closes every window the test may have opened, innermost first, even when an
			// assertion fails part way.
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
			UIManager.CloseUI(UIInfo.TipGuShenDiamondEquip);
			UIManager.CloseUI(UIInfo.GuShenDiamondSuitTip);
			UIManager.CloseUI(UIInfo.GuShenDiamondBagTip);
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
