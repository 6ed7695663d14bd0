using Shark;
using Xunit;

// 天行宝阁: while the server's times run, the festival window (340) hides its TianXingBaoGe tab from the level-35 role;
// raised to 60 by the server's level-up (put back to 35 after; the raise pops the flash sale, closed), the role opens it
// (sub-panel 1620): this term's prizes (FB_SYHTianXingBaoGe), the score and the server's record; an appraisal sends
// CG_JianBao_Ask and the answer raises the score.
[Collection("network")]
public class P6TianXingBaoGeTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Page = "XianYuMainPanel/PanelContainer/TianXingBaoGePanel";

	[Fact]
	public void ALevel60RoleAppraisesOnce()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		try
		{
			World.Click(Item);
			World.WaitUI(UIInfo.XianYuMainPanel);
			Assert.Null(World.Find("XianYuMainPanel/Scroll View/RightTabBtns/TianXingBaoGe"));
			World.Click("XianYuMainPanel/Close");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.XianYuMainPanel) == null));
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":60,\"ExpLeft\":0}");
			World.WaitUI(UIInfo.XianShiMiaoSha);
			UIManager.CloseUI(UIInfo.XianShiMiaoSha);
			World.Click(Item);
			World.WaitUI(UIInfo.XianYuMainPanel);
			World.Drain();
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/TianXingBaoGe");
			World.Sent("CG_OpenTianXingBaoGe_Ask");
			Assert.True(World.RunUntil(() => World.Find(Page + "/Record/ScrollView/Grid") != null
				&& World.Find(Page + "/Record/ScrollView/Grid").transform.childCount == 2));
			Assert.StartsWith("Qingyue鉴宝获得了", World.Find(Page + "/Record/ScrollView/Grid").transform.GetChild(0).GetComponent<UILabel>().text);
			Assert.Equal(3, World.Find(Page + "/ScrollView/Grid").transform.childCount);
			Assert.Equal("120/600", World.Label(Page + "/Exp/Label"));
			Assert.Equal("20", World.Label(Page + "/JianBaoBtn/Cost"));
			World.Click(Page + "/JianBaoBtn");
			Assert.Equal("CG_JianBao_Ask {}", World.Sent("CG_JianBao_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/Exp/Label") == "130/600"));
		}
		finally
		{
			if (World.UI(UIInfo.XianYuMainPanel) != null)
				World.Click("XianYuMainPanel/Close");
			if (World.UI(UIInfo.XianShiMiaoSha) != null)
				UIManager.CloseUI(UIInfo.XianShiMiaoSha);
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":35,\"ExpLeft\":0}");
			World.Send("GC_Sync_MD {\"m_nIdx\":324,\"m_nData\":120}");
		}
	}
}
