using Shark;
using UnityEngine;
using Xunit;

// Guild lucky packets: a packet sent in the guild (the server's GC_GetGuildLuckyPacket_Ret, result 91) shows the HUD's
// packet button; it asks CG_GetGuildLuckyPacket and the answer opens the packets window (308, GuildLuckyPacketUI): the
// guild's packets and their notices; the ready one's open button sends CG_OpGuildLuckyPacket, the answer shows tip
// 2003123 and the packet's receivers with the main player's share. Sending one below VIP 6: tip 1663102.
[Collection("network")]
public class P5LuckyPacketTests
{
	const string Btn = "UI_MainUI/BottomLeft/ChatUI/Btns/GuildLuckyPacketBtn/BG_ui_guwu_01/kongzhi/GuildLuckyPacketBtn/AlertSprite";

	[Fact]
	public void TheHudsPacketButtonListsThePacketsAndOneIsOpened()
	{
		World.Enter();
		World.Send("GC_GetGuildLuckyPacket_Ret {\"Result\":91,\"GuildLuckyPacketList\":[]}");
		Assert.True(World.RunUntil(() => World.Find(Btn) != null));
		try
		{
			World.Drain();
			World.Click(Btn);
			World.Sent("CG_GetGuildLuckyPacket");
			World.WaitUI(UIInfo.GuildLuckyPacketUI);
			Transform packets = World.Find("GuildLuckyPacketUI/Notice/LuckyPacket/ScrollView/Grid").transform;
			Assert.True(World.RunUntil(() => packets.childCount == 2));
			Assert.Equal("Qingfeng", World.Label(packets.GetChild(0).gameObject, "Name"));
			Assert.Equal("同心协力", World.Label(packets.GetChild(1).gameObject, "Content"));
			Assert.True(packets.GetChild(1).Find("State/Miss").gameObject.activeSelf);
			Assert.Equal("Yunhe", World.Label(World.Find("GuildLuckyPacketUI/Notice/NoticeList/ScrollView/Grid").transform.GetChild(1).gameObject, "Name"));

			World.Click(packets.GetChild(0).gameObject, "State/Open");
			Assert.Contains("\"Guid\":8001", World.Sent("CG_OpGuildLuckyPacket"));
			Assert.True(World.TipShown(2003123));
			Assert.Equal("30", World.Label("GuildLuckyPacketUI/Check/Show"));

			World.Click("GuildLuckyPacketUI/Check/Mask");
			World.Click("GuildLuckyPacketUI/Notice/NoneBtn");
			Assert.True(World.TipShown(1663102));
		}
		finally
		{
			if (World.UI(UIInfo.GuildLuckyPacketUI) != null) World.Click("GuildLuckyPacketUI/UICommonTitle/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GuildLuckyPacketUI) == null));
		}
	}
}
