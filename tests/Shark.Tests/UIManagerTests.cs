using UnityEngine;
using Xunit;

// The message box through the real path: MessageBoxLogic asks UIManager to show UIInfo.MessageBox, UIManager loads the
// view file UI/MessageBox/MessageBox from 002_Lib/Resources and instantiates it, MessageBoxLogic.Awake binds the
// AttributeList; a click on the OK button runs the caller's callback and closes the box.
[Collection("network")]
public class UIManagerTests
{
	static UILabel Label(GameObject box, string path)
	{
		return box.transform.Find(path).GetComponent<UILabel>();
	}

	[Fact]
	public void AnOpenBoxIsReusedAndOkRunsTheCallbackAndClosesIt()
	{
		int okCount = 0;
		MessageBoxLogic.OpenOKCancelBox("first", "title", () => okCount++, null);
		GameObject box = UIManager.GetUIByUIInfo(UIInfo.MessageBox);
		Assert.NotNull(box);
		Assert.Equal("first", Label(box, "Content").text);
		Assert.True(box.transform.Find("CancelBtn").gameObject.activeSelf);

		// a second box while one is open: the same UI, not a second copy, showing the new text
		MessageBoxLogic.OpenOKBox("second", null, () => okCount += 10);
		Assert.Same(box, UIManager.GetUIByUIInfo(UIInfo.MessageBox));
		int copies = 0;
		foreach (Transform child in box.transform.parent)
		{
			if (child.name == box.name)
			{
				copies++;
			}
		}
		Assert.Equal(1, copies);
		Assert.Equal("second", Label(box, "Content").text);
		Assert.False(box.transform.Find("CancelBtn").gameObject.activeSelf);

		box.transform.Find("OKBtn").gameObject.SendMessage("OnClick");
		Assert.Equal(10, okCount);
		Assert.Null(UIManager.GetUIByUIInfo(UIInfo.MessageBox));
		Assert.False(UIManager.IsAlreadyOpen(UIInfo.MessageBox));
	}

	[Fact]
	public void ACountDownBoxPressesOkByItselfWhenTheTimeIsUp()
	{
		int okCount = 0;
		MessageBoxLogic.OpenOKCancelCountDownBox("leave?", null, () => okCount++, null, NGUIText.Alignment.Left, 3);
		GameObject box = UIManager.GetUIByUIInfo(UIInfo.MessageBox);
		Assert.NotNull(box);
		Assert.EndsWith("(3)", Label(box, "OKBtn/Label").text);

		for (int frame = 0; frame < 25; frame++)
		{
			EngineLoop.Tick(0.1f);
		}
		Assert.EndsWith("(1)", Label(box, "OKBtn/Label").text);
		Assert.Equal(0, okCount);

		for (int frame = 0; frame < 10; frame++)
		{
			EngineLoop.Tick(0.1f);
		}
		Assert.Equal(1, okCount);
		Assert.Null(UIManager.GetUIByUIInfo(UIInfo.MessageBox));
	}

	// a pop-up window opened again while another covers it comes back on top: clearing the cache leaves it open
	[Fact]
	public void AWindowBroughtBackOnTopStaysOpenWhenTheCacheIsCleared()
	{
		World.Enter();
		try
		{
			UIManager.ShowUI(UIInfo.BAG);
			UIManager.ShowUI(UIInfo.GameSetUpLogic);
			UIManager.ShowUI(UIInfo.BAG);
			UIManager.ClearAllCacheUI();
			Assert.True(UIManager.UIIsOpenedById(UIInfo.BAG));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG);
			UIManager.CloseUI(UIInfo.GameSetUpLogic);
		}
	}
}
