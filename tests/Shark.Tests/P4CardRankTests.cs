using System.Linq;
using UnityEngine;
using Xunit;

// Card rank: in the card-rank activity's claim time (the server's config) the top-right activity menu holds it; it opens
// CardRankUI (516), which asks CG_GetCardRank: the role's place and points, the ranking list, and the reward tiers with the
// first place's reward to claim; with the bag full the claim shows its tip, with room it sends CG_CardGetRward_Ask.
[Collection("network")]
public class P4CardRankTests
{
	const string Menu = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot";

	[Fact]
	public void TheActivityMenuOpensTheRankAndTheFirstPlaceClaimsItsReward()
	{
		World.Enter();
		Transform menu = World.Find(Menu).transform;
		Enumerable.Range(0, menu.childCount).Select(i => menu.GetChild(i).gameObject)
			.First(go => go.name == "CardRank" && go.GetComponent<ActivityMenuItem>().ActivityData != null).SendMessage("OnClick");
		GameObject ui = World.WaitUI(UIInfo.CardRankUI);
		try
		{
			World.Sent("CG_GetCardRank");
			Assert.True(World.RunUntil(() => World.Label("CardRankUI/MainPanel/RankPanel/Info/MyRank") == "第1名"));
			Assert.Equal("120", World.Label("CardRankUI/MainPanel/RankPanel/Info/MyInfo"));
			World.Click("CardRankUI/MainPanel/RankPanel/RankBtn");
			Transform rows = World.Find("CardRankUI/MainPanel/RankPanel/RankInfo/ScrollView/Grid").transform;
			Assert.Equal(new[] { "Shark", "Lanxi" }, Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i))
				.Where(t => t.gameObject.activeSelf).Select(t => t.Find("Name").GetComponent<UILabel>().text));
			World.Click("CardRankUI/MainPanel/RankPanel/RankInfo/CloseBtn");

			Transform tags = World.Find("CardRankUI/MainPanel/TagPanel/ScrollView/Grid").transform;
			GameObject first = Enumerable.Range(0, tags.childCount).Select(i => tags.GetChild(i).gameObject)
				.First(go => go.activeSelf && World.Label(go, "Label") == "第1名");
			// a full bag (its size brought down to the items it holds) has no room for the reward
			World.Send("GC_UserBaseData {\"BagSizeDefault\":" + GameManager.gameManager.PlayerDataPool.BackPack.GetItemCount() + "}");
			World.Click(first, "Stage/CanOpen");
			Assert.True(World.TipShown(11325));
			World.Send("GC_UserBaseData {\"BagSizeDefault\":60}");
			World.Click(first, "Stage/CanOpen");
			Assert.Equal("CG_CardGetRward_Ask {\"Type\":3,\"TabId\":110}", World.Sent("CG_CardGetRward_Ask"));
			Assert.True(first.transform.Find("Stage/Opened").gameObject.activeSelf);
		}
		finally
		{
			World.Click("CardRankUI/CloseBtn");
			World.Send("GC_UserBaseData {\"BagSizeDefault\":60}");
		}
	}
}
