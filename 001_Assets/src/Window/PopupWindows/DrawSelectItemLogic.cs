/*
 * Drives a popup where the player picks lottery rewards from a table before the picks are sent to
 * the server. DrawSelectItemLogic holds the shared selection state. m_SelectItemList keeps the
 * chosen table rows in click order, and ItemStateArry keeps, for each reward type, the IDs placed
 * in slot 1 and slot 2. Each tab rebuilds the grid with one FuDaiDrawSelectItem per table row of
 * that type. Clicking an entry's checkbox edits both structures on the panel and then calls
 * SetRollItem, which redraws the matching slot, the title count and the confirm button. Confirm
 * sends the selected IDs and closes the window.
 */
using Games.Item;
using UnityEngine;
using Games.GlobeDefine;
using JaldeLio.Table;
using JaldeLio;
using System.Collections.Generic;
using JaldeLio.Utils;
using System;
using Shark;
using System.Linq;

public class DrawSelectItemLogic : ComponentBase
{
    private GameObject m_SpecialTabBtn;
    private GameObject m_SpecialNewIcon;
    private GameObject m_FirstTabBtn;
    private GameObject m_FirstNewIcon;
    private GameObject m_FirstRoot;
    private UIGrid m_FirstItemRoot;
    private Transform m_itemRoot;
    private GameObject m_SelectItemPref;
    private UILabel m_TitleLabel;
    private GameObject m_ConfirmBtn;
    private GameObject m_ThirdBtn;
    /// <summary>
    /// Tab currently shown. Its integer value indexes ItemStateArry and is compared with the Type
    /// column of table rows.
    /// </summary>
    private RewardState m_curState;
    
    /// <summary>
    /// Chosen rows in the order they were picked. FuDaiDrawSelectItem adds and removes entries
    /// directly, and the count decides whether confirm is enabled.
    /// </summary>
    public List<FB_SYHJuBaoFuDaiItem> m_SelectItemList;
    /// <summary>
    /// One entry per reward type, indexed by the RewardState value. ItemID1 and ItemID2 hold the
    /// IDs in that type's two slots, and -1 means the slot is empty.
    /// </summary>
    public ItemState[] ItemStateArry;

    /// <summary>
    /// Value from Utils.GetBitNumOfItemShowTypeList, passed to every UIItemCtrl.ChangeItem call in
    /// this panel.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Empty node created on the first Awake and passed with the grid to the NGUITools helpers that
    /// hide and fetch entries.
    /// </summary>
    private GameObject itemRoot01;
    /// <summary>
    /// Taken from ItemStateArry for the current tab in InitFirstItemPool. SetRollItem writes slot
    /// IDs into it, and FuDaiDrawSelectItem uses it as the starting state for a new pick.
    /// </summary>
    public ItemState m_ItemState;

    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        var uiData = GetAttrList();
        m_SpecialTabBtn = uiData.m_lstGameObj[(int)EDrawItemGameObject.SpecialTabBtn];
        m_FirstTabBtn = uiData.m_lstGameObj[(int)EDrawItemGameObject.FirstTabBtn];
        m_FirstItemRoot = uiData.m_lstGameObj[(int)EDrawItemGameObject.FirstItemRoot].GetComponent<UIGrid>();
        m_FirstRoot = uiData.m_lstGameObj[(int)EDrawItemGameObject.FirstRoot];
        m_itemRoot = uiData.m_lstGameObj[(int)EDrawItemGameObject.ItemRoot].GetComponent<Transform>();
        m_SelectItemPref = uiData.m_lstGameObj[(int)EDrawItemGameObject.SelectItemPref];
        m_ConfirmBtn = uiData.m_lstGameObj[(int)EDrawItemGameObject.ConfirmBtn];
        m_ThirdBtn = uiData.m_lstGameObj[(int)EDrawItemGameObject.ThirdBtn];
        m_TitleLabel = uiData.m_lstLabel[(int)EDrawItemLabel.ItemTitleLabel];
        UIEventListener.Get(uiData.m_lstUIButton[(int)EDrawItemButton.CloseBtn].gameObject).onClick = OnClickClose;
        UIEventListener.Get(uiData.m_lstUIButton[(int)EDrawItemButton.SpecialTabBtn].gameObject).onClick = OnItemTabClick;
        UIEventListener.Get(uiData.m_lstUIButton[(int)EDrawItemButton.FirstTabBtn].gameObject).onClick = OnFirstTabClick;
        UIEventListener.Get(uiData.m_lstUIButton[(int)EDrawItemButton.ThirdTabBtn].gameObject).onClick = OnThirdTabClick;
        UIEventListener.Get(m_ConfirmBtn).onClick = OnClickConfirm;
        m_SelectItemList = new List<FB_SYHJuBaoFuDaiItem>();
        // Three entries, one per tab. Every slot starts at -1, which UpdateTitleLabel and the
        // checkbox logic treat as empty.
        ItemStateArry = new ItemState[3];

