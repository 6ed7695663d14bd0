using System.Linq;
using UnityEngine;
using Xunit;

// The rune window's set-and-decompose page: the empty hole 3 chosen, a bag rune's cell opens its tip (the rune buttons,
// FB_CommonItem.TipItemBtnListType 1); 装备 fires Event_RuneEquipOnDecompose, on which the set page sends
// CG_EquipRune_Ask and GC_EquipRune_Ret puts the rune in the hole. A rune of an attribute already worn shows the tip.
[Collection("network")]
public class P3RuneWearTests
{
	const string Page = "RuneControlUILogic/RuneSetAndDecomposePanel";

	static void Wear(long guid)
	{
		World.Click(Page + "/RuneDecompose/Grid/" + guid);
		GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
		tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == "装备")
			.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	[Fact]
	public void TheBagRuneIsWornInTheChosenHole()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWen/Close/Open/Btn");
		World.WaitUI(UIInfo.RuneControlUILogic);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Page + "/RuneDecompose/Grid/8000009") != null));
			World.Click(Page + "/RuneSet/Slots/3");
			World.RunFrames(10);
			Wear(8000004);
			Assert.True(World.TipShown(4903));
			Wear(8000009);
			Assert.Contains("8000009", World.Sent("CG_EquipRune_Ask"));
			const string Name = Page + "/RuneSet/Slots/3/Active/SquareItemBig/Level/Name";
			Assert.True(World.RunUntil(() => World.Find(Name) != null && World.Label(Name) == "磐石神纹"));
		}
		finally
		{
			UIManager.CloseAllTipUI();
			UIManager.CloseUI(UIInfo.RuneControlUILogic);
		}
	}
}
