using System.Linq;
using UnityEngine;
using Xunit;

// Flowers: the bag's roses, their tip's use button (button logic 1500) opens the flower window (399) on its send page;
// giving with no one picked shows tip 34585; the pick list holds the online friends; a friend picked, the give button
// sends CG_SendFlower_Ask and the server's GC_SendFlower_Ret shows the result page.
[Collection("network")]
public class P5FlowerTests
{
	const string Send = "FlowerMainUI/FlowerUI/";

	[Fact]
	public void TheRosesTipOpensTheFlowerWindowWhoseGiftGoesToTheServer()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		try
		{
			// the consumables page: the bag page's first 35 cells may not reach the roses
			World.Click("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightTabBtns/ConsumTab/InactiveBtn");
			World.RunFrames(2);
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table")
				.GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 5100002)
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.WaitUI(UIInfo.CommonItemTipsUI).GetComponentsInChildren<TipsBtnItem>().First()
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.NotNull(World.WaitUI(UIInfo.FlowerMainUI));
			Assert.Equal("请选择赠送对象", World.Label(Send + "NameBtn/Label"));
			Assert.Equal("玫瑰花", World.Label(Send + "Type"));
			Assert.Equal("3", World.Label(Send + "ItemCount"));

			World.Click(Send + "GiveBtn");
			Assert.True(World.TipShown(34585));

