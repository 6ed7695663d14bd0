using Shark;
using Xunit;

// Realm (境界), as the player reaches it: the menu's Realm item opens RealmRootUI (46) on its realm page: the role's
// realm (FB_AdvancedBase 0, 练气) and the next; the promote button sends CG_RealmPromote_Ask and the server's realm data
// (筑基) updates the page (and the main player's head board); 筑基's promotion asks 99 强化石 of the 20 in the bag: tip.
[Collection("network")]
public class P7RealmRootTests
{
	const string Page = "RealmRootUI/MainPanel/RealmPanel/";

	[Fact]
	public void TheMenuOpensTheRealmAndThePromotionIsAsked()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Realm/Close/Open/Btn");
		Assert.NotNull(World.WaitUI(UIInfo.RealmRootUI));
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Page + "Cur/Name") != null));
			Assert.Equal("[FFFFFF]练气[-]", World.Label(Page + "Cur/Name"));
			Assert.Equal("[5FFFB9]筑基[-]", World.Label(Page + "Next/Name"));
			Assert.Equal("+200", World.Label(Page + "Next/Value1"));

			World.Click(Page + "PromoteBtn");
			World.Sent("CG_RealmPromote_Ask");
			Assert.True(World.RunUntil(() => World.Label(Page + "Cur/Name") == "[5FFFB9]筑基[-]"));
			Assert.Equal("[FFB35F]金丹[-]", World.Label(Page + "Next/Name"));

			World.Click(Page + "PromoteBtn");
			Assert.True(World.TipShown(11727, "强化石"));
			// the other players' boards (GC_CREATE_PLAYER) load too
			Assert.Equal("Mobai", ((Games.LogicObj.Obj_OtherPlayer)ObjManager.Instance.FindObjCharacterInScene(2)).m_playerHeadInfo.m_LabelName.text);
		}
		finally
		{
			World.Send("GC_UpdateRealmData {\"BigLevel\":0,\"SmallLevel\":0,\"Exp\":0,\"AddExp\":0,\"IsInit\":true}");
			UIManager.CloseUI(UIInfo.RealmRootUI);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.RealmRootUI) == null));
		}
	}
}
