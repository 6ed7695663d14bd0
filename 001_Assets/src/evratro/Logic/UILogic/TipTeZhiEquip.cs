using Framework.Managers;
using Shark;
using Games.Item;
using UnityEngine;

public class TipTeZhiEquip : ComponentBase
{
    public TeZhiItemCtrl m_EquipCtrl;
    public UILabel m_TeZhiName;
    public UILabel m_AttrLabel;
    public ItemButtonLogic m_ButtonControl;
    
    public TipTeZhiEquip()
    {
    }

    // One half of the trait compare tip (TipTeZhiEquipCompare.InitCompare): the trait's cell, name and attributes; the
    // bag's half (bIsShowBtn) gets the trait tip's buttons (ItemButtonLogic.InitTeZhiBtn).
    public void Init_Compare(SMDTeZhiItem vItem, bool bIsShowBtn, bool bIsCompare = false)
    {
        FB_XingHunItemBase data = FB_XingHunItemBaseProvider.Instance.GetDataById(vItem.Id);
        m_TeZhiName.text = data.Name;
        m_EquipCtrl.ChangeItem(vItem);
        string attrs = "";
        for (int i = 0; i < data.AttrIdListLength; i++)
            attrs += (i > 0 ? "\n" : "") + UITool.GetFormatAttrName(data.GetAttrIdList(i), true) + ":" + UIManager.GetAttrValueTxt(data.GetAttrValueList(i), (EPropertyType)data.GetAttrIdList(i));
        m_AttrLabel.text = attrs;
        if (bIsShowBtn)
            m_ButtonControl.InitTeZhiBtn(vItem, GameManager.gameManager.PlayerDataPool.XingHunData.IsEquiped(vItem.Guid));
    }
}
