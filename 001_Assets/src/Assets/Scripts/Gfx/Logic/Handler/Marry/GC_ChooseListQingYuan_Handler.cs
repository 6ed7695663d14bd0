/*
 * Closes EquipTransferPanel if it is open, then opens CoupleTestIconPanel.
 * Event_UpdateMarryTestIconPanel is raised with the message's List only inside that panel's show
 * callback, so the panel exists before it receives the list.
 */
using System.Collections.Generic;

namespace Shark
{
	/// <summary>
	/// 成功获取情缘下一级列表
	/// </summary>
	public class GC_ChooseListQingYuan_Handler
	{
		public static void Execute(object msg)
		{
			GC_ChooseListQingYuan vMsg = msg as GC_ChooseListQingYuan;
			if (vMsg == null)
			{
				return;
			}
			if (UIManager.GetUIByUIInfo(UIInfo.EquipTransferPanel) != null)
            {
                UIManager.CloseUI(UIInfo.EquipTransferPanel);
            }
			UIManager.ShowUI(UIInfo.CoupleTestIconPanel, (vSync, vParam) =>
			{
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateMarryTestIconPanel, vMsg.List);
			});
		}
	}
}