			World.Click(Send + "NameBtn");
			Assert.Equal("Qingyue", World.Label(Send + "NameScroll/Grid/200001"));
			Assert.Null(World.Find(Send + "NameScroll/Grid/200002"));
			World.Click(Send + "NameScroll/Grid/200001");
			Assert.Equal("Qingyue", World.Label(Send + "NameBtn/Label"));
			World.Click(Send + "GiveBtn");
			Assert.Contains("\"OtherPlayerId\":200001", World.Sent("CG_SendFlower_Ask"));
			Assert.True(World.RunUntil(() => World.Find("FlowerMainUI/FlowerRet")?.activeInHierarchy == true, 5));
			Assert.Equal("你向Qingyue赠送了1朵玫瑰花，对方魅力增加10", World.Label("FlowerMainUI/FlowerRet/Tips"));
			World.Click("FlowerMainUI/FlowerRet/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.FlowerMainUI) == null, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FlowerMainUI);
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
			World.RunFrames(2);
		}
	}

	// a chat line's send-flowers link (ChatTool.OnClickLink, SENT_FLOWERS) opens the send page on the line's speaker, who is
	// listed with the online friends; a friend picked there is the one the flower is for
	[Fact]
	public void AFriendPickedAfterTheChatLinksPlayerIsTheOneGivenTo()
	{
		World.Enter();
		try
		{
			UIManager.ShowUI(UIInfo.FlowerUI, (bool a, object[] b) =>
			{
				CEventManager.Instance.FireEvent(EEventType.Event_FlowerUIOpen, "Lanfeng", 300001L, 103050001);
			});
			World.WaitUI(UIInfo.FlowerMainUI);
			Assert.True(World.RunUntil(() => World.Label(Send + "NameBtn/Label") == "Lanfeng", 5));
			World.Click(Send + "NameBtn");
			Assert.NotNull(World.Find(Send + "NameScroll/Grid/300001"));
			World.Click(Send + "NameScroll/Grid/200001");
			Assert.Equal("Qingyue", World.Label(Send + "NameBtn/Label"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FlowerMainUI);
			World.RunFrames(2);
		}
	}

	static string SendRet(string name, int count)
	{
		return "GC_SendFlower_Ret {\"Result\":0,\"FlowerCount\":" + count + ",\"FlowerId\":103050001,\"OtherName\":\"" + name + "\",\"OtherId\":200001}";
	}

	static string GetRet(string name, int count)
	{
		return "GC_GetFlower_Ret {\"SendplayerName\":\"" + name + "\",\"FlowerCount\":" + count + ",\"FlowerId\":103050001,\"SendplayerId\":200002}";
	}

	static bool Shows(string page)
	{
		return World.RunUntil(() => World.Find("FlowerMainUI/" + page)?.activeInHierarchy == true, 5);
	}

	// the result page, hidden by the receiving page, shows the next gift's result and its buttons still work
	[Fact]
	public void TheResultPageShowsAgainAfterTheReceivingPage()
	{
		World.Enter();
		try
		{
			World.Send(SendRet("Qingyue", 1));
			Assert.True(Shows("FlowerRet"));
			World.Send(GetRet("Mochou", 3));
			Assert.True(Shows("GetFlower"));
			World.Send(SendRet("Yunhe", 2));
			Assert.True(World.RunUntil(() => World.Label("FlowerMainUI/FlowerRet/Tips") == "你向Yunhe赠送了2朵玫瑰花，对方魅力增加20", 5));
			World.Click("FlowerMainUI/FlowerRet/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.FlowerMainUI) == null, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FlowerMainUI);
			World.RunFrames(2);
		}
	}

	// the receiving page, hidden by a gift's result, shows the next flowers received
	[Fact]
	public void TheReceivingPageShowsAgainAfterTheResultPage()
	{
		World.Enter();
		try
		{
			World.Send(GetRet("Mochou", 3));
			Assert.True(Shows("GetFlower"));
			World.Send(SendRet("Qingyue", 1));
			Assert.True(Shows("FlowerRet"));
			World.Send(GetRet("Lanxi", 5));
			Assert.True(World.RunUntil(() => World.Label("FlowerMainUI/GetFlower/Tips") == "Lanxi送给你5朵玫瑰花", 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FlowerMainUI);
			World.RunFrames(2);
		}
	}

	// the result page's send-again button shows the send page again, on the same friend
	[Fact]
	public void TheResultPagesSendAgainShowsTheSendPageOnTheFriend()
	{
		World.Enter();
		try
		{
			World.Send(SendRet("Qingyue", 1));
			Assert.True(Shows("FlowerRet"));
			World.Click("FlowerMainUI/FlowerRet/SendBtn");
			Assert.True(Shows("FlowerUI"));
			Assert.Equal("Qingyue", World.Label(Send + "NameBtn/Label"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FlowerMainUI);
			World.RunFrames(2);
		}
	}

	// the send page's count opens the number keyboard, whose keys write the count
	[Fact]
	public void TheCountsKeyboardSetsTheCount()
	{
		World.Enter();
		try
		{
			World.Send(SendRet("Qingyue", 1));
			Assert.True(Shows("FlowerRet"));
			World.Click("FlowerMainUI/FlowerRet/SendBtn");
			Assert.True(Shows("FlowerUI"));
			World.Click(Send + "Count");
			World.Click(Send + "KeyBoard/5");
			Assert.Equal("5", World.Label(Send + "Count"));
			World.Click(Send + "KeyBoard/Close");
			Assert.Null(World.Find(Send + "KeyBoard"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FlowerMainUI);
			World.RunFrames(2);
		}
	}

	// the flower window, hidden behind the friend window and shown again when that closes, still shows a gift's result
	[Fact]
	public void TheWindowShownAgainAfterTheFriendWindowShowsAResult()
	{
		World.Enter();
		try
		{
			World.Send(GetRet("Mochou", 3));
			Assert.True(Shows("GetFlower"));
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Friend");
			World.WaitUI(UIInfo.FriendNewUI);
			World.Click("FriendNewUI/UICommonTitle/Close");
			Assert.True(Shows("GetFlower"));
			World.Send(SendRet("Qingyue", 1));
			Assert.True(World.RunUntil(() => World.Label("FlowerMainUI/FlowerRet/Tips") == "你向Qingyue赠送了1朵玫瑰花，对方魅力增加10", 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.FlowerMainUI);
			World.RunFrames(2);
		}
	}
}
