/*
 * Confirmation popup for resetting star-soul state. Awake binds two labels and an item control,
 * fills them from dictionary strings and the backpack count of a fixed item, and wires three
 * buttons. The first button calls XingHunData.ResetZhuaning and closes the popup; the other two
 * only close it.
 */
using Framework.Managers;
using Shark;
using Games.Item;
using UnityEngine;

public class TipResetZhuanJing : ComponentBase
{
    
    private UILabel m_Ttiel;
    private UILabel m_Content;
    
    private UIItemCtrl m_ItemCtrl;
    
    private AttributeList m_AttriList;
    
    public override void Awake()
    {
        InitAttr();
        InitPanel();
    }
    



    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        //获取组件节点
        m_Ttiel = m_AttriList.m_lstLabel[0];
        m_Content = m_AttriList.m_lstLabel[1];
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(m_AttriList.m_lstGameObj[0]);
        
        // Button 0 confirms. Buttons 1 and 2 both run the same close handler.
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(OKBtnOnClick));
        m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(CloseUIBtnOnClick));
        
    }

    public void InitPanel()
    {
        m_Ttiel.text = StrDictionary.GetClientDictionaryString(1662500);
        m_Content.text = StrDictionary.GetClientDictionaryString(1662499);

        CItem item = new CItem();
        item.ItemId = 103053010;
        item.ItemCount =GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103053010);
        item.ItemShowGetPath = false;
        // Shows a required count of 1 against the owned count set on the item above, with its
        // get-path display turned off.
        m_ItemCtrl.SetNeedCount(1, true, false);
        m_ItemCtrl.ChangeItem(item);
        m_ItemCtrl.m_ShowGetPath = false;
        m_ItemCtrl.SetShowGetWay(false);

    }

    public void OKBtnOnClick()
    {
        // The reset request is issued before the popup closes, whatever its outcome.
        GameManager.gameManager.PlayerDataPool.XingHunData.ResetZhuaning();
        CloseUIBtnOnClick();
        
    }

    public void CloseUIBtnOnClick()
    {
        UIManager.CloseUI(440);
    }
}
