using Xunit;

// The guild call: from level 95 the chat box shows its call button; in a guild below VIP 4 it shows tip 1128; at VIP 4
// it asks for confirmation, sends CG_GuildZhaoJi_Ask and the call line on the guild channel; the server's
// GC_GuildZhaoJi_Ret shows the call card (GuildZhaoJiLogic) with the caller.
[Collection("network")]
public class P5GuildCallTests
{
	const string Card = "UI_MainUI/Bottom/PreActivityUI/GuildZhaoJi/Padding/TweenRoot";

	[Fact]
	public void TheGuildIsCalled()
	{
		World.Enter();
		var me = Singleton<ObjManager>.Instance.MainPlayer;
		int level = me.BaseAttr.Level;
		try
		{
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":95,\"ExpLeft\":0}");
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":5003}");
			Assert.True(World.RunUntil(() => World.Find("UI_MainUI/BottomLeft/ChatUI/Btns/GuildZhaoJiBtn") != null, 5));
			World.Click("UI_MainUI/BottomLeft/ChatUI/Btns/GuildZhaoJiBtn");
			Assert.True(World.TipShown(1128));
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":4,\"VIPExp\":0,\"VIPTime\":0}}");
			World.Click("UI_MainUI/BottomLeft/ChatUI/Btns/GuildZhaoJiBtn");
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_GuildZhaoJi_Ask {}", World.Sent("CG_GuildZhaoJi_Ask"));
			Assert.Contains("\"MsgType\":3", World.Sent("CG_ChatSendMsg"));
			Assert.True(World.RunUntil(() => World.Find(Card + "/Name") != null, 5));
			Assert.Equal("Lanxi", World.Label(Card + "/Name"));
		}
		finally
		{
			if (World.Find(Card + "/CloseBtn") != null) World.Click(Card + "/CloseBtn");
			World.Send("GC_VipLevel {\"VipInfo\":{\"VIPLvl\":0,\"VIPExp\":0,\"VIPTime\":0}}");
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
			World.RunFrames(2);
		}
	}
}
