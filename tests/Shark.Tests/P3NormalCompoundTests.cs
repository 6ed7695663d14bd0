using UnityEngine;
using Xunit;

// The compound window's normal page (普通合成: tab 1, TabType.NormalTab 2, sub-panel 702, NormalCompoundPanel): the
// attack gem kind lists 三级攻击宝石, made of two 二级攻击宝石 (the gem one level lower): with none the button shows the
// tip; with the two the server gives, CG_NewCompound_Ask goes out and the answer takes them.
[Collection("network")]
public class P3NormalCompoundTests
{
	[Fact]
	public void TheThirdLevelGemIsMadeOfTwoSecondLevelOnes()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			NormalCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<NormalCompoundPanel>()) != null));
			World.RunFrames(1);
			Assert.Contains("三级攻击宝石", World.Label(page.gameObject, "Center/TargetName"));
			World.Click(page.gameObject, "OneBtn");
			Assert.True(World.TipShown(9870021));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000033,\"ItemId\":109000002,\"ItemCount\":2}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => World.Label(page.gameObject, "Left/Item/Count").Contains("2")));
			World.Click(page.gameObject, "OneBtn");
			Assert.Contains("109000003", World.Sent("CG_NewCompound_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109000002) == 0));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
