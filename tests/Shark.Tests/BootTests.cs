using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Shark;
using Xunit;

// The program's start, as the player runs it: the first GameObject carries GameLauncher, whose Start calls
// HotFixStart.Start(); the frames then load the tables on their thread, create the managers and open the login UI,
// which shows the server of the shipped server list.
[Collection("network")]
public class BootTests
{
	[Fact]
	public void TheStartLoadsTheTablesAndOpensTheLoginUIWithTheServerName()
	{
		if (UnityInvoke.Instance == null)
		{
			// a table test's earlier load does not count: the start waits for its own
			GameManager.IsFinishReadTables = false;
			GameObject first = new GameObject("GameLauncher");
			first.AddComponent<GameLauncher>();
		}
		else
		{
			// the process's one start was made by an earlier test: back to the login UI the game's own way
			MessageBoxLogic.CloseBox();
			GameManager.gameManager.BackToLogin();
		}
		GameObject login = null;
		// the tables load on their own thread while the frames run, as in the player
		Stopwatch clock = Stopwatch.StartNew();
		while (login == null && clock.Elapsed.TotalSeconds < 60)
		{
			EngineLoop.Tick(1f / 30f);
			Thread.Sleep(2);
			login = UIManager.GetUIByUIInfo(UIInfo.LogOnUI);
		}

		Assert.NotNull(login);
		Assert.True(GameManager.IsFinishReadTables);
		Assert.NotNull(GameManager.gameManager);
		UILabel serverName = login.transform.Find("LoginMount/AfterLogin/SelectedServer/ServerName").GetComponent<UILabel>();
		Assert.Equal(FB_fwqlistProvider.Instance.ListData[0].ServerName, serverName.text);
		Assert.False(string.IsNullOrEmpty(serverName.text));
	}
}
