using System.Linq;
using UnityEngine;
using Xunit;

// Unread mail in the event queue: mails the server sends unread put the mail event (13) in the HUD's event bar; a mail
// list with none unread (here: the server's list after the mails are read) takes it out.
[Collection("network")]
public class P5MailEventTests
{
	static EventItem MailEvent()
	{
		return Object.FindObjectsOfType<EventItem>().FirstOrDefault(e => e.gameObject.activeInHierarchy && e.EventData != null && e.EventData.EventType == 13);
	}

	[Fact]
	public void UnreadMailShowsItsEvent()
	{
		World.Enter();
		try
		{
			World.Send("GC_Sync_MailData {\"Mails\":[{\"MailGuid\":9003,\"Title\":\"活动奖励\",\"Content\":\"请查收。\",\"SendTime\":639325315000000000,\"MailState\":1,\"MailType\":0,\"AttachmentNum\":0}]}");
			Assert.True(World.RunUntil(() => MailEvent() != null, 5));
			World.Send("GC_Sync_MailData {\"Mails\":[{\"MailGuid\":9003,\"Title\":\"活动奖励\",\"Content\":\"请查收。\",\"SendTime\":639325315000000000,\"MailState\":3,\"MailType\":0,\"AttachmentNum\":0}]}");
			Assert.True(World.RunUntil(() => MailEvent() == null, 5));
		}
		finally
		{
			World.Send(P5MailTests.MailsOnEntering());
			World.RunFrames(2);
		}
	}
}
