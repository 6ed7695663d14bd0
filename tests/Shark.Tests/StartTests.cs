using System;
using System.Collections.Generic;
using System.Diagnostics;
using Shark;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine loop is one per process: the test that boots the game runs alone.
[Collection("network")]
public class StartTests
{
	// The boot runs through HotFixStart.Start(), which is compiled only once HotFixStart.cs, GfxEventHandler.cs and the
	// three LoginUI files are off build/Excluded.props; until then the start class is not in the build.
	[Fact(Skip = "HotFixStart, GfxEventHandler and LoginUI are not in the build yet (build/Excluded.props)")]
	public void BootThroughHotFixStartOpensTheLoginUIWithTheServerName()
	{
		Type start = typeof(GfxLogicBrige).Assembly.GetType("GameLauncher");
		Assert.NotNull(start);
		GameObject first = new GameObject("GameLauncher");
		first.AddComponent(start);

		// the tables load on their own thread: run frames until the login UI is up (or give up after 30 s)
		LoginUI login = null;
		Stopwatch clock = Stopwatch.StartNew();
		while (login == null && clock.Elapsed.TotalSeconds < 30)
		{
			EngineLoop.Tick(1f / 30f);
			login = Object.FindObjectOfType<LoginUI>();
		}
		Assert.NotNull(login);
		EngineLoop.Tick(1f / 30f);

		List<string> serverNames = new List<string>();
		foreach (FB_fwqlist row in FB_fwqlistProvider.Instance.ListData)
		{
			serverNames.Add(row.ServerName);
		}
		Assert.NotEmpty(serverNames);
		UILabel shown = login.transform.Find("LoginMount/AfterLogin/SelectedServer/ServerName").GetComponent<UILabel>();
		Assert.Contains(shown.text, serverNames);
	}
}
