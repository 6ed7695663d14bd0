using Xunit;

// The proposal: the server's GC_ShowQuestionUI {UIID:397} opens the HongNiang window; its 配对好友 opens the marriage
// steps (MarryMainUI 388), whose 提亲 opens the proposal (AskMarryPanel 389): the grades of FB_MarryBaseInfo and the
// online friends of level 180 of the other sex. Proposing with no one picked: tip 34578; a friend picked, the
// proposal goes out as CG_MyMarry_Ask and the server's answer shows its tip.
[Collection("network")]
public class P5ProposalTests
{
	const string Friend = "{\"Member\":{\"Guid\":200004,\"Name\":\"Xiyan\",\"Level\":190,\"Menpai\":10,\"Sex\":1,\"Portrait\":0,\"GuildId\":-1,\"isOnline\":true,\"ObjId\":0},\"FriendPoint\":10,\"Type\":2,\"Group\":0,\"IsVerif\":false}";
	const string Ask = "AskMarryPanel/";

	[Fact]
	public void AFriendIsProposedTo()
	{
		World.Enter();
		try
		{
			World.Send("GC_AddFriend {\"FriendUnit\":" + Friend + "}");
			World.Send("GC_ShowQuestionUI {\"UIID\":397}");
			World.WaitUI(UIInfo.HongNiangPanel);
			Assert.Equal("180级后红娘才为你牵线", World.Label("HongNiangPanel/Label"));
			World.Click("HongNiangPanel/Btn1");
			World.WaitUI(UIInfo.MarryMainUI);
			World.Click("MarryMainUI/TiQinBtn");
			World.WaitUI(UIInfo.AskMarryPanel);
			Assert.Equal("Lanxi", World.Label(Ask + "MyName"));
			Assert.Equal("520", World.Label(Ask + "TagList/1/MoneyNum"));
			Assert.Equal("5200", World.Label(Ask + "TagList/3/MoneyNum"));
			Assert.NotNull(World.Find(Ask + "TagList/3/True"));
			World.Click(Ask + "OkBtn");
			Assert.True(World.TipShown(34578));
			World.Click(Ask + "FriendBtn");
			World.Click(Ask + "FriendList/Grid/200004");
			Assert.Equal("Xiyan", World.Label(Ask + "OtherName"));
			World.Click(Ask + "OkBtn");
			Assert.Equal("CG_MyMarry_Ask {\"MarryType\":3,\"OtherGuid\":200004}", World.Sent("CG_MyMarry_Ask"));
			Assert.True(World.TipShown(34510));
		}
		finally
		{
			if (World.Find("AskMarryPanel") != null) World.Click(Ask + "CloseBtn");
			if (World.Find("MarryMainUI") != null) World.Click("MarryMainUI/CloseBtn");
			World.Send("GC_DelFriend {\"Guid\":200004}");
			World.RunFrames(2);
		}
	}

	// the server's marriage with the wedding on (GC_MarrySuccess, lParam's last digit 2, the main player the first) opens
	// the bond window (391 = EUIID.UI_Marry_Messida) with its booking button; the married role's HongNiang third button
	// opens the divorce (395): the agreed divorce goes out as CG_RequestDivorce_Ask (tip 34520). The server's wedding quiz
	// (GC_ChooseListQingYuan) opens the quiz (110 = EUIType.EUIType_MarryTest): a token picked goes out as CG_ChooseQingYuan_Ask
	[Fact]
	public void TheMarriagesBondDivorceAndQuizWindowsOpen()
	{
		World.Enter();
		try
		{
			World.Send("GC_MarrySuccess {\"PartnerName\":\"Qingyue\",\"PartnerGuid\":200001,\"PartnerMenPai\":10,\"lParam\":1000012}");
			World.WaitUI(UIInfo.DiJieYinYuan);
			Assert.Equal("恭喜二位喜结良缘", World.Label("DiJieYinYuan/Label1"));
			Assert.NotNull(World.Find("DiJieYinYuan/Btn2"));
			World.Click("DiJieYinYuan/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.DiJieYinYuan) == null, 5));

			World.Send("GC_ShowQuestionUI {\"UIID\":397}");
			World.WaitUI(UIInfo.HongNiangPanel);
			World.Click("HongNiangPanel/Btn3");
			World.WaitUI(UIInfo.JieChuGuanXi);
			Assert.Equal("强制离婚需花费100元宝", World.Label("JieChuGuanXi/Label2"));
			World.Click("JieChuGuanXi/OkBtn");
			Assert.Equal("CG_RequestDivorce_Ask {}", World.Sent("CG_RequestDivorce_Ask"));
			Assert.True(World.TipShown(34520));
			World.Click("JieChuGuanXi/CloseBtn");

			World.Send("GC_ChooseListQingYuan {\"List\":[1,3,5]}");
			World.WaitUI(UIInfo.CoupleTestIconPanel);
			string picked = World.Find("CoupleTestIconPanel/Grid").transform.GetChild(1).name;
			World.Find("CoupleTestIconPanel/Grid").transform.GetChild(1).Find("SelectBtn").gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.Equal("CG_ChooseQingYuan_Ask {\"ChooseType\":" + picked + "}", World.Sent("CG_ChooseQingYuan_Ask"));
			Assert.Equal("已选择，请等待对方选择", World.Label("CoupleTestIconPanel/Desc"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiJieYinYuan);
			UIManager.CloseUI(UIInfo.JieChuGuanXi);
			UIManager.CloseUI(UIInfo.HongNiangPanel);
			UIManager.CloseUI(UIInfo.CoupleTestIconPanel);
			World.Send("GC_MarrySuccess {\"PartnerName\":\"\",\"PartnerGuid\":0,\"lParam\":0}");
		}
	}
}
