using Shark;
using UnityEngine;
using Xunit;

// The minimap's function preview (FuncPerUILogic; the role holds mission 1, ESMID_FuncZhenXi) opens its tip
// (FuncPerTipUI, TipFuncPer) with the next function's words and opening condition; the history lists FB_FunctionPrepare.
[Collection("network")]
public class P1FuncPerTests
{
	[Fact]
	public void ThePreviewOpensItsTipAndItsHistoryListsTheFunctions()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/FuncPer/Root");
			GameObject tip = World.WaitUI(UIInfo.FuncPerTipUI);
			Assert.Equal("40级并完成任务【沙城来信】后开启", World.Label(tip, "FuncPerPanel/Limit"));
			Assert.Equal(StrDictionary.GetClientDictionaryString(1662451), World.Label(tip, "FuncPerPanel/Desc"));
			World.Click(tip, "FuncPerPanel/HistoryBtn");
			Transform grid = tip.transform.Find("ScrollView/Grid");
			Assert.Equal(2, grid.childCount);
			Assert.Equal("坐骑", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Equal("翅膀", World.Label(grid.GetChild(1).gameObject, "Name"));
			World.Click(tip, "HistoryPanel/CloseBtn");
			World.Click(tip, "FuncPerPanel/CloseBtn");
			Assert.True(World.RunUntil(() => !UIManager.UIIsOpenedById(UIInfo.FuncPerTipUI)));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FuncPerTipUI);
		}
	}

	// The function shown as its texture (FB_FunctionPrepare FakeObjIDList -1) stays so when the history closes.
	[Fact]
	public void ClosingTheHistoryBringsNoModelOverTheTexture()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/FuncPer/Root");
			GameObject tip = World.WaitUI(UIInfo.FuncPerTipUI);
			World.Click(tip, "FuncPerPanel/HistoryBtn");
			World.Click(tip, "HistoryPanel/CloseBtn");
			Assert.True(tip.transform.Find("FuncPerPanel/Tex").gameObject.activeSelf);
			Assert.False(tip.transform.Find("FuncPerPanel/Model").gameObject.activeSelf);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FuncPerTipUI);
		}
	}
}
