/*
 * Holds the item control, item data and display item for an equipment tooltip.
 */
using GameCmd;
using Games.Item;
using Shark;
using UnityEngine;

public class TipEquip : ComponentBase
{
    #region 成员变量
        private UIItemCtrl m_ItemCtrl;
        private CItem m_EquipItem;
        private ShowItem m_ShowEquip;
    #endregion
}
