using UnityEngine;
using Xunit;

// The seven-star array from the character window's bag page: the first star's name, its attributes and the cost item
// show; activating sends CG_ActiveSevenStart_Ask and the server's answer shows the star at level 1; a star whose cost
// the bag does not hold shows its tip. The attribute button shows the active stars' attributes (513), with none its tip.
[Collection("network")]
public class P2SevenStarTests
{
	const string Window = "SevenStarUILogic/";

	static void OpenSevenStar()
	{
		World.Enter();
		// the role's seven-star data as the server sends it with the base data: no star active
		World.Send("GC_UserBaseData {\"SevenStartData\":{\"SevenStartLevelData\":[]}}");
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		World.RunFrames(2);
		World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/SevenStar");
		World.WaitUI(UIInfo.SevenStarUILogic);
	}

	[Fact]
	public void ActivatingAStarSendsItsRequestAndShowsTheNewLevel()
	{
		OpenSevenStar();
		try
		{
			Assert.Equal("天枢  0级", World.Label(Window + "Info/Name"));
			Assert.StartsWith("生命上限", World.Label(Window + "Info/Current/Attr0/Name"));
			Assert.Equal("激活", World.Label(Window + "ActiveBtn/Label"));
			World.Click(Window + "AttrBtn");
			Assert.True(World.TipShown(2110009));
			World.Click(Window + "ActiveBtn");
			Assert.Contains("\"tabId\":1", World.Sent("CG_ActiveSevenStart_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Window + "Info/Name") == "天枢  1级", 3));
			Assert.Equal("升级", World.Label(Window + "ActiveBtn/Label"));
			World.Click(Window + "AttrBtn");
			World.WaitUI(UIInfo.TipSevenStarEffect);
			Assert.Equal("天枢  1级", World.Label("TipSevenStarEffect/ScrollView/Table/Group/Title"));
			Assert.Equal("+500", World.Label("TipSevenStarEffect/ScrollView/Table/Group/Attrs/AttrItem/Value"));
			World.Click("TipSevenStarEffect/CloseBtn");
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SevenStarUILogic);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}

	[Fact]
	public void AStarWhoseCostTheBagLacksShowsItsTip()
	{
		OpenSevenStar();
		try
		{
			// the second star costs 999 strengthening stones
			World.Find(Window + "Stars/Star2").GetComponentInChildren<SevenStarBtnItem>().gameObject.transform.Find("Btn").gameObject.SendMessage("OnClick");
			World.RunFrames(1);
			Assert.Equal("天璇  0级", World.Label(Window + "Info/Name"));
			World.Click(Window + "ActiveBtn");
			Assert.True(World.TipShown(1428));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SevenStarUILogic);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
