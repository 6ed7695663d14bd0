using UnityEngine;
using Xunit;

// The character window (77, UIBagCtrl) as the player opens it from the HUD's head: its attribute page shows the main
// player's name, level, exp and HP from the server's data; opening it asks the server for the titles and achievements.
[Collection("network")]
public class P2PlayerInfoTests
{
	const string Standard = "BAG/AtrBagPanel/RightAnchor/AttGroup/Standard/";

	[Fact]
	public void TheHeadOpensTheCharacterWindowOnItsAttributePage()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		Assert.Contains("CG_RequestTitle", World.Sent("CG_RequestTitle"));
		World.RunFrames(5);

		PlayerData role = GameManager.gameManager.PlayerDataPool;
		Assert.Equal("Lanxi", World.Label(Standard + "Name/Value"));
		Assert.Equal(role.AttrData.Level + "级", World.Label(Standard + "Level/Value"));
		Assert.Equal("5000", World.Label(Standard + "Hp/Value"));
		Assert.Equal(StrDictionary.GetClientDictionaryString(2003171), World.Label("BAG/TitleName"));
		Assert.Equal("角色", World.Label("BAG/UICommonTitle/Title"));

		World.Click("BAG/UICommonTitle/Close");
		Assert.Null(World.UI(UIInfo.BAG));
	}

	[Fact]
	public void TheHeadInAnArenaSceneShowsItsTipInstead()
	{
		World.Enter();
		PlayerData role = GameManager.gameManager.PlayerDataPool;
		int scene = role.CurSceneClassId;
		role.CurSceneClassId = 600;
		try
		{
			World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
			Assert.True(World.TipShown(99115));
			Assert.Null(World.UI(UIInfo.BAG));
		}
		finally
		{
			role.CurSceneClassId = scene;
		}
	}
}
