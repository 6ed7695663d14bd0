using UnityEngine;
using Xunit;

// The role window's quick change (QuickChangeEquipPanel): its drop-down lists the favourite sets of FB_QuickChangeEquip
// (套装一, 套装二); choosing the second sends CG_QuickChangeFavEquip_Ask and the answer shows that set (its own cloth in
// the cloth slot). The first set is given back at the end (the server's answer typed on it).
[Collection("network")]
public class P3QuickChangeTests
{
	[Fact]
	public void ChoosingTheSecondSetShowsIt()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			Assert.True(World.RunUntil(() => World.UI(UIInfo.BAG).GetComponentInChildren<MainPlayerShowRoot>() != null));
			Transform show = World.UI(UIInfo.BAG).GetComponentInChildren<MainPlayerShowRoot>().transform;
			Transform cloth = show.Find("Player/Container/Equips/Cloth");
			Assert.True(World.RunUntil(() => cloth.GetComponent<UIItemCtrl>().Item?.ItemGuid == 3000022));
			World.Click(show.gameObject, "Player/Container/QuickChange/MainBtn");
			Transform grid = show.Find("Player/Container/QuickChange/SubPanel/Grid");
			Assert.True(World.RunUntil(() => grid.gameObject.activeInHierarchy && grid.childCount == 2));
			Assert.Equal("套装二", grid.GetChild(1).Find("Label").GetComponent<UILabel>().text);
			grid.GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.Contains("\"Index\":1", World.Sent("CG_QuickChangeFavEquip_Ask"));
			Assert.True(World.RunUntil(() => cloth.GetComponent<UIItemCtrl>().Item?.ItemGuid == 3000025));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG);
			World.Send("GC_QuickChangeFavEquip_Ret {\"Index\":0}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.SuitEquipData.CurrentFavIndex == 0);
		}
	}
}
