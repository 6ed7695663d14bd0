using System;
using Xunit;

// The HUD's bottom-right menu, as the player opens it: a row shows when its function is open (or has none) and hides
// when the server's function sync closes it (FB_BottomRightMenu's FunctionBaseID, PlayerData.FunctionOpen).
[Collection("network")]
public class CoreMenuTests
{
	static string FunctionOpenData(params int[] closed)
	{
		byte[] bits = new byte[128];
		for (int i = 0; i < bits.Length; i++)
		{
			bits[i] = 0xff;
		}
		foreach (int bit in closed)
		{
			bits[bit / 8] &= (byte)~(1 << (bit % 8));
		}
		return Convert.ToBase64String(bits);
	}

	[Fact]
	public void TheMenuShowsARowForAnOpenFunctionAndHidesItForAClosedOne()
	{
		World.Enter();
		byte[] before = GameManager.gameManager.PlayerDataPool.FunctionOpen;
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			// the wing row (function 11) and the settings row (no function) under the menu's grid
			Assert.NotNull(World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Wing"));
			Assert.NotNull(World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GameSet"));

			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + FunctionOpenData(11) + "\"}");
			Assert.True(World.RunUntil(() => World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Wing") == null));
			Assert.NotNull(World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GameSet"));
		}
		finally
		{
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + Convert.ToBase64String(before) + "\"}");
		}
	}
}
