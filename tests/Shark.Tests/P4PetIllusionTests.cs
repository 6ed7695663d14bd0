using Shark;
using UnityEngine;
using Xunit;

// Pets' 幻化 tab (92, sub-panel 9202, PetIllusionUILogic): the mounts of FB_PetMount (two owned, one unlocked by an item);
// 幻化 rides the chosen owned mount (CG_PetSetSelMountIdx_Ask; the reply's tip names it). Unlocking without the item shows 2556.
[Collection("network")]
public class P4PetIllusionTests
{
	const string T = "PetTrainUILogic/PetIllusionUILogic/";

	[Fact]
	public void TheIllusionTabRidesAMount()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ZuoJi/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.PetTrainUILogic);
		try
		{
			UICamera.Click(window.transform.Find("Tabs/Grid").GetChild(1).gameObject);
			Assert.True(World.RunUntil(() => World.Find(T + "Model/Name") != null));
			Assert.Equal("踏云驹", World.Label(T + "Model/Name"));
			Assert.NotNull(World.Find(T + "Left/ScrollView/Grid/2"));
			Assert.NotNull(World.Find(T + "Left/ScrollView/Grid/3"));

			World.Click(T + "Right/ActBtn");
			Assert.Contains("\"Index\":1", World.Sent("CG_PetSetSelMountIdx_Ask"));
			Assert.True(World.TipShown(2467, "踏云驹"));
			Assert.False(World.Find(T + "Right/ActBtn").GetComponent<UIButton>().isEnabled);

			World.Click(T + "Left/ScrollView/Grid/3");
			World.Click(T + "Right/ItemUnlock/Item/UnlockBtn");
			Assert.True(World.TipShown(2556));
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
		}
		finally
		{
			World.Click("PetTrainUILogic/UICommonTitle/Close");
		}
	}

	[Fact]
	public void AFilterThatHidesTheShownMountLeavesItsRide()
	{
		World.Enter();
		int ridden = GameManager.gameManager.PlayerDataPool.PetData.SelMountIdx;
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ZuoJi/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.PetTrainUILogic);
		try
		{
			UICamera.Click(window.transform.Find("Tabs/Grid").GetChild(1).gameObject);
			Assert.True(World.RunUntil(() => World.Find(T + "Left/ScrollView/Grid/2") != null));
			World.Click(T + "Left/ScrollView/Grid/2");
			Assert.Equal("赤焰麒麟", World.Label(T + "Model/Name"));
			// the special mounts' filter lists none of the owned ones; the panel still shows 赤焰麒麟 and rides it
			World.Click(T + "Left/Select");
			World.Click(T + "Left/Select/Panel/Grid/2");
			Assert.Null(World.Find(T + "Left/ScrollView/Grid/2"));
			World.Drain();
			World.Click(T + "Right/ActBtn");
			Assert.Contains("\"Index\":2", World.Sent("CG_PetSetSelMountIdx_Ask"));
		}
		finally
		{
			World.Click(T + "Left/Select");
			World.Click(T + "Left/Select/Panel/Grid/3");
			World.Click("PetTrainUILogic/UICommonTitle/Close");
			World.Send("GC_PetSetSelMountIdx_Ret {\"Index\":" + ridden + "}");
		}
	}
}
