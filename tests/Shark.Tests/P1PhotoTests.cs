using System.Collections.Generic;
using Games.GlobeDefine;
using UnityEngine;
using Xunit;

// Photo mode (FreeViewCameraLogic, 30) from the minimap's camera button: its effect tabs fill the effect list from
// FB_PhotoTabEffect / FB_PhotoEffect, an effect is picked, the show switches hide NPCs; in a team ship the player
// cannot show himself (tip Photo_Tips_3). A photo taken shows in the result panel.
[Collection("network")]
public class P1PhotoTests
{
	const string Photo = "FreeViewCameraPanel";

	static List<string> EffectNames()
	{
		List<string> names = new List<string>();
		foreach (Transform item in World.Find(Photo + "/EffectPanel/ScrollView/Grid").transform)
		{
			if (item.gameObject.activeSelf)
			{
				names.Add(item.Find("Desc").GetComponent<UILabel>().text);
			}
		}
		return names;
	}

	[Fact]
	public void TheCameraButtonOpensPhotoModeWithItsEffectTabsAndShowSwitches()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/CameraBtn");
		World.WaitUI(UIInfo.FreeViewCameraPanel);

		World.Click(Photo + "/PrePhoto/Right/MainTabs/3");
		Assert.Equal(new[] { "花瓣", "萤火" }, EffectNames());
		World.Click(Photo + "/PrePhoto/Right/MainTabs/2");
		Assert.Equal(new[] { "暖阳", "黑白" }, EffectNames());
		GameObject first = World.Find(Photo + "/EffectPanel/ScrollView/Grid").transform.GetChild(0).gameObject;
		first.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(1);
		Assert.True(first.transform.Find("Select").gameObject.activeSelf);

		World.Click(Photo + "/PrePhoto/Bottom/FilterBtn");
		// the guardian switch reads the role's model (a blank placeholder, FB_CharModel 3)
		Assert.NotNull(ObjManager.Instance.MainPlayer.ModelNode);
		World.Click(Photo + "/FilterPanel/ShouHu");
		Assert.True(ObjManager.Instance.GetHideMask(GameDefine_Globe.HideMask.ShouHu));
		World.Click(Photo + "/FilterPanel/ShouHu");
		World.Click(Photo + "/FilterPanel/Npc");
		Assert.True(ObjManager.Instance.GetHideMask(GameDefine_Globe.HideMask.NPC));
		World.Click(Photo + "/FilterPanel/Npc");
		Assert.False(ObjManager.Instance.GetHideMask(GameDefine_Globe.HideMask.NPC));

		// the photo: the screen shot (TakePhotoConnector) shows in the result panel; re-photo goes back
		World.Click(Photo + "/PrePhoto/Bottom/TakePhotoBtn");
		Assert.True(World.RunUntil(() => World.Find(Photo + "/Result/Scale/Photo") != null));
		Assert.NotNull(World.Find(Photo + "/Result/Scale/Photo").GetComponent<UITexture>().mainTexture);
		Assert.Null(World.Find(Photo + "/PrePhoto"));
		World.Click(Photo + "/Result/Scale/Bottom/RePhotoBtn");
		Assert.NotNull(World.Find(Photo + "/PrePhoto"));

		World.Click(Photo + "/ReturnBtn");
		Assert.True(World.RunUntil(() => World.UI(UIInfo.FreeViewCameraPanel) == null, 2));
	}

	[Fact]
	public void InATeamShipTheShowSelfSwitchStaysOffWithItsTip()
	{
		World.Enter();
		World.Send("GC_SyncTeamInfo {\"TeamId\":12,\"TeamLeader\":100002,\"TeamShipId\":1,\"IsInTeamShip\":true}");
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/CameraBtn");
			World.WaitUI(UIInfo.FreeViewCameraPanel);
			World.Click(Photo + "/PrePhoto/Bottom/FilterBtn");
			UIToggle self = World.Find(Photo + "/FilterPanel/Self").GetComponent<UIToggle>();
			Assert.False(self.value);
			World.Click(Photo + "/FilterPanel/Self");
			Assert.False(self.value);
			Assert.True(World.TipShown(9870013));
			World.Click(Photo + "/ReturnBtn");
		}
		finally
		{
			World.Send("GC_DismissTeam {}");
		}
	}
}
