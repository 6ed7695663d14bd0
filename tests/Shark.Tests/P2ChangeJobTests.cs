using System.Linq;
using UnityEngine;
using Xunit;

// The sect switch: the sect card's item tip (button logic 1107) opens the sect window (348) with the other sects; a role
// under level 30 gets tip 48007; the switch sends CG_ChangeMenPai_Ask and the answer opens the end window (349).
[Collection("network")]
public class P2ChangeJobTests
{
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";
	const string Grid = "ChangeMenPaiUI/ChangeMePaiPanel/LeftPanel/SVRoot/Scroll View/Grid";

	[Fact]
	public void TheSectCardSwitchesTheSect()
	{
		World.Enter();
		int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == 101000012)
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(World.WaitUI(UIInfo.CommonItemTipsUI), "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangeMenPaiUI);
			Transform grid = World.Find(Grid).transform;
			Assert.Equal("九幽", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Contains("引龙", Enumerable.Range(0, grid.childCount).Select(i => World.Label(grid.GetChild(i).gameObject, "Name")));

			// a role under the conditions' level 30 (set as data: a level-up message also brings the time-limited sale's window up)
			GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level = 20;
			World.Click("ChangeMenPaiUI/ChangeMePaiPanel/RightPanel/ChangeBtn");
			Assert.True(World.TipShown(48007));
			GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level = level;

			World.Drain();
			World.Click("ChangeMenPaiUI/ChangeMePaiPanel/RightPanel/ChangeBtn");
			Assert.Contains("\"MenPai\":10", World.Sent("CG_ChangeMenPai_Ask"));
			World.WaitUI(349);
		}
		finally
		{
			GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level = level;
			UIManager.CloseUI(349);
			UIManager.CloseUI(UIInfo.ChangeMenPaiUI);
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
