using Shark;
using UnityEngine;
using Xunit;

// Pets' 圣灵 tab (92, sub-panel 9203, PetShengLingUILogic): the spirits of FB_ShengLingBase; 激活 of the first (no item
// needed) sends CG_ShengLingUnLock and the reply shows it at level 1; its help button shows the special rewards (416). The second needs an item the bag lacks: 11647.
[Collection("network")]
public class P4PetShengLingTests
{
	const string T = "PetTrainUILogic/PetShengLingUILogic/";

	[Fact]
	public void TheShengLingTabActivatesASpirit()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ZuoJi/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.PetTrainUILogic);
		try
		{
			UICamera.Click(window.transform.Find("Tabs/Grid").GetChild(2).gameObject);
			Assert.True(World.RunUntil(() => World.Find(T + "Right/QiangHua/JiHuo/Btn") != null));
			Assert.NotNull(World.Find(T + "Left/Grid/Item1/Select"));
			Assert.Equal("100", World.Label(T + "Right/QiangHua/Attrs/Attr1/Value"));
			// its special rewards (416, FB_ShengLingBase's SpecialLevelList)
			World.Click(T + "Right/HelpBtn");
			World.WaitUI(UIInfo.ShengLingItem);
			Assert.Equal("强化到5级获得", World.Label("ShengLingItem/ScrollView/Grid/Row0/Label"));
			Assert.Null(World.Find("ShengLingItem/ScrollView/Grid/Row2"));
			World.Click("ShengLingItem/CloseBtn");
			Assert.Null(World.UI(UIInfo.TipShengLingSpecail));

			World.Click(T + "Right/QiangHua/JiHuo/Btn");
			Assert.Contains("\"Id\":1", World.Sent("CG_ShengLingUnLock"));
			Assert.True(World.RunUntil(() => World.Find(T + "Right/QiangHua/Up") != null));
			Assert.Equal("1", World.Label(T + "Left/Total/Level"));
			Assert.Equal("200", World.Label(T + "Right/QiangHua/Attrs/Attr1/Next"));

			World.Click(T + "Left/Grid/Item2");
			Assert.True(World.RunUntil(() => World.Find(T + "Right/QiangHua/JiHuo/Btn") != null));
			World.Click(T + "Right/QiangHua/JiHuo/Btn");
			Assert.True(World.TipShown(11647));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_ShengLingUnLock"));
		}
		finally
		{
			World.Click("PetTrainUILogic/UICommonTitle/Close");
		}
	}
}
