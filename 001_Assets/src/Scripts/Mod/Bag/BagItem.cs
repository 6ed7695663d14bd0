/*
 * Drives one bag slot: InitItem finds its three child objects once and resets the slot to locked
 * and unselected, then SetUnlock and SetSelect switch which children are visible.
 */
using UnityEngine;

public class BagItem:ComponentBase
{
    private AttributeList list;
    public UIItemCtrl m_ItemCtrl { set; get; }
    public GameObject m_UnlockSp { set; get; }
    public int m_ItemId { set; get; }
    public GameObject m_SelectSp { set; get; }

    //=========================================================

    /// <summary>
    /// 引用组件
    /// </summary>
    private void InitAtr()
    {
        // The list also acts as the already-initialised flag, so repeated InitItem calls skip the
        // lookups and only reset the state.
        if (list != null)
        {
            return;
        }
        list = GetAttrList();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[0]);
        m_UnlockSp = list.m_lstGameObj[1];
        m_SelectSp = list.m_lstGameObj[2];
    }

    //=========================================================


    /// <summary>
    /// 初始化
    /// </summary>
    public void InitItem()
    {
        InitAtr();
        SetUnlock(false);
        SetSelect(false);
    }

    //=========================================================

    public void SetUnlock(bool bUnlock)
    {
        // The item view and the unlock object are always shown opposite each other, and InitItem
        // must have run first so both references exist.
        m_ItemCtrl.gameObject.SetActive(!bUnlock);
        m_UnlockSp.SetActive(bUnlock);
    }

    public void SetSelect(bool bSelect)
    {
        m_SelectSp.SetActive(bSelect);
    }
}
