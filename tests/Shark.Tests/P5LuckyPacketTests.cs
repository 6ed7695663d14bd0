using System;
using Shark;
using UnityEngine;
using Xunit;

// Guild lucky packets: a packet sent in the guild (the server's GC_GetGuildLuckyPacket_Ret, result 91) shows the HUD's
// packet button; it asks CG_GetGuildLuckyPacket and the answer opens the packets window (308, GuildLuckyPacketUI): the
// guild's packets and their notices; the ready one's open button sends CG_OpGuildLuckyPacket, the answer shows tip
// 2003123 and the packet's receivers with the main player's share; the main player's system packet is sent out
// (CG_SendSystemGuildLuckyPacket, tip 2003121). Sending one of his own below VIP 6: tip 1663102.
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
			Assert.True(World.RunUntil(() => packets.childCount == 3));
			Func<string, Transform> unit = name =>
			{
				for (int i = 0; i < packets.childCount; i++) if (World.Label(packets.GetChild(i).gameObject, "Name") == name) return packets.GetChild(i);
				return null;
			};
			Assert.Equal("同心协力", World.Label(unit("Yunhe").gameObject, "Content"));
			Assert.True(unit("Yunhe").Find("State/Miss").gameObject.activeSelf);
			Assert.Equal("Qingfeng", World.Label(World.Find("GuildLuckyPacketUI/Notice/NoticeList/ScrollView/Grid").transform.GetChild(0).gameObject, "Name"));

			World.Click(unit("Qingfeng").gameObject, "State/Open");
			Assert.Contains("\"Guid\":8001", World.Sent("CG_OpGuildLuckyPacket"));
			Assert.True(World.TipShown(2003123));
			Assert.Equal("30", World.Label("GuildLuckyPacketUI/Check/Show"));
			World.Click("GuildLuckyPacketUI/Check/Mask");

			// the system packet the main player is to send out
			World.Click(unit("Lanxi").gameObject, "State/Send");
			Assert.Equal("200", World.Label("GuildLuckyPacketUI/SendLuckyPacket2/Money"));
			World.Click("GuildLuckyPacketUI/SendLuckyPacket2/SendBtn2");
			Assert.Contains("\"Guid\":8003", World.Sent("CG_SendSystemGuildLuckyPacket"));
			Assert.True(World.TipShown(2003121));
			Assert.Null(World.Find("GuildLuckyPacketUI/SendLuckyPacket2"));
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
