/*
 * Confirm dialog for buying one fixed equipment item. Awake fills the item display from the equip
 * table and wires two close buttons and an OK button. OK sends the special purchase message when
 * YuanBao covers the 1280 price.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ZhanJiaItemShop : ComponentBase
{
    private ZhanJiaItemCtrl m_ItemCtrl;

    public override void Awake()
    {
        var attr = GetAttrList();
        
        var conf = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(250001094);
        // Without the equip config the display stays unfilled, but the buttons below are still
        // wired.
        if (conf != null)
        {
            var t_item = new SMDShenWangEquip();
            t_item.TabId = 250001094;
            t_item.Component = conf.Component;
            m_ItemCtrl = this.CheckAndAddComp<ZhanJiaItemCtrl>(attr.m_lstGameObj[0]);
            m_ItemCtrl.IsShowBtn(false);
            m_ItemCtrl.IsEquiped(false);
            m_ItemCtrl.IsShowCombat(false);
            m_ItemCtrl.SetItem(t_item);
            m_ItemCtrl.SetNoneBtnOnClick();
            attr.m_lstLabel[0].text = conf.Name;
            attr.m_lstLabel[0].color = Utils.GetColorByString(Utils.GetItemNameColor(conf.Quality));
            attr.m_lstLabel[1].text = 1280.ToString();
        }
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(CloseOnClick));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OKBtnOnClick));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(CloseOnClick));
    }

    private void CloseOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(595);
        // Closing also fires Event_RefreshLSShopItemBtn so its listeners can refresh their button
        // state.
        CEventManager.Instance.FireEvent(EEventType.Event_RefreshLSShopItemBtn);
    }

    private void OKBtnOnClick()
    {
        // Uses the same 1280 as the price label. The message carries no fields, so it names no
        // item itself.
        if (GameManager.gameManager.PlayerDataPool.m_Money.GetMoney_YuanBao() >= 1280)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
            CG_BuyZhanJiaShopSpecial msg = new CG_BuyZhanJiaShopSpecial();
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            MessageTipManager.ShowTips(9109);
        }
    }
}
