using Xunit;

// The proposal confirm: the server's proposal (GC_RequestMarry_Ask) opens the confirm window (MarryConfirmPanel 276,
// WoMenJieHunBa) with the proposer and the gift of FB_MarryBaseInfo; yes sends CG_RequestMarry_Ret 16, the server's
// GC_MarrySuccess makes the proposer the role's partner.
[Collection("network")]
public class P5MarryConfirmTests
{
	[Fact]
	public void TheServersProposalIsAccepted()
	{
		World.Enter();
		try
		{
			World.Send("GC_RequestMarry_Ask {\"RequestUserName\":\"Qingyue\",\"RequestMarryType\":1}");
			World.WaitUI(UIInfo.MarryConfirmPanel);
			Assert.Equal("Qingyue向你求婚，是否同意？", World.Label("MarryConfirmPanel/Label"));
			Assert.StartsWith("00:", World.Label("MarryConfirmPanel/Time"));
			Assert.Equal(2, World.Find("MarryConfirmPanel/Grid").transform.childCount);
			World.Click("MarryConfirmPanel/AgreeBtn");
			Assert.Equal("CG_RequestMarry_Ret {\"RetType\":16}", World.Sent("CG_RequestMarry_Ret"));
			Assert.True(World.RunUntil(() => World.Find("MarryConfirmPanel") == null, 5));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.PartnerName == "Qingyue", 5));
		}
		finally
		{
			if (World.Find("MarryConfirmPanel") != null) World.Click("MarryConfirmPanel/CloseBtn");
			World.Send("GC_MarrySuccess {\"PartnerName\":\"\",\"PartnerGuid\":0,\"lParam\":0}");
			World.RunFrames(2);
		}
	}
}
