using UnityEngine;
using Xunit;

// The rune window's compose tab (合成, RuneComposeUILogic, sub-panel 2802): the rune recipes of FB_ItemCompoundBase
// (Type 301) under their type; the one locked behind a tower floor shows its tip; 雷霆神纹 from the two 寒冰神纹 of the
// rune bag sends CG_NewCompound_Ask and the server's GC_ComposeRune takes them out (the compose button goes off).
[Collection("network")]
public class P3RuneComposeTests
{
	[Fact]
	public void TwoIceRunesComposeAThunderRune()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWen/Close/Open/Btn");
		World.WaitUI(UIInfo.RuneControlUILogic);
		try
		{
			World.Find("RuneControlUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "RuneControlUILogic/RuneComposePanel";
			const string List = Page + "/ScrollView/Table/301";
			Assert.True(World.RunUntil(() => World.Find(List) != null));
			Assert.Equal("神纹", World.Label(List + "/Name"));
			World.Click(List);
			Assert.Equal("雷霆神纹", World.Label(List + "/ChildList/161000104/Active/Name"));

			World.Click(List + "/ChildList/161000105");
			Assert.True(World.TipShown(4905, "通天塔通天塔第5层"));

			World.Click(List + "/ChildList/161000104");
			Assert.Equal("雷霆神纹 lv.1", World.Label(Page + "/TargetName"));
			Assert.Equal("寒冰神纹 lv.1", World.Label(Page + "/Material0/Root/Name"));
			World.Click(Page + "/ComposeBtn");
			Assert.Contains("161000104", World.Sent("CG_NewCompound_Ask"));
			Assert.True(World.TipShown(4907, 20));
			Assert.False(World.Find(Page + "/ComposeBtn").GetComponent<UIButton>().isEnabled);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.RuneControlUILogic);
		}
	}
}
