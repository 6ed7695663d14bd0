/*
 * A single equipment slot that shows one of three looks: an empty placeholder, a lock, or an item
 * with an optional count and a take-off button. Awake fetches the child controls from the prefab
 * attribute list, callers change the look through SetSate, and GetState reports the last state
 * set.
 */
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 战宠装备Item
/// </summary>
public class WarPetEquipInfo : ComponentBase
{
    public enum EState
    {
        Empty, //空
        Lock, //未解锁
        Item //装备
    }

    //属性
    public UIItemCtrl m_itemCtrl;
    public GameObject m_emptyItem; //这是个空图片,当状态为empty时显示
    public GameObject m_lockObj; //当状态为lock时显示
    public GameObject m_takeOffBtn; //脱下按钮(当有物品时显示)
    /// <summary>
    /// SetSate sets this to 0 for Empty and Lock and to num for Item.
    /// </summary>
    public int m_num = 1;//选中物品个数
    private EState m_state;
    public CItem m_CItem;
    public GameObject AddIcon;
    private int m_BitNum=0;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0].gameObject, true, null);
        m_emptyItem = attrList.m_lstGameObj[1];
        m_lockObj = attrList.m_lstGameObj[2];
        m_takeOffBtn = attrList.m_lstGameObj[3];
        m_takeOffBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(TakeOffBtnOnClick));
        // Value from Utils.GetBitNumOfItemShowTypeList(14000), passed to ChangeItem when an item
        // is shown.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(14000);
        
    }

    public void TakeOffBtnOnClick()
    {
        // Passes no item, so m_CItem is cleared as well.
        SetSate(EState.Empty);
    }

    /// <summary>
    /// 设置当前装备
    /// </summary>
    /// <param name="eState"></param>
    /// <param name="vCItem"></param>
    /// <param name="num">物品数量</param>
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
                m_num = num;
                break;
        }
        // These item steps run for any state: m_CItem is always overwritten, and a non-null item
        // turns the take-off button on and hides the count label, which comes back only when num
        // exceeds 1.
        m_CItem = vCItem;
        if (vCItem != null)
        {
            m_itemCtrl.ChangeItem(vCItem,m_BitNum);
            m_itemCtrl.m_ItemCount.gameObject.SetActive(false);
            m_takeOffBtn.SetActive(true);
        }
        if (num > 1)
        {
            m_itemCtrl.m_ItemCount.gameObject.SetActive(true);
            m_itemCtrl.m_ItemCount.text = "" + num;
        }
    }

    public EState GetState()
    {
        return m_state;
    }

    /// <summary>
    /// AddIcon is not fetched in SetAttributes, and the null check lets slots without one work.
    /// </summary>
    private void ShowAddIcon(bool bShow)
    {
        if (AddIcon != null)
        {
            AddIcon.SetActive(bShow);
        }
    }
}
