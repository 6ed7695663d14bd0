using Shark;
using UnityEngine;
using Xunit;

// Welfare hall's sign-in page (101), open from level 60: the role is raised to 60 by the server's level-up message (and
// put back to 35 after); the hall opens on the month's sign-in days (FB_SignInReward), today's sign-in is sent and the
// server's answer marks the day signed.
[Collection("network")]
public class P6SignTests
{
	const string Page = "FuLiPanel/MainPanelInfo/DailySignPanel";

	[Fact]
	public void ALevel60RoleSignsInForTheDay()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":106,\"m_nData\":0}");
		World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":60,\"ExpLeft\":0}");
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi");
			World.WaitUI(UIInfo.FuLiPanel);
			Assert.True(World.RunUntil(() => World.Find(Page + "/ScrollView/Grid") != null && World.Find(Page + "/ScrollView/Grid").transform.childCount == 3));
			Assert.NotNull(World.Find("FuLiPanel/Scrollview/Grid/Sign/Active"));
			Assert.Equal("本月已签到0天，可补签3次", World.Label(Page + "/Retroactive"));
			GameObject day1 = World.Find(Page + "/ScrollView/Grid").transform.GetChild(0).gameObject;
			Assert.Equal("第1天", World.Label(day1, "ItemRoot/Label"));
			Assert.Equal("第2天", World.Label(World.Find(Page + "/ScrollView/Grid").transform.GetChild(1).gameObject, "ItemRoot/Label"));
			Assert.True(day1.transform.Find("ItemRoot/OK").gameObject.activeSelf);
			World.Click(day1, "ItemRoot/OK/OnClickMask");
			Assert.Contains("\"Type\":1", World.Sent("CG_RewardType"));
			Assert.True(World.RunUntil(() => day1.transform.Find("ItemRoot/Sign").gameObject.activeSelf));
			Assert.False(day1.transform.Find("ItemRoot/OK").gameObject.activeSelf);
			Assert.Equal("本月已签到1天，可补签3次", World.Label(Page + "/Retroactive"));
		}
		finally
		{
			World.Click("FuLiPanel/Panel/Close");
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":35,\"ExpLeft\":0}");
			World.Send("GC_Sync_MD {\"m_nIdx\":106,\"m_nData\":0}");
		}
		Assert.Null(World.UI(UIInfo.FuLiPanel));
	}

	// every listed day signed (mission data 236, EMissionData_GetInDaySignTime: 3 days, the three of FB_SignInReward): the page
	// opens on them without a throw
	[Fact]
	public void AllListedDaysSignedOpenThePage()
	{
		World.Enter();
		World.Send("GC_Sync_MD {\"m_nIdx\":236,\"m_nData\":3}");
		World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":60,\"ExpLeft\":0}");
		var errors = new System.Collections.Generic.List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (type == LogType.Exception) errors.Add(text); };
		Application.logMessageReceived += keep;
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime) == 3));
			World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi");
			World.WaitUI(UIInfo.FuLiPanel);
			Assert.True(World.RunUntil(() => World.Find(Page + "/ScrollView/Grid") != null && World.Find(Page + "/ScrollView/Grid").transform.childCount == 3));
			Assert.Equal("本月已签到3天，可补签3次", World.Label(Page + "/Retroactive"));
			World.RunFrames(5);
			Assert.Empty(errors);
		}
		finally
		{
			Application.logMessageReceived -= keep;
			World.Click("FuLiPanel/Panel/Close");
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":35,\"ExpLeft\":0}");
			World.Send("GC_Sync_MD {\"m_nIdx\":236,\"m_nData\":0}");
		}
		Assert.Null(World.UI(UIInfo.FuLiPanel));
	}
}
