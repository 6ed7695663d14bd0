using System.Linq;
using Shark;
using UnityEngine;
using Xunit;

// Rename: the rename card's item tip (button logic 1109) opens the rename window (ChangeNameUILogic, 3024) with the
// card the new name takes; the role's own name shows its tip; a new name, confirmed in the box (48105), sends
// CG_ChangeName_Ask and the server's GC_ChangeName_Ret renames the role, closes the window and shows tip 48101.
[Collection("network")]
public class P1RenameTests
{
	const string Cells = "BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table";

	[Fact]
	public void TheRenameCardOpensTheRenameWindowAndTheNewNameComesBack()
	{
		World.Enter();
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Find(Cells).GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemId == ItemConstId.ITEM_CHANGE_NAME_ID)
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonItemTipsUI);
			Assert.Equal("改名卡", World.Label(tip, "Panel/Left/Name"));
			World.Click(tip, "Panel/BtnList/BtnList/Grid/TipsBtnItem");
			World.WaitUI(UIInfo.ChangePlayerNameUI);
			Assert.Equal(ItemConstId.ITEM_CHANGE_NAME_ID, World.Find("ChangeNameInfo/Item").GetComponent<UIItemCtrl>().Item.ItemId);

			World.Type("ChangeNameInfo/NameRoot/NameInput", pool.MainPlayerBaseAttr.RoleName);
			World.Click("ChangeNameInfo/OKBtn");
			Assert.True(World.TipShown(EMessageTips.NameChangeTheSame));

			World.Type("ChangeNameInfo/NameRoot/NameInput", "Qinglan");
			World.Click("ChangeNameInfo/OKBtn");
			World.WaitUI(UIInfo.MessageBox);
			Assert.Equal(StrDictionary.GetClientDictionaryString(48105, "Qinglan"), World.Label("MessageBox/Content"));
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_ChangeName_Ask {\"Name\":\"Qinglan\"}", World.Sent("CG_ChangeName_Ask"));
			Assert.True(World.RunUntil(() => pool.MainPlayerBaseAttr.RoleName == "Qinglan"));
			Assert.True(World.TipShown(48101));
			Assert.Null(World.UI(UIInfo.ChangePlayerNameUI));
		}
		finally
		{
			// the role's first name back for the tests after this one
			World.Send("GC_ChangeName_Ret {\"Name\":\"Lanxi\"}");
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
