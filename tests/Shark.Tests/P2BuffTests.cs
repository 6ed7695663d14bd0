using Xunit;

// Buffs on the head board: the server's GC_Buff_Add (a buff besides the server-level one sent on entering) shows the
// status button with the count ("BUFF×1" from the start); its click opens the status panel with the buff's name and time; GC_Buff_End takes it away.
[Collection("network")]
public class P2BuffTests
{
	const string Bar = "UI_MainUI/TopLeft/PlayerInfoUI/Impact/";

	[Fact]
	public void TheServersBuffShowsOnTheHeadBoard()
	{
		World.Enter();
		try
		{
			World.Send("GC_Buff_Add {\"ImpactId\":1001,\"LogicId\":1,\"StartTime\":0,\"Duration\":-1,\"OverLayCount\":2}");
			Assert.True(World.RunUntil(() => World.Find(Bar + "BuffBtn") != null));
			// below level 110 the bar leaves the server-level buff out of its count (other tests may leave buffs behind)
			Assert.Equal("BUFF×" + (GameManager.gameManager.PlayerDataPool.ClientImpactInfo.Count - 1), World.Label(Bar + "BuffBtn/Num"));
			World.Click(Bar + "BuffBtn");
			Assert.True(World.RunUntil(() => World.Find(Bar + "BuffPanel/ScrollView/Table/1001") != null));
			Assert.Equal("攻击强化", World.Label(Bar + "BuffPanel/ScrollView/Table/1001/Name"));
			Assert.Equal("2", World.Label(Bar + "BuffPanel/ScrollView/Table/1001/Count"));
			Assert.Equal("攻击力提高10%", World.Label(Bar + "BuffPanel/ScrollView/Table/1001/Desc"));
			Assert.Equal("永久", World.Label(Bar + "BuffPanel/ScrollView/Table/1001/Time"));
		}
		finally
		{
			World.Send("GC_Buff_End {\"impactId\":1001}");
			Assert.True(World.RunUntil(() => !GameManager.gameManager.PlayerDataPool.ClientImpactInfo.Exists(i => i.ImpactId == 1001)
				&& World.Find(Bar + "BuffPanel/ScrollView/Table/1001") == null));
		}
	}
}
