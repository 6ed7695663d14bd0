using System.Linq;
using UnityEngine;
using Xunit;

// The gem window's other pages (DiamondMainPanel, 625, from the menu's gem item): CuiLian (tab 1, sub-panel 10002),
// ChaiJie (tab 2, 10003) and GongZhen (tab 3, 10004), on the cloth (equip point 1), whose first two holes hold a
// level-4 gem and a level-5 gem refined twice (the base data's EquipInlayData).
[Collection("network")]
public class P3GemPagesTests
{
	static GameObject OpenPage(int tab, string page)
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Dia/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondMainPanel);
		Assert.True(World.RunUntil(() => window.transform.Find("MainPanel/InlayPanel") != null));
		window.transform.Find("Tabs/Grid").GetChild(tab).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Assert.True(World.RunUntil(() => World.Find("DiamondMainPanel/MainPanel/" + page) != null));
		return World.Find("DiamondMainPanel/MainPanel/" + page);
	}

	static void ClickGem(GameObject page, int slot)
	{
		page.GetComponentsInChildren<CuiLianSubTag>().First(t => t.Index == slot).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(1);
	}

	[Fact]
	public void TheCuiLianPageRefinesTheClothsLevel4GemAndLacksStonesForTheLevel5()
	{
		World.Enter();
		try
		{
			GameObject page = OpenPage(1, "DiamondCuiLianLogic");
			Assert.Equal("衣服", World.Label(page, "ScrollView/MainGrid/1/UnSelected/Name"));
			Assert.Equal("头盔", World.Label(page, "ScrollView/MainGrid/3/UnSelected/Name"));
			World.Click(page, "ScrollView/MainGrid/1");
			// the cloth's two refinable gems, the first chosen: its refining now and next
			Assert.Equal(new[] { "四级攻击宝石", "五级攻击宝石" }, page.GetComponentsInChildren<CuiLianSubTag>().Select(t => t.m_unSelectedNameLabel.text));
			Assert.Equal("0", World.Label(page, "Right/CurrentAttr/Attr0/Label2"));
			Assert.Equal("5%", World.Label(page, "Right/NextAttr/NextAttr/Attr0/Label2"));

			World.Click(page, "Right/CuiLianBtn");
			string ask = World.Sent("CG_DiamondCuiLian_Ask");
			Assert.Contains("\"DiamondId\":109000004", ask);
			Assert.Contains("\"EquipPoint\":1", ask);
			Assert.True(World.RunUntil(() => World.Label(page, "Right/NextAttr/NextAttr/Attr0/Label2") == "10%"));
			Assert.Equal("5%", World.Label(page, "Right/CurrentAttr/Attr0/Label2"));

			ClickGem(page, 1);
			World.Click(page, "Right/CuiLianBtn");
			Assert.True(World.TipShown(60000023));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondMainPanel);
		}
	}

	[Fact]
	public void TheChaiJiePageTakesTheRefinedLevel5GemApart()
	{
		World.Enter();
		try
		{
			GameObject page = OpenPage(2, "DiaChaiJie");
			World.Click(page, "ScrollView/MainGrid/1");
			ClickGem(page, 1);
			Assert.Contains("15", World.Label(page, "Center/Item3/SquareItemBig/Count"));
			World.Click(page, "Right/ChaiJieBtn");
			Assert.Contains("\"SlotIndex\":1", World.Sent("CG_DiamondChaiJie_Ask"));
			// the answer undoes its refining: the cloth's list, opened again, no longer holds it
			Assert.True(World.RunUntil(() => !page.transform.Find("ScrollView/SubGrid").gameObject.activeSelf));
			World.Click(page, "ScrollView/MainGrid/1");
			Assert.DoesNotContain(page.GetComponentsInChildren<CuiLianSubTag>(), t => t.Index == 1);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondMainPanel);
			World.Send("GC_DiamondCuiLian_Ret {\"DiamondId\":109000005,\"EquipPoint\":1,\"SlotIndex\":1,\"Level\":2}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.InlayData.m_Data[1].CuiLianArray[1] == 2);
		}
	}

	[Fact]
	public void TheGongZhenPageRaisesTheClothsResonanceAndThenLacksTheMaterial()
	{
		World.Enter();
		try
		{
			// the cloth chosen first: its refined gem in a resonance place, level 0, ten strengthening stones to pay
			GameObject page = OpenPage(3, "DiaGongZhen");
			Assert.Equal("五级攻击宝石", World.Label(page, "Right/Slots/Slot1/1/Empty/Tips"));
			Assert.Equal("Lv.0", World.Label(page, "Right/Level"));
			// its attribute button: the resonance totals' window (626), the next step's attributes
			World.Click(page, "Right/AttrInfoBtn");
			Assert.Equal("共振总等级+100", World.Label(World.WaitUI(UIInfo.DiaGongZhenAttr), "NewAttrInfo/TopLabel"));
			Assert.Equal("攻击+3%", World.Label("DiaGongZhenAttr/NewAttrInfo/Attr1"));
			World.Click("DiaGongZhenAttr/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.DiaGongZhenAttr) == null));
			World.Click(page, "Right/GongZhenBtn");
			Assert.Contains("\"EquipPoint\":1", World.Sent("CG_EquipGongZhen_Ask"));
			Assert.True(World.RunUntil(() => World.Label(page, "Right/Level") == "Lv.1"));

			World.Click(page, "Right/GongZhenBtn");
			Assert.True(World.TipShown(60000021));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondMainPanel);
		}
	}

	// the cloth's refined gems raise its resonance coefficient (FB_DiamondCuiLian.Rate: 2000 for the level-5 gem refined
	// twice, 1000 more once the CuiLian page has refined the level-4 gem)
	[Fact]
	public void TheGongZhenPageShowsTheClothsRefiningCoefficient()
	{
		World.Enter();
		try
		{
			GameObject page = OpenPage(3, "DiaGongZhen");
			bool level4Refined = GameManager.gameManager.PlayerDataPool.InlayData.m_Data[1].CuiLianArray[0] > 0;
			Assert.Equal(level4Refined ? "1.30" : "1.20", World.Label(page, "Right/Attr/Add0/Label2"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondMainPanel);
		}
	}
}