        for (int i = 0; i < ItemStateArry.Length; i++)
        {
            ItemStateArry[i].CurState = RewardState.NONE;
            ItemStateArry[i].ItemID1 = -1;
            ItemStateArry[i].ItemID2 = -1;
        }
        // Awake calls OnEnable itself, so the first tab is built as soon as the references above
        // are assigned.
        OnEnable();
    }
    
    public override void OnEnable()
    {
        Init();
    }

    public override void OnDisable()
    {
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void Init()
    { 
        // Every enable returns to the ITEM tab. ItemStateArry and m_SelectItemList are not
        // cleared, so earlier picks still show as checked.
        m_curState = RewardState.ITEM;
        InitFirstItemPool();
        SetPanel(m_curState);
        UpdateBtnState();
        UpdateTitleLabel();
    }

    private void UpdateItems()
    {

    }

    //设置选择的道具
    private void UpdateSelectItems(FB_SYHJuBaoFuDaiItem vItemTab, int index, bool SetEmpty = false)
    {
        if (vItemTab == null)
            return;
        // The slot shows the row's ID, with ItemRate as its count.
        var curItem = new CItem();
        curItem.ItemId = vItemTab.ID;
        curItem.ItemCount = vItemTab.ItemRate;
        // index comes from GetRootIndex, so each reward type owns two consecutive children of
        // m_itemRoot, each with a SquareItemBig icon and an EmptyItem placeholder.
        GameObject _squreItemObj = m_itemRoot.GetChild(index)?.transform.Find("SquareItemBig").gameObject;
        GameObject _emptyItemObj = m_itemRoot.GetChild(index)?.transform.Find("EmptyItem").gameObject;

        if (_squreItemObj)
        {
            // SetEmpty true shows the placeholder and hides the icon, and false does the reverse.
            // The icon's item is refreshed in both cases.
            _emptyItemObj.gameObject.SetActive(SetEmpty);
            if (!_squreItemObj.activeSelf)
            {
                _squreItemObj.gameObject.SetActive(true);
            }
            _squreItemObj.gameObject.SetActive(!SetEmpty);
            var itemCtrl = CheckAndAddComp<UIItemCtrl>(_squreItemObj);
            itemCtrl.ChangeItem(curItem, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
    }

    private void InitFirstItemPool()
    {
        // Old entries are hidden first. Then each table row whose Type equals the current tab's
        // value gets an entry from NGUITools.GetChild, built from m_SelectItemPref.
        NGUITools.HideChildren(m_FirstItemRoot.gameObject, itemRoot01);
        var ItemList = FB_SYHJuBaoFuDaiItemProvider.Instance.ListData;
        int index = -1;
        var isLimit = false;
        m_ItemState = ItemStateArry[(int)m_curState];
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].Type == (int)m_curState)
            {
                var item = NGUITools.GetChild(m_FirstItemRoot.gameObject, itemRoot01, m_SelectItemPref);
                var script = CheckAndAddComp<FuDaiDrawSelectItem>(item);
                var curItem = new CItem();
                curItem.ItemId = ItemList[i].ID;
                curItem.ItemCount = ItemList[i].ItemRate;
                m_ItemState.CurState = m_curState;
                //判断栏位是否有选择项
                ItemState TempState = ItemStateArry[ItemList[i].Type];
                // Tells the entry which slot already holds this row: 1 or 2 when its ID matches
                // ItemID1 or ItemID2, otherwise 0.
                if (ItemList[i].ID == TempState.ItemID1)
                {
                    index = 1;
                }
                else if (ItemList[i].ID == TempState.ItemID2)
                {
                    index = 2;
                }
                else
                {
                    index = 0;
                }
                // Passes unlock level -1 and isLimit false, so the entry's limit flag stays hidden
                // and the lock applies only when the player's level is below -1.
                script.Init(this, curItem, index, (int)m_curState, -1, isLimit, ItemList[i]);
            }
        }
        m_FirstItemRoot.Reposition();
        UpdateBtnState();
    }

    private int GetItemIndex(FB_SYHJuBaoFuDaiItem vTab)
    {
        // Returns the position of vTab in m_SelectItemList, compared with ==, or -1 when it is
        // absent.
        int index = -1;
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            if (m_SelectItemList[i] == vTab)
            {
                index = i;
                break;

            }
        }
        return index;
    }

    private void UpdateTitleLabel()
    {
        int getNum = 0;
        // Default text shows 0/2 in case no ItemStateArry entry has CurState equal to the current
        // tab. The bracketed hex codes and [-] are NGUI color tags.
        m_TitleLabel.text = (StrDictionary.GetClientDictionaryString(60000006)) + "[5FFFB9](" + "[-][FF5D6B]" + getNum.ToString() + "[-][5FFFB9]" + @"/2)[-]";
        for (int i = 0; i < ItemStateArry.Length; i++)
        {
            if (ItemStateArry[i].CurState == m_curState)
            {
                string NumColor = "[5FFFB9]";

                // Counts the filled slots for this tab. Both filled gives 2 in green, and one or
                // none gives 1 or 0 in red. For example, ItemID1 = 1001 and ItemID2 = -1 gives
                // (1/2) with the 1 in red.
                if (ItemStateArry[i].ItemID1 != -1 && ItemStateArry[i].ItemID2 != -1)
                {
                    getNum = 2;
                    NumColor = "[5FFFB9]";
                }
                else if (ItemStateArry[i].ItemID1 != -1 || ItemStateArry[i].ItemID2 != -1)
                {
                    getNum = 1;
                    NumColor = "[FF5D6B]";
                }
                else
                {
                    getNum = 0;
                    NumColor = "[FF5D6B]";
                }
                m_TitleLabel.text = (StrDictionary.GetClientDictionaryString(60000006)) + " [5FFFB9](" + "[-]" + NumColor + getNum.ToString() + "[-][5FFFB9]" + @"/2)[-]";
            }
        }
    }

    //index：选择道具的下标 tab:道具id SetEmpty:是否选择
    public void SetRollItem(int index, FB_SYHJuBaoFuDaiItem tab, bool SetEmpty = false)
    {
        // FuDaiDrawSelectItem calls this after it has already changed m_SelectItemList and
        // ItemStateArry. Slot 1 maps to root child Type*2 and slot 2 to Type*2+1. Index 0 changes
        // no slot ID and leaves rootIndex at -1.
        if (tab == null) return;
        int rootIndex = -1;
        switch (index)
        {
            case 1:
                if (!SetEmpty)
                {
                    m_ItemState.ItemID1 = tab.ID;
                }
                else
                {
                    m_ItemState.ItemID1 = -1;
                }
                rootIndex = GetRootIndex((int)tab.Type, 0);
                break;
            case 2:
                if (!SetEmpty)
                {
                    m_ItemState.ItemID2 = tab.ID;
                }
                else
                {
                    m_ItemState.ItemID2 = -1;
                }
                rootIndex = GetRootIndex((int)tab.Type, 1);
                break;
            case 0:
                break;
        }
        UpdateSelectItems(tab, rootIndex, SetEmpty);
        UpdateTitleLabel();
        UpdateBtnState();
    }

    private int GetRootIndex(int a, int b)
    {
        // For example, type 2 with the second slot (b = 1) gives 2*2+1 = 5, the sixth child of
        // m_itemRoot.
        return a * 2 + b;
    }

    private void UpdateBtnState()
    {
        var btn = m_ConfirmBtn.GetComponent<UIButton>();
        var sprite = m_ConfirmBtn.GetComponent<UISprite>();
        var reward = m_SelectItemList.Count;

        // Confirm is enabled only once six rows are chosen, which is the number of slots across
        // the three ItemStateArry entries. The sprite switches between the enabled and disabled
        // tab graphics.
        var canConfirm = reward >= 6;
        btn.isEnabled = canConfirm;
        sprite.spriteName = canConfirm ? "1_public_Tab_1" : "1_public_Tab_2";
    }

    private void OnClickClose(GameObject Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundTable_UI_General_CloseMenu);
        UIManager.CloseUI(UIInfo.DrawSelectItemUI);
    }

    public void OnItemTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundTable_UI_General_ClickButton);
        m_curState = RewardState.ITEM;
        BtnOnClick();
    }

    public void OnFirstTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundTable_UI_General_ClickButton);
        m_curState = RewardState.FASHION;
        BtnOnClick();
        
    }

    private void BtnOnClick()
    {
        // SetPanel updates the tab highlights and the title. The grid is then rebuilt for
        // m_curState, which also reloads m_ItemState.
        SetPanel(m_curState);
        InitFirstItemPool();
    }

    public void OnThirdTabClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundTable_UI_General_ClickButton);
        m_curState = RewardState.UNREAL;
        BtnOnClick();
    }

    private void SetPanel(RewardState type)
    {
        // All three tab highlights are turned off first, so only the selected one stays lit.
        m_FirstRoot.SetActive(true);
        SetTabActive(m_SpecialTabBtn.transform, false);
        SetTabActive(m_FirstTabBtn.transform, false);
        SetTabActive(m_ThirdBtn.transform, false);

        switch (type)
        {
            case RewardState.ITEM:
                {
                    SetTabActive(m_SpecialTabBtn.transform, true);
                }
                break;
            case RewardState.FASHION:
                {
                    SetTabActive(m_FirstTabBtn.transform, true);
                }
                break;
            case RewardState.UNREAL:
                {
                    SetTabActive(m_ThirdBtn.transform, true);
                }
                break;
        }
        
        UpdateTitleLabel();
    }

    private void SetTabActive(Transform t, bool bActive)
    {
        // A tab without an ActivityBtn child is left unchanged.
        Transform tActive = t.Find("ActivityBtn");
        if (tActive == null) return;
        tActive.gameObject.SetActive(bActive);
    }

    private List<int> GetSelectItemList()
    {
        // IDs keep the click order of m_SelectItemList.
        List<int> selectItemList = new List<int>();
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            selectItemList.Add(m_SelectItemList[i].ID);
        }
        return selectItemList;
    }

    private void OnClickConfirm(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundTable_UI_General_CloseMenu);
        CG_JuBaoFuDaiLottery_Ask msg=new CG_JuBaoFuDaiLottery_Ask();
        // Sends Action 1 with the activity ID from the server config and the chosen IDs. The
        // window closes right after sending, without waiting for a reply.
        msg.Action = 1;
        msg.ActivityId = GameManager.gameManager.ServerCfg.JuBaoFuDaiLottery.ActivityId;
        msg.SelectedItems = GetSelectItemList();
        NetWorkHelper.Instance.SendMessage(msg);
        UIManager.CloseUI(UIInfo.DrawSelectItemUI);
    }
}

