/*
 * Drives one equipment slot widget that shows an empty placeholder, a lock marker, or an item with
 * an optional count and a take-off button. Awake binds the child objects by their index in the
 * attribute list, and SetSate switches which children are visible and records the held item and
 * count. The take-off button calls SetSate to return the slot to Empty, and GetState lets the list
 * panel read the slot.
 */
using UnityEngine;
using Games.Item;

public class StarSoulEquipInfo : ComponentBase
{
    public UIItemCtrl m_itemCtrl;
    public GameObject m_emptyItem;
    public GameObject m_lockObj;            // 装备栏是否能开启状态
    public GameObject m_takeOffBtn;
    public enum EState
    {
        Empty = 0,
        Lock,
        Item,
    }

    EState m_state = EState.Empty;
    public int m_num = 1;
    public CItem m_CItem = null;
    public GameObject AddIcon;                     // 装备栏加号
    private int m_BitNum;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        // The indices are positional and must match the prefab's attribute list: 0 is the item
        // control, 1 the empty placeholder, 2 the lock marker and 3 the take-off button.
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0].gameObject, true);
        m_emptyItem = attrList.m_lstGameObj[1];
        m_lockObj = attrList.m_lstGameObj[2];
        m_takeOffBtn = attrList.m_lstGameObj[3];
        m_takeOffBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(TakeOffBtnOnClick));

        // Computed once here and passed to every ChangeItem call in SetSate.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(2005);
    }

    public void TakeOffBtnOnClick()
    {
        // No item is passed, so SetSate clears m_CItem and leaves the take-off button hidden.
        SetSate(EState.Empty);
    }


    public void SetSate(EState eState, CItem vCItem = null, int num = 1)
    {
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                m_emptyItem.SetActive(true);
                ShowAddIcon(true);
                m_lockObj.SetActive(false);
                m_itemCtrl.gameObject.SetActive(false);
                m_takeOffBtn.SetActive(false);
                m_num = 0;
                break;
            case EState.Lock:
                m_emptyItem.SetActive(false);
                ShowAddIcon(false);
                m_lockObj.SetActive(true);
                m_itemCtrl.gameObject.SetActive(false);
                m_takeOffBtn.SetActive(false);
                m_num = 0;
                break;
            case EState.Item:
                m_emptyItem.SetActive(false);
                ShowAddIcon(false);
                m_lockObj.SetActive(false);
                m_itemCtrl.gameObject.SetActive(true);
                // The Item case does not touch the take-off button; it is shown only by the item
                // check below.
                m_num = num;
                break;
            default:
                break;
        }

        // This runs for every state, so a call without an item clears m_CItem even in the Item
        // case.
        m_CItem = vCItem;
        if (vCItem != null)
        {
            m_itemCtrl.ChangeItem(vCItem, m_BitNum);
            m_itemCtrl.m_ItemCount.gameObject.SetActive(false);
            m_takeOffBtn.SetActive(true);
        }

        // The count label was just hidden by the item branch and reappears only for counts above
        // one. For example, num 3 shows "3", while num 1 leaves it hidden.
        if (num > 1)
        {
            m_itemCtrl.m_ItemCount.gameObject.SetActive(true);
            m_itemCtrl.m_ItemCount.text = num.ToString();
        }
    }

    public EState GetState()
    {
        return m_state;
    }

    void ShowAddIcon(bool bShow)
    {
        if (AddIcon != null)
        {
            AddIcon.SetActive(bShow);
        }
    }
}
