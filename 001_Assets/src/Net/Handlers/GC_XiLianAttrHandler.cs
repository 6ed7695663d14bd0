/*
 * On success, clears and refills the pooled refine attribute list with the server's new values,
 * then fires the effect event and the list refresh for the message's Component.
 */
using System.Collections.Generic;
using Shark;

// 洗练: 洗出的新属性 (RetType 0 成功)
public class GC_XiLianAttrHandler
{
	public static void Execute(object msg)
	{
		GC_XiLianAttr_Ret vMsg = msg as GC_XiLianAttr_Ret;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.RetType != 0)
		{
			return;
		}
		List<long> attrs = GameManager.gameManager.PlayerDataPool.EquipXiLianAttrAndValue;
		attrs.Clear();
		attrs.AddRange(vMsg.AttrAndValueList);
		CEventManager.Instance.FireEvent(EEventType.Event_PlayXiLianEffect);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateXiLianList, vMsg.Component);
	}
}