/// <summary>
/// One selectable entry in the grid. It keeps its table row and writes selection changes straight
/// into the parent panel's m_SelectItemList and ItemStateArry.
/// </summary>
public class FuDaiDrawSelectItem : ComponentBase
{
    private DrawSelectItemLogic m_panel;
    private FB_SYHJuBaoFuDaiItem m_tab;
    public UIItemCtrl m_ItemCtrl;
    public int m_ItemId = 0;
    public CItem m_cItem;
    /// <summary>
    /// Slot this row holds in its reward type: 1 or 2, or 0 when it is not placed.
    /// </summary>
    public int m_Index;

    private int m_BitNum;
    /// <summary>
    /// Tab value the entry was built for. It is used to index the panel's ItemStateArry.
    /// </summary>
    private int m_RewardType;

    private GameObject m_limitFlag;
    private UILabel m_unlockLabel;

    private GameObject m_checkBox;
    private GameObject m_checkBoxSprite;

    private GameObject m_newIcon;

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(7601);
        var uiData = GetAttrList();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(uiData.m_lstGameObj[(int)EDrawItemItemGameObject.Item]);
        m_limitFlag = uiData.m_lstGameObj[(int)EDrawItemItemGameObject.LimitFlag];
        m_checkBox = uiData.m_lstGameObj[(int)EDrawItemItemGameObject.CheckBox];
        m_checkBoxSprite = uiData.m_lstGameObj[(int)EDrawItemItemGameObject.CheckBoxSprite];
        m_newIcon = uiData.m_lstGameObj[(int)EDrawItemItemGameObject.NewIcon];
        m_unlockLabel = uiData.m_lstLabel[(int)EDrawItemItemLabel.UnlockLabel];
        UIEventListener.Get(m_checkBox).onClick = OnClickCheckBox;
        m_newIcon.SetActive(false);
    }

    public void Init(DrawSelectItemLogic Parent, CItem Item, int Index, int RewardType, int UnlockLevel, bool isLimit, FB_SYHJuBaoFuDaiItem tab)
    {
        m_panel = Parent;
        m_cItem = Item;
        m_ItemCtrl.ChangeItem(Item, m_BitNum);
        m_tab = tab;
        m_Index = Index;
        m_RewardType = RewardType;
        // When the player's level is below UnlockLevel, the item is grayed and the unlock label is
        // shown. OnClickCheckBox later reads that label's visibility to block the pick.
        var isUnlock = GameManager.gameManager.PlayerDataPool.AttrData.Level >= UnlockLevel;
        if (!isUnlock)
        {
            m_unlockLabel.text = UnlockLevel.ToString() + StrDictionary.GetClientDictionaryString(1662046);
            m_ItemCtrl.SetGray();
        }
        else m_ItemCtrl.ClearGray();
        m_unlockLabel.gameObject.SetActive(!isUnlock);
        m_limitFlag.SetActive(isLimit);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        // The checkmark follows whether the row is already in the panel's list, so picks stay
        // visible after switching tabs.
        m_checkBoxSprite.SetActive(IsContainType(tab) ? true : false);
    }

    private void OnClickCheckBox(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundTable_UI_General_CloseMenu);
        // Syncs the checkmark to list membership first, so the branch below is chosen by whether
        // the row is already selected.
        SetSelectActive(IsContainType(m_tab));
        ItemState vState;
        if (m_checkBoxSprite.activeSelf)
        {
            SetSelectActive(false);
            // Deselect path: removes the row, clears whichever slot held its ID, stores the state
            // back into ItemStateArry, and then empties the slot display.
            m_panel.m_SelectItemList.Remove(m_tab);
            ItemState TempState = m_panel.ItemStateArry[m_RewardType];
            vState = TempState;
            if (TempState.ItemID1 == m_tab.ID)
            {
                vState.ItemID1 = -1;
            }
            if (TempState.ItemID2 == m_tab.ID)
            {
                vState.ItemID2 = -1;
            }
            m_panel.ItemStateArry[m_RewardType] = vState;
            m_panel.SetRollItem(m_Index, m_tab, true);
        }
        else
        {
            // Limited or locked entries show a tip and cannot be picked.
            if (m_limitFlag.activeSelf)
            {
                MessageTipManager.ShowTips(2011929);
                return;
            }
            if (m_unlockLabel.gameObject.activeSelf)
            {
                MessageTipManager.ShowTips(2011928);
                return;
            }
            //判断我们的选择栏位是否有选择物品
            ItemState TempState = m_panel.ItemStateArry[m_RewardType];
            // Starts from the panel's m_ItemState but clears any slot that is empty in
            // ItemStateArry, so an ID left in m_ItemState does not count as filled.
            ItemState tempItemState = m_panel.m_ItemState;
            if (TempState.ItemID1 == -1)
            {
                tempItemState.ItemID1 = -1;
            }
            if (TempState.ItemID2 == -1)
            {
                tempItemState.ItemID2 = -1;
            }
            tempItemState.CurState = (RewardState)m_RewardType;
            //判断栏位是否有选择项
            if (tempItemState.ItemID1 == -1 && !IsContainType(m_tab))
            {
                m_Index = 1;
                tempItemState.ItemID1 = m_tab.ID;
            }
            else if (tempItemState.ItemID2 == -1 && !IsContainType(m_tab))
            {
                m_Index = 2;
                tempItemState.ItemID2 = m_tab.ID;
            }
            else
            {
                // No free slot was found. The pick is refused with a tip when six rows are already
                // chosen or when both slots of this type are filled.
                if (m_panel.m_SelectItemList.Count >= 6)
                {
                    m_Index = 0;
                    MessageTipManager.ShowTips(2011927);
                    return;
                }
                if (TempState.ItemID1 != -1 && TempState.ItemID2 != -1)
                {
                    m_Index = 0;
                    MessageTipManager.ShowTips(2011927);
                    return;
                }
            }

            // The list and ItemStateArry are updated before SetRollItem, so the title count and
            // confirm state it recalculates see the new pick.
            SetSelectActive(true);
            m_panel.m_SelectItemList.Add(m_tab);
            m_panel.ItemStateArry[m_RewardType] = tempItemState;
            m_panel.SetRollItem(m_Index, m_tab, false);
        }
    }

    private bool IsContainType(FB_SYHJuBaoFuDaiItem vTab)
    {
        return m_panel.m_SelectItemList.Contains(vTab);
    }

    private void SetSelectActive(bool bActive)
    {
        if (m_checkBoxSprite != null)
        {
            m_checkBoxSprite.SetActive(bActive);
        }
    }
}
