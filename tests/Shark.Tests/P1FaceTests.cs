using System.Linq;
using UnityEngine;
using Xunit;

// The in-game face change: the face card's item tip (button logic 2003) opens the face window (KneadFaceUILogic,
// 468) with the role's face presets and the role's face model (FB_FakeObject 1900, the blank placeholder with the
// face mesh control); its confirm (ItemOKBtn) opens the card's confirm (TipKneadfaceItem, 493) with the card it takes.
// Its back button closes the window, which sends CG_CheckKneadFaceMeshData (the face kept). The confirm's OK saves:
// the face unchanged shows tip 8855; a preset picked sends CG_SaveKneadFaceMeshData and the server's
// GC_CheckKneadFaceMeshData closes both windows.
[Collection("network")]
public class P1FaceTests
{
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";

	static GameObject OpenFaceWindow()
	{
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == (int)ITEM_TEMPLATE_ID.TEMP_FACE)
			.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
		Assert.Equal("易容卡", World.Label(tip, "Panel/Left/Name"));
		World.Click(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem");
		GameObject face = World.WaitUI(UIInfo.KneadFaceUI);
		// the role's face model loads with its mesh control (MeshControlHelper)
		Assert.True(World.RunUntil(() => ComponentFactory.Inst.GetComponentInChildren<MeshControlHelper>(GameManager.gameManager.ActiveScene.FakeObjTrans) != null));
		return face;
	}

	[Fact]
	public void TheFaceCardOpensTheFaceWindowAndItsConfirmSavesTheFace()
	{
		World.Enter();
		try
		{
			GameObject face = OpenFaceWindow();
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

			// saved unchanged: tip 8855, nothing goes out
			face = OpenFaceWindow();
			World.Click(face, "Bottom/ItemOKBtn");
			World.Click(World.WaitUI(UIInfo.TipKneadfaceItem), "OKBtn");
			Assert.True(World.TipShown(8855));
			Assert.Null(World.UI(UIInfo.KneadFaceUI));

			// another preset picked and saved
			face = OpenFaceWindow();
			World.Click(face, "Content/Prefab/Scroll/Grid/Item2");
			World.Click(face, "Bottom/ItemOKBtn");
			World.Drain();
			World.Click(World.WaitUI(UIInfo.TipKneadfaceItem), "OKBtn");
			Assert.Contains("\"FacePrefabId\":1902", World.Sent("CG_SaveKneadFaceMeshData"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.KneadFaceUI) == null && World.UI(UIInfo.TipKneadfaceItem) == null));
			Assert.Equal(1902, GameManager.gameManager.PlayerDataPool.KneadFaceData.m_KneadfaceFinalData.FacePrefabId);
		}
		finally
		{
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
