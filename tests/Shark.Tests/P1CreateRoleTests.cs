using UnityEngine;
using Xunit;

// The create panel's own checks of the name before CG_CreateChar goes out (CreateRoleUILogic.OnEnterBtnOnClick):
// a name of digits only shows tip 2460, a name with '[' or ']' tip 11304; neither is sent, the panel puts a random
// name in its place (and would create with it after its three-second countdown).
[Collection("network")]
public class P1CreateRoleTests
{
	[Fact]
	public void ANameOfDigitsOrWithBracketsShowsItsTipAndIsNotSent()
	{
		World.Enter();
		GameManager.gameManager.BackToLogin();
		GameObject login = null;
		Assert.True(World.RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(160);
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		GameObject roles = World.WaitUI(UIInfo.SelCharCreateSelectRoot);
		World.Sent("Msg_CS_Ask_Login");
		World.Click(roles, "SelectPanel/CreateBtn");
		World.RunFrames(5);
		UIInput name = roles.transform.Find("CreatePanel/Bottom/NameInput").GetComponent<UIInput>();

		name.value = "12345";
		World.Click(roles, "CreatePanel/Bottom/EnterBtn");
		Assert.True(World.TipShown(2460));
		Assert.NotEqual("12345", name.value);

		name.value = "Qing[yun]";
		World.Click(roles, "CreatePanel/Bottom/EnterBtn");
		Assert.True(World.TipShown(11304));
		Assert.NotEqual("Qing[yun]", name.value);

		// back to login before the countdown runs out: nothing was sent for the refused names
		GameManager.gameManager.BackToLogin();
		Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_CreateChar "));
		Assert.True(World.RunUntil(() => UIManager.GetUIByUIInfo(UIInfo.LogOnUI) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		// back into the world for the tests after this one
		World.Enter();
	}
	// The class picked on the left (FB_CreatePlayer 3, 逍遥, a class with both sexes) and the sex picked top right go out
	// as CG_CreateChar's CreateId (3 male, 4 female); the server's GC_RetCreateChar logs the new role in.
	[Fact]
	public void TheClassAndSexPickedGoOutInCreateChar()
	{
		World.Enter();
		GameManager.gameManager.BackToLogin();
		GameObject login = null;
		Assert.True(World.RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(160);
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		GameObject roles = World.WaitUI(UIInfo.SelCharCreateSelectRoot);
		World.Click(roles, "SelectPanel/CreateBtn");
		World.RunFrames(5);
		World.Click(roles, "CreatePanel/Left/3");
		Assert.True(roles.transform.Find("CreatePanel/Left/3/HeighLight").gameObject.activeSelf);
		Assert.True(roles.transform.Find("CreatePanel/TopRight/FemaleBtn").gameObject.activeSelf);
		World.Click(roles, "CreatePanel/TopRight/MaleBtn");
		World.Click(roles, "CreatePanel/TopRight/FemaleBtn");
		Assert.True(roles.transform.Find("CreatePanel/TopRight/FemaleBtn/Selected").gameObject.activeSelf);
		roles.transform.Find("CreatePanel/Bottom/NameInput").GetComponent<UIInput>().value = "Qingyun";
		World.Drain();
		World.Click(roles, "CreatePanel/Bottom/EnterBtn");
		Assert.Contains("\"CreateId\":4,\"CharName\":\"Qingyun\"", World.Sent("CG_CreateChar"));
		Assert.Contains("100003", World.Sent("CG_SelectChar"));
		// the push service's answer to the registration request made on selecting (PushNotificationConnector)
		Assert.Equal("CG_UploadJPushRegistrationID {\"RegistrationID\":\"1a0018970a3b2c4d5e6\"}", World.Sent("CG_UploadJPushRegistrationID"));
		// back into the world for the tests after this one
		World.Enter();
	}
	// The create panel's 创建角色 (BottomRight/CreateRoleBtn, OnCreateRoleBtnClick) opens the face panel (KneadFaceRoot,
	// KneadFaceUILogic): the class's face presets (FB_KneadFaceOfPrefab), the one clicked marked; a name of digits shows
	// tip 2460; its enter button sends CG_CreateChar with the face data gathered from the model (MeshControlHelper): the preset,
	// and the face sliders and hair the preset set.
	[Fact]
	public void TheFacePanelShowsItsPresetsAndItsEnterSendsCreateChar()
	{
		World.Enter();
		GameManager.gameManager.BackToLogin();
		GameObject login = null;
		Assert.True(World.RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(160);
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		GameObject roles = World.WaitUI(UIInfo.SelCharCreateSelectRoot);
		World.Click(roles, "SelectPanel/CreateBtn");
		World.RunFrames(5);
		World.Click(roles, "CreatePanel/Left/3");
		World.Click(roles, "CreatePanel/TopRight/MaleBtn");
		World.Click(roles, "CreatePanel/TopRight/FemaleBtn");
		World.Click(roles, "CreatePanel/BottomRight/CreateRoleBtn");
		World.RunFrames(5);
		Assert.False(roles.transform.Find("CreatePanel").gameObject.activeSelf);
		const string grid = "KneadFaceRoot/Content/Prefab/Scroll/Grid/";
		Assert.Equal("清秀", World.Label(roles, grid + "Item1/Label"));
		Assert.Equal("英气", World.Label(roles, grid + "Item2/Label"));
		World.Click(roles, grid + "Item2");
		// once the model is up, the panel fills its tabs from the preset (Event_LoadedFaceModel, SetPrefab)
		World.RunFrames(5);
		Assert.True(roles.transform.Find(grid + "Item2/Selected").gameObject.activeSelf);
		Assert.False(roles.transform.Find(grid + "Item1/Selected").gameObject.activeSelf);

		UIInput name = roles.transform.Find("KneadFaceRoot/Bottom/Name/NameInput").GetComponent<UIInput>();
		name.value = "12345";
		World.Click(roles, "KneadFaceRoot/Bottom/OKBtn");
		Assert.True(World.TipShown(2460));
		name.value = "Yunmian";
		World.Drain();
		World.Click(roles, "KneadFaceRoot/Bottom/OKBtn");
		string sent = World.Sent("CG_CreateChar");
		Assert.Contains("\"CreateId\":4,\"CharName\":\"Yunmian\"", sent);
		Assert.Contains("\"FacePrefabId\":2102", sent);
		Assert.Contains("\"FaceParam\":[4,-3,2,1,-4,3,0,5,3,-2]", sent);
		Assert.Contains("\"HairId\":2102", sent);
		// back into the world for the tests after this one
		World.Enter();
	}
	// A role saved with its face (GC_CharList's KneadFaceFinalData): picking it in the role list shows its class's model
	// dressed with that face (the knead-face data on show is the role's).
	[Fact]
	public void PickingARoleShowsItsModelWithTheRolesFace()
	{
		World.Enter();
		GameManager.gameManager.BackToLogin();
		GameObject login = null;
		Assert.True(World.RunUntil(() => (login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI)) != null
			&& UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.RunFrames(160);
		World.Click(login, "LoginMount/AfterLogin/EnterGameBtn");
		GameObject roles = World.WaitUI(UIInfo.SelCharCreateSelectRoot);
		World.Sent("Msg_CS_Ask_Login");
		World.RunFrames(5);
		World.Send("GC_CharList {\"IsNoChar\":false,\"ServerId\":1,\"CharLst\":[{\"CharGuid\":100011,\"CharName\":\"Lanxi\",\"CharLvl\":35,\"CharMenPai\":20,\"CharSex\":1,\"ChangeJobLevel\":0},"
			+ "{\"CharGuid\":100012,\"CharName\":\"Yunmian\",\"CharLvl\":20,\"CharMenPai\":20,\"CharSex\":2,\"ChangeJobLevel\":0,\"KneadFaceFinalData\":{\"FacePrefabId\":2102,\"HairId\":-1}}]}");
		Assert.Equal("Yunmian", World.Label(roles, "SelectPanel/Roles/Role1/Name"));
		World.Click(roles, "SelectPanel/Roles/Role1");
		Assert.Equal(2102, GameManager.gameManager.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData?.FacePrefabId);
		// back into the world for the tests after this one
		World.Enter();
	}
}
