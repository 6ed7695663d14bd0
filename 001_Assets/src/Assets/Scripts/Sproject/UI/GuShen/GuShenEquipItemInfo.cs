/*
 * A slot in a compound panel that shows one of three looks (empty placeholder, lock icon or a
 * filled icon) by toggling child objects wired in Awake. The slot can be filled by an item
 * controller or by a diamond controller. SetSate and SetDiaSate record the state and show or hide
 * those children, and when given a unit they load it and rebind the click. SetDiamItemCtrl fills
 * the slot with a diamond by id, or falls back to Lock when the id has no base data. Taking an
 * item off resets the slot to Empty and then calls the parent panel's UpdateRate and
 * SyncAllBreathing.
 */
using UnityEngine;
using Shark;

public class GuShenEquipItemInfo : ComponentBase
{
    public GuShenItemCtrl  m_itemCtrl;

    public enum EState
    {
        Empty = 0,
        Lock = 1, 
        Item = 2, 
    }
    public GameObject m_emptyItem;
    public GameObject m_lockObj;
    public GameObject m_takeOffBtn;
    private GuShenDiamondItemCtrl m_DiaCtrl;
    /// <summary>
    /// Shared by SetSate and SetDiaSate, so whichever ran last decides what GetState and
    /// SyncBreathing see.
    /// </summary>
    EState m_state = EState.Empty;
    public SMDOldGodItemUnit  m_CItem;
    public SMDOldGodDiamondUnit m_DiaItem;
    public GuShenEquipCompoundPanel m_parentPanel;
    /// <summary>
    /// The attribute list order is fixed: 0 item controller, 1 parent panel, 2 empty placeholder, 3
    /// lock object, 4 take-off button, 5 diamond controller; reordering the prefab list miswires
    /// every field.
    /// </summary>
    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        m_itemCtrl = CheckAndAddComp<GuShenItemCtrl>( attrList.m_lstGameObj[0] );
        m_parentPanel = CheckAndAddComp<GuShenEquipCompoundPanel>(attrList.m_lstGameObj[1]);
        m_emptyItem = attrList.m_lstGameObj[2];
        m_lockObj = attrList.m_lstGameObj[3];
        m_takeOffBtn = attrList.m_lstGameObj[4];
        m_DiaCtrl = CheckAndAddComp<GuShenDiamondItemCtrl>(attrList.m_lstGameObj[5]);
        UIEventListener.Get(m_takeOffBtn).onClick = TakeOffBtnOnClick;
    }

    /// <summary>
    /// Both controllers are hidden before SetSate(Empty). The null unit clears m_CItem but leaves
    /// m_DiaItem as it was. The state is already Empty before the parent panel is called, so
    /// anything it reads through GetState sees this slot as empty.
    /// </summary>
    public void TakeOffBtnOnClick(GameObject go)
    {
        m_itemCtrl.gameObject.SetActive(false);
        m_DiaCtrl.gameObject.SetActive(false);
        m_emptyItem.SetActive(true);
        SetSate(EState.Empty);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();
    }
    /// <summary>
    /// Hides the diamond controller first, so at most the item controller is visible afterwards. In
    /// the Item case the take-off button is left as it was and is only switched on below when a
    /// unit is passed.
    /// </summary>
    public void SetSate(EState eState, SMDOldGodItemUnit vCItem = null)
    {
        m_DiaCtrl.gameObject.SetActive(false);
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                {
                    m_emptyItem.SetActive(true);
                    m_lockObj.SetActive(false);
                    m_itemCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Lock:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(true);
                    m_itemCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Item:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(false);
                    m_itemCtrl.gameObject.SetActive(true);
                    break;
                }
        }
        // Overwritten even with null, so calling with a state alone forgets the previous unit.
        m_CItem = vCItem;
        if (vCItem != null)
        {
            // The listener click is dropped and the UIButton list is cleared before adding
            // OnBtnOnClick. Repeated calls therefore keep exactly one handler instead of stacking
            // delegates.
            UIEventListener.Get(m_itemCtrl.gameObject).onClick = null;
            m_itemCtrl.ChangeItem(vCItem);
            m_takeOffBtn.SetActive(true);
            UIButton btn = m_itemCtrl.gameObject.GetComponent<UIButton>();
            if(btn != null)
            {
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(m_itemCtrl.OnBtnOnClick));
            }       
        }
    }
    /// <summary>
    /// Mirror of SetSate for diamonds: it hides the item controller instead, and it explicitly
    /// hides the take-off button in the Item case before a non-null unit turns it back on.
    /// </summary>
    public void SetDiaSate(EState eState, SMDOldGodDiamondUnit vCItem = null)
    {
        m_itemCtrl.gameObject.SetActive(false);
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                {
                    m_emptyItem.SetActive(true);
                    m_lockObj.SetActive(false);
                    m_DiaCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Lock:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(true);
                    m_DiaCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Item:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    m_DiaCtrl.gameObject.SetActive(true);
                    break;
                }
        }
        m_DiaItem = vCItem;
        if (vCItem != null)
        {
            UIEventListener.Get(m_DiaCtrl.gameObject).onClick = null;
            m_DiaCtrl.ChangeItem(vCItem);
            m_takeOffBtn.SetActive(true);
            UIButton btn = m_DiaCtrl.gameObject.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(m_DiaCtrl.OnBtnOnClick));
            }
        }
    }
    /// <summary>
    /// SetItemState(false) shows the diamond controller first. If the id has no base data,
    /// SetDiaSate(Lock) then hides it again. In the found case, SetDiaSate(Item, null) is passed no
    /// unit, so m_DiaItem ends up null and the take-off button stays hidden.
    /// </summary>
    public void SetDiamItemCtrl(int id)
    {
        SetItemState(false);
        GameManager.gameManager.PlayerDataPool.GuShenData.GetDiamondBindCountById(id,true);
        if (FB_OldGodDiamondBaseProvider.Instance.GetDataById(id) != null)
        {
            UIEventListener.Get(m_DiaCtrl.gameObject).onClick = null;
            // Binds SetDefaultButtonClick rather than OnBtnOnClick, so an id-filled slot reacts
            // differently from one filled with a unit.
            m_DiaCtrl.ChangeItem(id, false);
            UIButton btn = m_DiaCtrl.gameObject.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(m_DiaCtrl.SetDefaultButtonClick));
            }
            SetDiaSate(EState.Item, null);
        }
        else
        {
            SetDiaSate(EState.Lock, null);
        }
    }
    /// <summary>
    /// Always leaves exactly one of the two controllers active: true shows the item controller,
    /// false the diamond controller.
    /// </summary>
    private void SetItemState(bool bState)
    {
        m_itemCtrl.gameObject.SetActive(bState);
        m_DiaCtrl.gameObject.SetActive(!bState);
    }
    public EState GetState()
    {
        return m_state;
    }
    /// <summary>
    /// Only Empty slots restart; other states are left alone. Resetting the tween to its beginning
    /// before playing lets several empty slots pulse in step when they are synced together. It
    /// needs a child named "Sprite" that carries a TweenAlpha.
    /// </summary>
    public void SyncBreathing()
    {
        if(GetState() == EState.Empty)
        {
            TweenAlpha  alpha = m_emptyItem.transform.Find("Sprite").GetComponent<TweenAlpha>();
            alpha.ResetToBeginning();
            alpha.PlayForward();
            
        }
    }
}
