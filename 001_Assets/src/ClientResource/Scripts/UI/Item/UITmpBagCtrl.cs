/*
 * Drives the temporary backpack window, with a grid of twenty item slots filled from the player's
 * temporary bag container. Awake wires the widgets from the attribute list, creates or reuses the
 * slots named "Item_<index>", and subscribes to the bag-update event, which refills the slots.
 * Clicking a filled slot reads the index back from its name, marks that slot as the only selection
 * and enables the receive button. The receive button then asks the main player to claim the
 * selected item after checking it is still in the bag, and the receive-all button claims
 * everything.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Games.Item;
using Games.LogicObj;
using Shark;

public class UITmpBagCtrl : ComponentBase
{
    private GameObject m_TmpMainBag;
    private GameObject m_ItemBG;
    private UIGrid m_Table;
    private Transform m_TableTr;
    private GameObject m_ItemPrefab;
    private UIButton m_ReceiveBtn;
    private UIScrollView m_ScrollView;
    /// <summary>
    /// m_Index and m_IsSelectItem are set together by OnTmpButtonClick and reset together by
    /// SetAllItemSelectFalse, and OnReceiveBtnClick relies on both.
    /// </summary>
    private int m_TmpItemNum;
    private bool m_IsSelectItem;
    /// <summary>
    /// Slot names are built as this prefix plus the slot index, and OnTmpButtonClick depends on the
    /// part after the underscore being that index.
    /// </summary>
    private const string ITEMNAME = "Item_";
    private List<UIItemCtrl> m_ItemCtrlList = new List<UIItemCtrl>();
    private GameObject m_OpenBtn;
    private int m_Index = -1;
    /// <summary>
    /// A starting value only; Awake replaces it with the backpack show-type bit count before any
    /// slot is filled.
    /// </summary>
    private int m_ItemCtrlBitNum = 1048575;

    private Obj_MainPlayer ObjMP
    {
        get
        {
            return ObjManager.Instance.MainPlayer;
        }
    }

    public CItemContainer TmpBag
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.TmpBackPack;
        }
    }

    private UICommonTitle m_Title;

    private void SetAttributes()
    {
        m_TmpMainBag = transform.Find("TemBag").gameObject;
        m_ItemBG = transform.Find("UICommonTitle7/bg").gameObject;
        AttributeList _list = GetAttrList();
        m_Table = _list.m_lstGameObj[0].GetComponent<UIGrid>();
        m_TableTr = m_Table.transform;
        m_ItemPrefab = _list.m_lstGameObj[1];
        m_ReceiveBtn = _list.m_lstGameObj[2].GetComponent<UIButton>();
        m_ScrollView = _list.m_lstGameObj[3].GetComponent<UIScrollView>();
        m_Title = CheckAndAddComp<UICommonTitle>(_list.m_lstGameObj[4]);
        // The title also shows the bound money, bound YuanBao and YuanBao balances.
        m_Title.Init(UIInfo.TmpBag, true, false, MONEYTYPE.MONEYTYPE_BIND_MONEY, MONEYTYPE.MONEYTYPE_BIND_YUANBAO, MONEYTYPE.MONEYTYPE_YUANBAO);
        UIEventListener.Get(_list.m_lstGameObj[5]).onClick = OnReceiveBtnClick;
        UIEventListener.Get(_list.m_lstGameObj[6]).onClick = OnOnceReceiveBtnClick;
    }

    public override void Awake()
    {
        SetAttributes();
        m_ItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.BackPack);
        InitItemCtrl();
        // Called by hand after setup so the subscription and first fill happen once the slots
        // exist.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTmpBagItem, UpdateTmpBag);
        UpdateTmpBag();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTmpBagItem, UpdateTmpBag);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitItemCtrl()
    {
        UIItemCtrl _itemCtrl = null;
        int _childIndex = 0;

        // Exactly twenty slots are kept: existing grid children are reused first, and the prefab
        // is instantiated only for indices with no child.
        for (int i = 0; i < 20; i++)
        {
            GameObject _item = null;

            if (_childIndex < m_TableTr.childCount)
            {
                _item = m_TableTr.GetChild(_childIndex).gameObject;
            }

            if (_item == null)
            {
                _item = UnityEngine.Object.Instantiate(m_ItemPrefab, m_Table.transform) as GameObject;
            }

            ++_childIndex;

            _itemCtrl = CheckAndAddComp<UIItemCtrl>(_item);

            if (_itemCtrl != null)
            {
                _itemCtrl.gameObject.name = ITEMNAME + i.ToString();
                m_ItemCtrlList.Add(_itemCtrl);
            }
        }

        // The grid is laid out once all slots exist, and the scroll view is then returned to its
        // start.
        m_Table.Reposition();
        m_ScrollView.ResetPosition();
    }

    private void UpdateTmpBag()
    {
        if(TmpBag.GetList() == null)
        {
            return;
        }

        for (int i = 0; i < m_ItemCtrlList.Count; i++)
        {
            // Slots past the end of the bag are cleared with null. Only filled slots get a click
            // handler, and OnTmpButtonClick ignores a slot whose item is null in any case.
            if (i >= TmpBag.ItemList.Count)
            {
                m_ItemCtrlList[i].ChangeItem(null, m_ItemCtrlBitNum);
            }
            else
            {
                m_ItemCtrlList[i].ChangeItem(TmpBag.ItemList[i], m_ItemCtrlBitNum);
                UIEventListener.Get(m_ItemCtrlList[i].gameObject).onClick = OnTmpButtonClick;
            }
        }
    }

    public void OnReceiveBtnClick(GameObject go)
    {
        if (!m_IsSelectItem)
        {
            MessageTipManager.ShowTips(11669);
            return;
        }

        if (ObjMP == null)
            return;
        // m_Index is valid here because m_IsSelectItem is only true after OnTmpButtonClick has
        // stored a checked index.
        CItem _item = m_ItemCtrlList[m_Index].Item;

        if (_item == null)
        {
            return;
        }

        // Looks the item up again by guid so that an item no longer in the bag is not requested.
        _item = TmpBag.GetItemByGuid(_item.ItemGuid);
        
        if (_item == null)
        {
            return;
        }
      
        ObjMP.ReceiveTmpItem(_item.ItemId, _item.ItemGuid);

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.SOUND_BUTTONCLICK_EFFECT_ID);
    }

    public void OnOnceReceiveBtnClick(GameObject go)
    {
        if (ObjMP == null)
            return;

        ObjMP.OnceReceiveTmpItem();

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.SOUND_BUTTONCLICK_EFFECT_ID);
    }

    public void OnCloseTmpBtnClick()
    {
        UIManager.CloseUI(UIInfo.TmpBag);

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.SOUND_CLOSEBTN_EFFECT_ID);
    }

    public void OnOpenTmpBagBtnClick(GameObject go)
    {
        m_OpenBtn = go;

        m_TmpMainBag.SetActive(true);
    }

    public void OnTmpButtonClick(GameObject go)
    {
        string[] _strList = go.name.Split('_');

        if (_strList.Length < 2)
            return;

        int _index = -1;

        // For example "Item_7" splits into "Item" and "7" and selects slot 7; a name without an
        // underscore or with a non-numeric suffix is ignored.
        if (!Int32.TryParse(_strList[1], out _index))
            return;

        if (m_ItemCtrlList[_index].Item == null)
            return;

        // Everything is cleared first so that only one slot stays selected.
        SetAllItemSelectFalse();
        m_ItemCtrlList[_index].SetSelect(true);
        m_Index = _index;
        m_IsSelectItem = true;
        m_ReceiveBtn.isEnabled = true;

        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.SOUND_CLOSEBTN_EFFECT_ID);
    }

    private void SetAllItemSelectFalse()
    {
        m_IsSelectItem = false;

        for (int i = 0; i < m_ItemCtrlList.Count; i++)
        {
            m_ItemCtrlList[i].SetSelect(false);
        }

        m_Index = -1;
        m_ReceiveBtn.isEnabled = false;
    }

    private void CheckCloseTmpBagUI()
    {
        List<CItem> _itemList = TmpBag.GetList();
        if (_itemList == null)
        {
            UIManager.CloseUI(UIInfo.TmpBag);
            return;
        }

        // An empty bag also closes the window, and additionally fires the close-temporary-bag
        // event so listeners can react.
        if (_itemList.Count == 0)
        {
            UIManager.CloseUI(UIInfo.TmpBag);
            CEventManager.Instance.FireEvent<int>(EEventType.Event_FindEventUnit, (int)EEffectType.EET_CloseTmpBag);
            return;
        }
    }
}
