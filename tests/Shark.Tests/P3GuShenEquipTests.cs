using System.Linq;
using UnityEngine;
using Xunit;

// The GuShen main-fight page: a double click on the bag's 赤龙之鳞 sends CG_EquipOldGod_Ask and the server's
// GC_EquipOldGod_Ret puts it on the god's second part (Center/EquipIcons/Icon2).
[Collection("network")]
public class P3GuShenEquipTests
{
	[Fact]
	public void ADoubleClickWearsTheScale()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			const string Page = "GuShenUI/MainPanel/GuShenMainPanel";
			Assert.True(World.RunUntil(() => World.Find(Page + "/Right/UnLock/Bag/ScrollView/Grid") != null));
			GameObject scale = World.Find(Page + "/Right/UnLock/Bag/ScrollView/Grid").GetComponentsInChildren<GuShenItemCtrl>()
				.First(c => c.ItemUnit != null && c.ItemUnit.Guid == 7000002).gameObject;
			scale.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			scale.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			scale.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
			Assert.Contains("\"Guid\":7000002", World.Sent("CG_EquipOldGod_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/Center/EquipIcons/Icon2/2010201") != null));
		}
		finally
		{
			UIManager.CloseAllTipUI();
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
