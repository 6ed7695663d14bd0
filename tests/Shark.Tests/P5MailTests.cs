using Xunit;

// Mail: the chat box's mail button opens the mail window (UIInfo.UI_Mail) with the mails the server sent on entering,
// the newest selected (its reading goes out as CG_OpenMail); its attachment taken (CG_GetMailAttachment) hides the
// take button; deleting (CG_DeleteMail) leaves the server's list, empty; taking all with no mail shows the tip.
[Collection("network")]
public class P5MailTests
{
	[Fact]
	public void TheMailButtonListsTheServersMailsAndTakeAndDeleteShowTheReplies()
	{
		World.Enter();
		World.Click("UI_MainUI/BottomLeft/ChatUI/MailBtn");
		try
		{
			World.WaitUI(UIInfo.UI_Mail);
			Assert.Equal("维护补偿", World.Label("UI_Mail/Left/MailScrollView/Grid/9001/Title"));
			Assert.Equal("欢迎来到沙城", World.Label("UI_Mail/Left/MailScrollView/Grid/9002/Title"));
			Assert.Equal("维护补偿", World.Label("UI_Mail/Right/Title"));
			Assert.Equal("服务器维护补偿，\n请查收附件。", World.Label("UI_Mail/Right/ContentScrollView/Content"));
			Assert.Equal("CG_OpenMail {\"MailGuid\":9001}", World.Sent("CG_OpenMail"));

			World.Click("UI_Mail/Right/TakeBtn");
			Assert.Equal("CG_GetMailAttachment {\"MailGuid\":[9001]}", World.Sent("CG_GetMailAttachment"));
			Assert.True(World.RunUntil(() => World.Find("UI_Mail/Right/TakeBtn") == null, 5));

			World.Click("UI_Mail/Bottom/DeleteBtn");
			Assert.Equal("CG_DeleteMail {\"MailGuid\":[9001,9002]}", World.Sent("CG_DeleteMail"));
			Assert.True(World.RunUntil(() => World.Find("UI_Mail/Left/NoMail") != null, 5));

			World.Click("UI_Mail/Bottom/GetAllBtn");
			Assert.True(World.TipShown(36200));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.UI_Mail);
			// the mails as the server sent them on entering, for the tests after this one
			World.Send(MailsOnEntering());
		}
	}

	internal static string MailsOnEntering()
	{
		foreach (string line in System.IO.File.ReadAllLines(System.Array.Find(World.ReplyFiles(), f => f.EndsWith("P5.replies"))))
		{
			if (line.StartsWith("CG_ENTER_SCENE_OK -> GC_Sync_MailData "))
			{
				return line.Substring("CG_ENTER_SCENE_OK -> ".Length);
			}
		}
		return null;
	}
}
