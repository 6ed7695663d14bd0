using System.Linq;
using UnityEngine;
using Xunit;

// The fourth change's soul grids (转职 243, ChangeJob_4): a grid's click opens its tip (HunGeTips, 329) with FB_HunGeBase's name
// and attributes; a grid whose previous one is closed names that one (98111); with the previous lit, 开启 without 魂晶 asks to
// spend true qi and sends CG_OpenHunGe_Ask (type 1), and the lit grid's tip shows it open.
[Collection("network")]
public class P4HunGeTests
{
	const string Grids = "ChangeJobUI/AllPanel/ChangeJob_4/Normal/ItemList/";

	[Fact]
	public void TheLastGridOpensWithTrueQi()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		int level = pool.AttrData.Level, job = pool.ChangeJobId;
		try
		{
			pool.AttrData.Level = 350;
			pool.ChangeJobId = pool.AttrData.MenPai + 3;
			World.Send("GC_Sync_MD {\"m_nIdx\":327,\"m_nData\":1023}");
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemId == 101000013).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangeJobUI);

			World.Click(Grids + "12");
			World.WaitUI(UIInfo.HunGeTips);
			Assert.Equal("魂格·十二", World.Label("HunGeTips/Scene/Name"));
			Assert.Equal("1200", World.Label("HunGeTips/Scene/AttrInfo/AttrList/Attr1/Value"));
			World.Click("HunGeTips/Scene/Btn");
			Assert.True(World.TipShown(98111, "魂格·十一"));

			World.Send("GC_Sync_MD {\"m_nIdx\":327,\"m_nData\":2047}");
			World.Click(Grids + "12");
			World.WaitUI(UIInfo.HunGeTips);
			World.Click("HunGeTips/Scene/Btn");
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_OpenHunGe_Ask {\"Type\":1}", World.Sent("CG_OpenHunGe_Ask"));
			Assert.True(World.RunUntil(() => pool.AttrData.CurExp == 200));
			World.Click(Grids + "12");
			World.WaitUI(UIInfo.HunGeTips);
			Assert.True(World.RunUntil(() => World.Find("HunGeTips/Scene/Bg (1)") != null));
			Assert.Null(World.Find("HunGeTips/Scene/Btn"));
			World.Click("HunGeTips/Scene/CloseBtn");
		}
		finally
		{
			pool.AttrData.Level = level;
			pool.ChangeJobId = job;
			World.Send("GC_Sync_MD {\"m_nIdx\":327,\"m_nData\":4095}");
			World.Send("GC_UserBaseData {\"Exp\":1200}");
			UIManager.CloseUI(UIInfo.HunGeTips);
			UIManager.CloseUI(UIInfo.ChangeJobUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
