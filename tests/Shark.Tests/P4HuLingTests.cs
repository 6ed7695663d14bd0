using UnityEngine;
using Xunit;

// The ghost tab's 护灵 (TipHuLing, 366): the LingGong and LingYu levels with FB_HuLingBase's attributes; the LingYu level-up
// without LingYu shows its tip, the free first LingGong level sends CG_EquipGhost_Ask (OptType 2) and the answer shows level 1.
[Collection("network")]
public class P4HuLingTests
{
	[Fact]
	public void TheLingGongRisesAndTheLingYuLacksItsCoin()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(5).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find("TattooPanel/PanelContainer/EquipGhostUILogic") != null));
			World.Click("TattooPanel/PanelContainer/EquipGhostUILogic/HuLingBtn");
			World.WaitUI(UIInfo.TipHuLing);
			Assert.Equal("0", World.Label("TipHuLing/Left/Attrs/Attr0/Cur"));
			Assert.Equal("500", World.Label("TipHuLing/Left/Attrs/Attr2/Next"));

			World.Click("TipHuLing/Right/LevelUpBtn");
			Assert.True(World.TipShown(1662425));
			World.Click("TipHuLing/Left/LevelUpBtn");
			Assert.Equal("CG_EquipGhost_Ask {\"OptType\":2,\"Param\":1}", World.Sent("CG_EquipGhost_Ask"));
			Assert.True(World.RunUntil(() => World.Label("TipHuLing/Left/Attrs/Attr0/Cur") == "1"));
			Assert.Equal("50", World.Label("TipHuLing/Left/Attrs/Attr1/Cur"));
			World.Click("TipHuLing/UICommonTitle/Close");
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipHuLing);
			UIManager.CloseUI(UIInfo.TattooPanel);
			World.Send("GC_EquipGhost_Ret {\"OptType\":3,\"GhostList\":[{\"Component\":1,\"Level\":1},{\"Component\":2,\"Level\":1}],\"HuLingGongLevel\":0}");
		}
	}
}
