using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Shark;
using Xunit;

// The login screen as the player uses it, through the real start: the server name and the notice come from the
// shipped tables, the notice button opens the notice, the selected-server button opens the server list, the login
// view's message tips bind their items, and the enter-game click with an empty account shows LoginUI's tip.
[Collection("network")]
public class LoginUITests
{
	static GameObject BootToLogin()
	{
		GameObject login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI);
		if (login == null)
		{
			if (UnityInvoke.Instance == null)
			{
				GameObject first = new GameObject("GameLauncher");
				first.AddComponent<GameLauncher>();
			}
			else
			{
				MessageBoxLogic.CloseBox();
				GameManager.gameManager.BackToLogin();
			}
			Stopwatch clock = Stopwatch.StartNew();
			while (login == null && clock.Elapsed.TotalSeconds < 60)
			{
				EngineLoop.Tick(1f / 30f);
				Thread.Sleep(2);
				login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI);
			}
		}
		Assert.NotNull(login);
		Frames(10);
		return login;
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) EngineLoop.Tick(1f / 30f);
	}

	static void Click(GameObject go)
	{
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Frames(30);
	}

	static Transform OpenPlacard()
	{
		Transform pop = GameObject.Find("UI Root/PopUIRoot").transform;
		for (int i = 0; i < pop.childCount; i++)
		{
			Transform c = pop.GetChild(i);
			if (c.name == "Placard" && c.gameObject.activeSelf) return c;
		}
		return null;
	}

	[Fact]
	public void TheLoginScreenShowsTheServerAndNoticeAndItsButtonsWork()
	{
		GameObject login = BootToLogin();
		string server = FB_fwqlistProvider.Instance.ListData[0].ServerName;
		string notice = FB_gonggaoProvider.Instance.ListData[0].Name;

		// the view's message tips: every tip item bound in MessageTips.Awake, and a tip shows in one of them
		MessageTips tips = login.transform.Find("MessageTips").GetComponent<MessageTips>();
		Assert.Equal(4, tips.m_lstLabel.Count);
		tips.SetRootObjActive(true);
		MessageTipManager.ShowTips(2003236);
		Frames(3);
		Assert.Contains(tips.m_lstLabel, item => item.m_Label.gameObject.activeInHierarchy
			&& item.m_Label.text == StrDictionary.GetClientDictionaryString(2003236));
		tips.SetRootObjActive(false);

		Assert.Equal(server, login.transform.Find("LoginMount/AfterLogin/SelectedServer/ServerName").GetComponent<UILabel>().text);

		// close whatever notice opened by itself, then the notice button opens it again
		for (Transform p = OpenPlacard(); p != null; p = OpenPlacard()) Click(p.Find("CloseBtn").gameObject);
		Click(login.transform.Find("LoginMount/NoticeBtn").gameObject);
		Transform placard = OpenPlacard();
		Assert.NotNull(placard);
		Assert.Equal(notice, placard.Find("Title").GetComponent<UILabel>().text);
		Click(placard.Find("CloseBtn").gameObject);

		// the selected-server button opens the server list with the server of the table
		Click(login.transform.Find("LoginMount/AfterLogin/SelectedServer").gameObject);
		Transform serverMount = login.transform.Find("ServerMount");
		Assert.True(serverMount.gameObject.activeSelf);
		Transform grid = serverMount.Find("TuiJianPanel/Scroll/Grid");
		Assert.True(grid.childCount > 0);
		Assert.Equal(server, grid.GetChild(0).Find("Name").GetComponent<UILabel>().text);
		Click(serverMount.Find("CloseBtn").gameObject);
		Assert.False(serverMount.gameObject.activeSelf);

		// an empty account, then enter game: LoginUI shows its connecting tip (past the 5 s click guard)
		Frames(200);
		login.transform.Find("LoginMount/AfterLogin/Account").GetComponent<UIInput>().value = "";
		login.transform.Find("LoginMount/AfterLogin/EnterGameBtn").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject tip = login.transform.Find("LoginMount/TipLabel").gameObject;
		bool shown = tip.activeSelf;
		string text = tip.GetComponent<UILabel>().text;
		NetWorkHelper.Instance.Disconnect();
		Assert.True(shown);
		Assert.Equal(FB_StrDictionaryProvider.Instance.GetDataById(99999994).StrDictionary, text);
	}
}
