using System.Linq;
using UnityEngine;
using Xunit;

// The compound window, as the player opens it: the HUD menu's compound item opens it (DiamondCompoundPanel, 211) on its
// item compound page (sub-panel 701, MenPiaoCompoundPanel): the gem recipes, the first chosen (an attack gem from 10
// strengthening stones and a medicine, "20/10" of the stones); its compound button sends CG_NewCompound_Ask. The second
// recipe (a level-2 gem from three attack gems, the bag holds two) refuses with its tip.
[Collection("network")]
public class P3CompoundTests
{
	const string Page = "MainPanel/MenPiaoCompoundPanel";

	static GameObject OpenCompoundWindow()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		Assert.NotNull(window);
		Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
		return window;
	}

	[Fact]
	public void TheMenusCompoundItemShowsTheRecipeAndTheCompoundButtonAsksTheServer()
	{
		World.Enter();
		GameObject window = OpenCompoundWindow();
		Transform page = window.GetComponentInChildren<MenPiaoCompoundPanel>().transform;
		Assert.Contains("攻击宝石", page.Find("Center/TargetName").GetComponent<UILabel>().text);
		Assert.Contains("20", page.Find("Left/Item1/Count").GetComponent<UILabel>().text);

		page.Find("CompoundBtn").gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		string ask = World.Sent("CG_NewCompound_Ask");
		Assert.Contains("\"ItemId\":109000001", ask);
		World.RunFrames(2);
		UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
	}

	[Fact]
	public void TooFewMaterialsShowItsTip()
	{
		World.Enter();
		GameObject window = OpenCompoundWindow();
		MenPiaoCompoundPanel page = window.GetComponentInChildren<MenPiaoCompoundPanel>();
		MenPiaoSubTableItem gem2 = page.GetComponentsInChildren<MenPiaoSubTableItem>().First(i => i.ItemId == 109000002);
		gem2.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(1);
		page.transform.Find("CompoundBtn").gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Assert.True(World.TipShown(1539));
		UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
	}
}
