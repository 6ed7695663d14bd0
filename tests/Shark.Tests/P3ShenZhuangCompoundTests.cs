using System.Linq;
using UnityEngine;
using Xunit;

// The compound window's ShenZhuang page (神装合成: tab 8, DiamondCompoundPanel.TabType.ShenZhuangTab 9, sub-panel 709,
// RoleShenZhuangHeChengPanel): the god-outfit kind of FB_EquipCompoundTypeShenZhuang, its first rank chosen, the parts
// to make; the cloth chosen, compounding with no material in its slots shows the tip; the one-key button puts the
// bag's three two-star cloths in (70%), the confirmation sends CG_NewCompound_Ask and the answer empties the slots.
[Collection("network")]
public class P3ShenZhuangCompoundTests
{
	[Fact]
	public void TheThreeStarClothIsCompoundedFromThreeTwoStarOnes()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(8).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			RoleShenZhuangHeChengPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<RoleShenZhuangHeChengPanel>()) != null));
			GameObject root = page.gameObject;
			// the kind (三星神装) opened on its first rank (一阶神装; the second is locked), the parts to make
			Assert.Equal("三星神装", World.Label(root, "ScrollView/MainGrid/0/UnSelected/Name"));
			Assert.Equal(new[] { "一阶神装", "二阶神装" }, root.GetComponentsInChildren<ShenZhuangEquipSubTableItem>().Select(s => s.m_unSelectedNameLabel.text));
			EquipPointTableItem[] parts = root.GetComponentsInChildren<EquipPointTableItem>();
			Assert.Equal(new[] { "三星神装·衣", "三星神装·盔" }, parts.Select(p => p.m_selectedNameLabel.text));

			parts[0].gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			Assert.Contains("三星神装·衣", World.Label(root, "Right/Compound/TargetName"));
			World.Click(root, "Right/Compound/CompoundBtn");
			Assert.True(World.TipShown(1539));

			World.Click(root, "Right/Compound/OneKeyBtn");
			Assert.Equal("成功率：70%", World.Label(root, "Right/Compound/Rate"));
			World.Click(root, "Right/Compound/CompoundBtn");
			World.Click("MessageBox/OKBtn");
			string ask = World.Sent("CG_NewCompound_Ask");
			Assert.Contains("\"ItemId\":282301015", ask);
			Assert.Contains("3000051", ask);
			Assert.True(World.RunUntil(() => World.Label(root, "Right/Compound/Rate") == "成功率：0%"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
