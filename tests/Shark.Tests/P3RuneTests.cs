using Xunit;

// The rune window (神纹, RuneControlUILogic 256, menu item "ShenWen"), set-and-decompose tab (sub-panel 2801): the runes
// of the base data's RuneData, two set and a third hole empty, two in the rune bag; a bag rune chosen and decomposed
// sends CG_DecomposeRune_Ask and the answer takes it out; the empty hole's click shows its tip.
[Collection("network")]
public class P3RuneTests
{
	[Fact]
	public void TheChosenRuneIsDecomposedAndTheEmptyHoleGivesTheTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWen/Close/Open/Btn");
		World.WaitUI(UIInfo.RuneControlUILogic);
		try
		{
			const string Page = "RuneControlUILogic/RuneSetAndDecomposePanel";
			Assert.True(World.RunUntil(() => World.Find(Page + "/RuneDecompose/Grid/8000003") != null));
			Assert.Equal("烈焰神纹", World.Label(Page + "/RuneSet/Slots/0/Active/SquareItemBig/Level/Name"));
			Assert.Equal("Lv.1", World.Label(Page + "/RuneSet/Slots/1/Active/SquareItemBig/Level"));
			Assert.NotNull(World.Find(Page + "/RuneDecompose/Grid/8000004"));

			World.Click(Page + "/RuneDecompose/Grid/8000003");
			Assert.Equal("10", World.Label(Page + "/RuneDecompose/Spar"));
			World.Click(Page + "/RuneDecompose/DecomposeBtn");
			Assert.Contains("8000003", World.Sent("CG_DecomposeRune_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/RuneDecompose/Grid/8000003") == null));

			World.Click(Page + "/RuneSet/Slots/2/Active/Empty");
			Assert.True(World.TipShown(2030117));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.RuneControlUILogic);
		}
	}
}
