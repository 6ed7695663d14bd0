using Xunit;

// The card window's 图鉴 tab (2003, CardsExpandPanel): the first book class lists its books (FB_XianYuZhiYiChapterBase 1:
// 青龙卷, 白虎卷, "未激活"); a book opens its unlock panel, whose 解锁 without the chain's item shows tip 1190014 and sends
// nothing; with the item it sends CG_XianYuZhiYiUnlockOrLevel and the reply marks the first chain's attribute as got.
[Collection("network")]
public class P4CardExpandTests
{
	const string P = "CardGamePanel/MainPanel/CardsExpandPanel/";
	const string L = P + "CardAtlasRight/LockCardExpandPanel/";

	[Fact]
	public void ABookIsUnlockedWithItsChainItem()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Card/Close/Open/Btn");
		World.WaitUI(UIInfo.CardGamePanel);
		try
		{
			World.Find("CardGamePanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "BookGridScrollView/BookGrid/2") != null));
			Assert.Equal("神品书册", World.Label(P + "CardAtlasRight/LeftMenu/LeftBtns/1/Label"));
			Assert.Equal("未激活", World.Label(P + "BookGridScrollView/BookGrid/2/Level"));
			Assert.Equal("已激活：0/2", World.Label(P + "CardAtlas/CurActiveCount"));

			World.Click(P + "BookGridScrollView/BookGrid/1");
			Assert.Equal("50", World.Label(L + "Attrs/Attr0/Value"));
			Assert.Equal("解锁第一阶后获得", World.Label(L + "Attrs/Attr0/State"));
			World.Click(L + "UnLockBtn");
			Assert.True(World.TipShown(1190014));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_XianYuZhiYiUnlockOrLevel"));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000071,\"ItemId\":103060001,\"ItemCount\":1}],\"IsNoTip\":true}");
			World.Click(L + "UnLockBtn");
			Assert.StartsWith("CG_XianYuZhiYiUnlockOrLevel {\"TabId\":1", World.Sent("CG_XianYuZhiYiUnlockOrLevel"));
			Assert.True(World.RunUntil(() => World.Label(L + "Attrs/Attr0/State") == "已获得"));
		}
		finally
		{
			World.Send("GC_XianYuZhiYiUnlockOrLevel {\"XianYuZhiYiData\":{\"TabId\":1,\"UnlockLevel\":0}}");
			if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103060001) > 0)
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000071,\"m_nItemCount\":1}");
			}
			World.Click("CardGamePanel/CloseBtn");
			World.Drain();
		}
	}

	// An activated book (白虎卷 at level 1, as the server answers its last chain) opens its page (UnLockCardExpandPanel): its level,
	// attributes and the two costs; paid with card score it needs 50 (tip 1190029 without), then sends the level-up.
	[Fact]
	public void AnActivatedBookRisesALevelForCardScore()
	{
		World.Enter();
		World.Send("GC_XianYuZhiYiUnlockOrLevel {\"XianYuZhiYiData\":{\"TabId\":2,\"UnlockLevel\":4,\"PerceptionLevel\":1}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Card/Close/Open/Btn");
		World.WaitUI(UIInfo.CardGamePanel);
		const string U = P + "CardAtlasRight/UnLockCardExpandPanel/";
		try
		{
			World.Find("CardGamePanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "BookGridScrollView/BookGrid/2") != null));
			Assert.Equal("Lv.1", World.Label(P + "BookGridScrollView/BookGrid/2/Level"));
			World.Click(P + "BookGridScrollView/BookGrid/2");
			Assert.Equal("白虎卷", World.Label(U + "Name"));
			Assert.Equal("1", World.Label(U + "Level/Cur"));
			Assert.Equal("30", World.Label(U + "Attrs/Attr0/Cur"));
			Assert.Equal("[058523]+30", World.Label(U + "Attrs/Attr0/Next"));

			World.Click(U + "NeedBtn2");
			World.Click(U + "LevelUpBtn");
			Assert.True(World.TipShown(1190029, "卡牌积分"));
			Assert.DoesNotContain(World.SentDuring(0.5), l => l.StartsWith("CG_XianYuZhiYiUnlockOrLevel"));
			World.Send("GC_Sync_Coin {\"m_YuanBao\":1000,\"m_IsNoTip\":true,\"m_VipLvl\":2,\"m_CardScore\":50}");
			World.Click(U + "LevelUpBtn");
			Assert.Equal("CG_XianYuZhiYiUnlockOrLevel {\"TabId\":2,\"IsCostCastCard\":true}", World.Sent("CG_XianYuZhiYiUnlockOrLevel"));
			Assert.True(World.RunUntil(() => World.Label(U + "Level/Cur") == "2"));
		}
		finally
		{
			World.Send("GC_Sync_Coin {\"m_YuanBao\":1000,\"m_IsNoTip\":true,\"m_VipLvl\":2}");
			World.Send("GC_XianYuZhiYiUnlockOrLevel {\"XianYuZhiYiData\":{\"TabId\":2,\"UnlockLevel\":0,\"PerceptionLevel\":0}}");
			World.Click("CardGamePanel/CloseBtn");
			World.Drain();
		}
	}

	// The second class (王品书册) has no books: choosing it after the first leaves none of the first class's books shown.
	[Fact]
	public void AClassWithoutBooksShowsNoneOfTheFirstClasssBooks()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Card/Close/Open/Btn");
		World.WaitUI(UIInfo.CardGamePanel);
		try
		{
			World.Find("CardGamePanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(P + "BookGridScrollView/BookGrid/2") != null));
			World.Click(P + "CardAtlasRight/LeftMenu/LeftBtns/2");
			Assert.Equal("已激活：0/0", World.Label(P + "CardAtlas/CurActiveCount"));
			Assert.Null(World.Find(P + "BookGridScrollView/BookGrid/1"));
			Assert.Null(World.Find(P + "BookGridScrollView/BookGrid/2"));
		}
		finally
		{
			World.Click("CardGamePanel/CloseBtn");
		}
	}
}
