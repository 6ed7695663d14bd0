using UnityEngine;
using Xunit;

// The LingGang window's step tab (定力, LingGangStepUpUI, sub-panel 1802): step-up without the experience shows its tip;
// the decompose button opens LingGangFenJieUI (498) with the bag's two essences chosen, whose decompose sends
// CG_LingGangDecompose_Ask and the answer fills the experience (100/100); the step-up then sends
// CG_LingGangStepLevelUp_Ask and the answer lights the second star.
[Collection("network")]
public class P3LingGangStepTests
{
	[Fact]
	public void DecomposingEssencesFillsTheExperienceAndTheStepRises()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingGang/Close/Open/Btn");
		World.WaitUI(UIInfo.LingGangMainPanel);
		try
		{
			World.Find("LingGangMainPanel/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "LingGangMainPanel/MainPanel/LingGangStepUpUI/Right";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Equal("[FBFFFF]0/[B8D7FF]100", World.Label(Page + "/ExpBarRoot/Exp"));
			World.Click(Page + "/StepUpBtn");
			Assert.True(World.TipShown(4552));

			World.Click(Page + "/ResolveBtn");
			World.WaitUI(UIInfo.LingGangFenJieUI);
			Assert.Equal("100", World.Label("LingGangFenJieUI/Exp"));
			World.Click("LingGangFenJieUI/FenJieBtn");
			Assert.Contains("3000041", World.Sent("CG_LingGangDecompose_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/ExpBarRoot/Exp") == "[FBFFFF]100/[B8D7FF]100"));

			World.Click(Page + "/StepUpBtn");
			World.Sent("CG_LingGangStepLevelUp_Ask");
			Assert.True(World.RunUntil(() => World.Find(Page + "/StarIcon/Icon1") != null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LingGangFenJieUI);
			UIManager.CloseUI(UIInfo.LingGangMainPanel);
		}
	}
}
