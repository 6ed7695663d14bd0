/*
 * Sends an empty request for the AncientSeal search window's data.
 */
using Shark;

// 上古封印寻宝: 请求打开界面的数据 (回复 GC_OpenSearchAncientSealUI)
public class CG_OpenSearchAncientSealUI_RetHandler
{
	public static void Execute()
	{
		CG_OpenSearchAncientSealUI msg = new CG_OpenSearchAncientSealUI();
		NetworkSystem.Instance.SendMessage(msg);
	}
}
