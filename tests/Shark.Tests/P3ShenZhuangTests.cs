using UnityEngine;
using Xunit;

// The equipment window's ShenZhuang tab (神装, EquipShenZhuangStrengthenPanel, sub-panel 1708): the worn god-outfit
// pieces (FB_EquipAttr.IsShenZhuang: the helmet) with their levels (GC_UserBaseData.ShenZhuangData), the first chosen
// with its cost (FB_ShenZhuangLevelUp); strengthening sends CG_ShenZhuangLevelUp_Ask, the answer shows level 1;
// the next level's shards missing, the tip.
[Collection("network")]
public class P3ShenZhuangTests
{
	[Fact]
	public void TheShenZhuangTabStrengthensTheHelmetAndThenLacksTheShards()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(7).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "TattooPanel/PanelContainer/EquipShenZhuangStrengthenPanel";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			const string Helmet = Page + "/Left/ScrollView/Grid/3000023";
			Assert.Equal("铁盔", World.Label(Helmet + "/Name"));
			Assert.Equal("0", World.Label(Helmet + "/Lv"));

			World.Click(Page + "/Btns/StrengthenBtn");
			Assert.Contains("\"Component\":3", World.Sent("CG_ShenZhuangLevelUp_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Helmet + "/Lv") == "1"));

			World.Click(Page + "/Btns/StrengthenBtn");
			Assert.True(World.TipShown(7201));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TattooPanel);
		}
	}
}
