/*
 * Each test goes from the main menu through OpenTree to the JiLing tree tab, opens a JiLing window
 * and then its decompose window, and reads that window's grid cells through Icon and Empty while
 * it drives clicks and server answers. The finally blocks close the three windows from the
 * innermost outwards, even when an assertion failed, so the next test in the network collection
 * starts with none of them open.
 */
using UnityEngine;
using Xunit;

// JiLing's decompose windows: QiLing's (619, from the QiLing window, every piece chosen) and TianMing's (620, from the
// TianMing window, a piece chosen by a click) list the bag's pieces (FB_JiLingDecompose) with what they give; the
// decompose sends CG_JiLingDecompose and the answer takes the pieces out of the list.
[Collection("network")]
public class P2JiLingDecomposeTests
{
	/// <summary>
	/// Reads the sprite name of the Icon child of the grid's i-th cell; a missing cell or Icon
	/// throws, so a grid that is too short fails the test here.
	/// </summary>
	static string Icon(Transform grid, int i)
	{
		return grid.GetChild(i).Find("Icon").GetComponent<UISprite>().spriteName;
	}

	/// <summary>
	/// A cell counts as empty when its Quality child is inactive, which is how the tests see a
	/// decomposed piece leave its slot.
	/// </summary>
	static bool Empty(Transform grid, int i)
	{
		return !grid.GetChild(i).Find("Quality").gameObject.activeSelf;
	}

	/// <summary>
	/// OpenTree calls World.Enter itself, so each test calls it inside its try and a failure while
	/// opening still runs the closes. The tree is the tab grid's child 1, clicked by message, and
	/// the two frames let it build before its nodes are clicked.
	/// </summary>
	static void OpenTree()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JiLing/Close/Open/Btn");
		World.WaitUI(UIInfo.JiLingUILogic);
		World.Find("JiLingUILogic/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
		World.RunFrames(2);
	}

	[Fact]
	public void TheQiLingPiecesAreDecomposed()
	{
		try
		{
			OpenTree();
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/QiLing");
			World.WaitUI(UIInfo.JiLingQiLingUILogic);
			World.Click("JiLingQiLingUILogic/DecomposeBtn");
			World.WaitUI(UIInfo.JLQiLingDecomposeLogic);
			Transform grid = World.Find("JLQiLingDecomposeLogic/ScrollView/Grid").transform;
			Assert.Equal("80", World.Label("JLQiLingDecomposeLogic/Money/JiLing"));
			Assert.Equal("item_qilingjingpo", Icon(grid, 0));
			Assert.Equal("item_qilingsuipian", Icon(grid, 1));
			Assert.False(Empty(grid, 0));
			// Every piece is chosen in this window, so the sent request is checked for both ids.
			World.Click("JLQiLingDecomposeLogic/DecomposeBtn");
			string sent = World.Sent("CG_JiLingDecompose");
			Assert.Contains("3000061", sent);
			Assert.Contains("3000062", sent);
			// RunUntil waits for the server's answer to refresh the grid, and cell 0 turning empty
			// shows the pieces were taken out.
			Assert.True(World.RunUntil(() => Empty(grid, 0)));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JLQiLingDecomposeLogic);
			UIManager.CloseUI(UIInfo.JiLingQiLingUILogic);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}

	[Fact]
	public void ATianMingPieceIsDecomposed()
	{
		try
		{
			OpenTree();
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/TianMing");
			World.WaitUI(UIInfo.JiLingTianMingUILogic);
			World.Click("JiLingTianMingUILogic/DecBtn");
			World.WaitUI(UIInfo.JLTianMingDecomposeLogic);
			Transform grid = World.Find("JLTianMingDecomposeLogic/ScrollView/Grid").transform;
			Assert.Equal("0", World.Label("JLTianMingDecomposeLogic/Money/Count"));
			Assert.Equal("item_tianmingsuipian", Icon(grid, 1));
			// Nothing is chosen when the window opens, so the count reads 0; clicking cell 0
			// chooses that piece and the count becomes 15.
			grid.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.Equal("15", World.Label("JLTianMingDecomposeLogic/Money/Count"));
			World.Click("JLTianMingDecomposeLogic/DecomposeBtn");
			Assert.Contains("\"type\":2", World.Sent("CG_JiLingDecompose"));
			// The list closes up after the answer: cell 1 is now empty, and the piece whose icon
			// sat in cell 1 now sits in cell 0.
			Assert.True(World.RunUntil(() => Empty(grid, 1)));
			Assert.Equal("item_tianmingsuipian", Icon(grid, 0));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JLTianMingDecomposeLogic);
			UIManager.CloseUI(UIInfo.JiLingTianMingUILogic);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}

	[Fact]
	public void ADecomposeLeavesNoTianMingPieceChosen()
	{
		try
		{
			OpenTree();
			World.Click("JiLingUILogic/MainPanel/JiLingTreeUILogic/TianMing");
			World.WaitUI(UIInfo.JiLingTianMingUILogic);
			World.Click("JiLingTianMingUILogic/DecBtn");
			World.WaitUI(UIInfo.JLTianMingDecomposeLogic);
			World.Find("JLTianMingDecomposeLogic/ScrollView/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.NotEqual("0", World.Label("JLTianMingDecomposeLogic/Money/Count"));
			// the decompose's answer refreshes the list: the pieces now in its slots were not chosen
			World.Send("GC_JiLingDecompose {\"type\":2}");
			Assert.Equal("0", World.Label("JLTianMingDecomposeLogic/Money/Count"));
			// With nothing chosen after the refresh, the button is disabled as well as the count
			// reset.
			Assert.False(World.Find("JLTianMingDecomposeLogic/DecomposeBtn").GetComponent<UIButton>().isEnabled);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JLTianMingDecomposeLogic);
			UIManager.CloseUI(UIInfo.JiLingTianMingUILogic);
			UIManager.CloseUI(UIInfo.JiLingUILogic);
		}
	}
}
