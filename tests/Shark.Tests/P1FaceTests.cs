using System.Linq;
using UnityEngine;
using Xunit;

// The in-game face change: the face card's item tip (button logic 2003) opens the face window (KneadFaceUILogic,
// 468) with the role's face presets; its confirm (ItemOKBtn) opens the card's confirm (TipKneadfaceItem, 493) with
// the card it takes. Its back button closes the window, which sends CG_CheckKneadFaceMeshData (the face kept).
[Collection("network")]
public class P1FaceTests
{
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";

	[Fact]
	public void TheFaceCardOpensTheFaceWindowAndItsConfirm()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == (int)ITEM_TEMPLATE_ID.TEMP_FACE)
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			Assert.Equal("易容卡", World.Label(tip, "Panel/Left/Name"));
			World.Click(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			GameObject face = World.WaitUI(UIInfo.KneadFaceUI);
			Assert.Equal("清秀", World.Label(face, "Content/Prefab/Scroll/Grid/Item1/Label"));
			Assert.Equal("英气", World.Label(face, "Content/Prefab/Scroll/Grid/Item2/Label"));
			World.Click(face, "Bottom/ItemOKBtn");
			GameObject confirm = World.WaitUI(UIInfo.TipKneadfaceItem);
			Assert.Equal((int)ITEM_TEMPLATE_ID.TEMP_FACE, confirm.transform.Find("Item").GetComponent<UIItemCtrl>().Item.ItemId);
			World.Click(confirm, "CancelBtn");
			Assert.Null(World.UI(UIInfo.TipKneadfaceItem));

			World.Drain();
			World.Click(face, "Bottom/ItemBackBtn");
			World.Sent("CG_CheckKneadFaceMeshData");
			Assert.Null(World.UI(UIInfo.KneadFaceUI));
		}
		finally
		{
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
