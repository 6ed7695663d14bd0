/*
 * Drives one equipment row in a stone-setting list. Awake wires the child objects and the click
 * handler. InitEquipSetStone or UpdateByInsertStone then fill the item icon, the name and a grid
 * of small stone entries from the player's suit-stone data, and the selection methods swap the
 * highlight objects and retint the stone labels. A click stores the equipment in
 * EquipSetStoneManager with hole index -1 and fires events so other rows reset and this
 * equipment's hole list loads. Awake must run before either fill method, since both use the fields
 * it sets.
 */
using Shark;
using UnityEngine;

public class EquipSetStoneItem : ComponentBase {
    public UIItemCtrl m_EquipCtrl;
    public GameObject m_SelectObj;
    public GameObject m_UnselectObj;
    public GameObject m_RedPoint;
    public UIGrid m_StoneGrid;
    public GameObject m_LittleStoneObj;

    public UILabel m_NoStone;

    /// <summary>
    /// Empty node created in Awake under this object and passed with the stone grid to the
    /// NGUITools hide and get-child calls.
    /// </summary>
    private GameObject itemRoot01;
    private UILabel m_itemName;

    /// <summary>
    /// Position passed to InitEquipSetStone; UpdateByInsertStone leaves it unchanged.
    /// </summary>
    public int index = 0;
    private Games.Item.CItem m_Item;
    private bool m_IsEquip;
    private bool m_IsSelect;
    /// <summary>
    /// Value from Utils.GetBitNumOfItemShowTypeList(1113), read once in Awake and passed to every
    /// ChangeItem call on the icon.
    /// </summary>
    private int m_BitNum;

    public Games.Item.CItem EquipItem {
        get {
            return m_Item;
        }
    }

    public bool IsSelect {
        get {
            return m_IsSelect;
        }
    }

    public bool IsEquip {
        get {
            return m_IsEquip;
        }
    }

    public override void Awake() {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(1113);

        // Children are found by exact name, so renaming IsSelect, Unselect or WarmIcon in the
        // prefab makes Find return null and the .gameObject access throw.
        m_SelectObj = this.transform.Find("IsSelect").gameObject;
        m_UnselectObj = this.transform.Find("Unselect").gameObject;
        m_RedPoint = this.transform.Find("WarmIcon").gameObject;

        // AttributeList slots: object 0 is the icon, 2 the stone grid, 3 the stone entry object,
        // label 0 the no-stone text and label 1 the name; object 1 is not read here.
        var attrList = this.transform.GetComponent<AttributeList>();
        m_EquipCtrl = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
        m_StoneGrid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_LittleStoneObj = attrList.m_lstGameObj[3];
        m_NoStone = attrList.m_lstLabel[0];
        m_itemName = attrList.m_lstLabel[1];

        // Created only if missing, so a repeated Awake does not add a second node.
        if (itemRoot01 == null) {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // Clicking this row's own UIButton runs ItemBtnOnClick.
        this.gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    /// <summary>
    /// Fills the row from scratch and, once past the table check, leaves it unselected; if the item
    /// has no common table row, only m_Item and index are stored and nothing is drawn.
    /// </summary>
    public void InitEquipSetStone(Games.Item.CItem vItem, int index) {
        m_Item = vItem;
        this.index = index;
        if (m_Item.GetCommonItemTab == null) {
            return;
        }

        m_EquipCtrl.ChangeItem(vItem, m_BitNum);
        m_EquipCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        //装备名
        m_itemName.text = vItem.GetName();
        m_itemName.color = Utils.GetColorByString(null, true, vItem.GetQuality());

        //插石信息
        var componetID = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vItem.ItemGuid);
        var equipStoneInfo = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(componetID);

        if (equipStoneInfo != null && equipStoneInfo.Count > 0) {
            m_NoStone.text = "";
            //把石头的都删掉
            NGUITools.HideChildren(m_StoneGrid, itemRoot01);
            for (int i = 0; i < equipStoneInfo.Count; i++) {
                var childObj = NGUITools.GetChild(m_StoneGrid.gameObject, itemRoot01, m_LittleStoneObj);
                var littleStone = this.CheckAndAddComp<LittileStone>(childObj);
                bool canEquipSlot = EquipSetStoneManager.CheckCanSetStone(vItem, i);
                // Only slot 0 ends the loop: if the first hole cannot take a stone, the whole grid
                // is hidden and the no-stone text shown. Later failing slots are still drawn with
                // the locked flag; e.g. with three entries where only slot 2 fails, slots 0 and 1
                // draw normally and slot 2 draws locked.
                if (!canEquipSlot && i == 0) {
                    //装备洞都凿不开
                    m_NoStone.text = StrDictionary.GetClientDictionaryString(2070010);
                    NGUITools.HideChildren(m_StoneGrid, itemRoot01);
                    break;
                }

                littleStone.InitLittleStone(equipStoneInfo[i], i, !canEquipSlot);
            }
            // Layout is recomputed after entries are shown or hidden.
            m_StoneGrid.Reposition();
        } else {
            m_NoStone.text = StrDictionary.GetClientDictionaryString(2070010);
            NGUITools.HideChildren(m_StoneGrid, itemRoot01);
        }

        UpdateRedPoint();

        SetSelectFalse();

    }

    /// <summary>
    /// Refreshes the row after a stone change while keeping its current selection; it differs from
    /// InitEquipSetStone in the button mode set on the icon and in the event fired below.
    /// </summary>
    public void UpdateByInsertStone(Games.Item.CItem vItem) {
        m_Item = vItem;
        if (m_Item.GetCommonItemTab == null) {
            return;
        }
        //刷新onclick
        m_EquipCtrl.ChangeItem(vItem, m_BitNum);
        m_EquipCtrl.SetBtnOnClickNoneBtn();

        //插石信息
        var componetID = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vItem.ItemGuid);
        var equipStoneInfo = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(componetID);
        if (equipStoneInfo != null && equipStoneInfo.Count > 0) {
            m_NoStone.text = "";
            //把石头的都删掉
            NGUITools.HideChildren(m_StoneGrid, itemRoot01);
            for (int i = 0; i < equipStoneInfo.Count; i++) {
                var childObj = NGUITools.GetChild(m_StoneGrid.gameObject, itemRoot01, m_LittleStoneObj);
                var littleStone = this.CheckAndAddComp<LittileStone>(childObj);
                bool canEquipSlot = EquipSetStoneManager.CheckCanSetStone(vItem, i);
                if (!canEquipSlot && i == 0) {
                    //装备洞都凿不开
                    m_NoStone.text = StrDictionary.GetClientDictionaryString(2070010);
                    NGUITools.HideChildren(m_StoneGrid, itemRoot01);
                    break;
                }
                littleStone.InitLittleStone(equipStoneInfo[i], i, !canEquipSlot);
            }
            m_StoneGrid.Reposition();
        } else {
            NGUITools.HideChildren(m_StoneGrid, itemRoot01);
            m_NoStone.text = StrDictionary.GetClientDictionaryString(2070010);
        }

        //刷新下红点
        if (!UpdateRedPoint()) {
            // When the row no longer needs a red point, listeners are told to refresh the
            // slot-stone list for this item's GUID.
            CEventManager.Instance.FireEvent(EEventType.Event_UpadeEquipSlotStoneList, m_Item.ItemGuid);
        }
        // Restores the highlight objects to match m_IsSelect; stone tints only change if the
        // highlight object's state actually flips.
        if (m_IsSelect) {
            SetSelectTrue();
        } else {
            SetSelectFalse();
        }
    }

    /// <summary>
    /// Shows the red point when CheckEquipSlotStone reports true for the current item and returns
    /// that same value to the caller.
    /// </summary>
    public bool UpdateRedPoint() {
        var result = EquipSetStoneManager.CheckEquipSlotStone(m_Item);
        m_RedPoint.SetActive(result);
        return result;
    }

    /// <summary>
    /// Sets the flag on every call, but swaps highlight objects and retints stone levels only when
    /// the selected object is active, so a repeated call does no UI work.
    /// </summary>
    public void SetSelectFalse() {
        m_IsSelect = false;
        if (m_SelectObj.activeSelf) {
            m_SelectObj.SetActive(false);
            m_UnselectObj.SetActive(true);
            for (int i = 0; i < m_StoneGrid.transform.childCount; i++) {
                var littleStone = this.CheckAndAddComp<LittileStone>(m_StoneGrid.GetChild(i).gameObject);
                littleStone.m_LevelLabel.color = new Color(0.8352f, 0.8941f, 0.9411f);
            }
        }

    }

    /// <summary>
    /// Counterpart of SetSelectFalse: work happens only on the change from unselected, and it
    /// applies a different level-label tint.
    /// </summary>
    public void SetSelectTrue() {
        m_IsSelect = true;
        if (!m_SelectObj.activeSelf) {
            m_SelectObj.SetActive(true);
            m_UnselectObj.SetActive(false);
            for (int i = 0; i < m_StoneGrid.transform.childCount; i++) {
                var littleStone = this.CheckAndAddComp<LittileStone>(m_StoneGrid.GetChild(i).gameObject);
                littleStone.m_LevelLabel.color = new Color(0.1764f, 0.1882f, 0.2352f);
            }
        }
    }

    //点击之后插石
    public void ItemBtnOnClick() {
        // Events fire in a fixed order: the reset-all event carrying this row goes out before this
        // row calls SetSelectTrue, so it ends selected, and the hole-list event comes last.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        // The chosen equipment and hole index -1 are cached on the shared EquipSetStoneManager,
        // where other code can read them once these events fire.
        GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip = m_Item;
        //它的index是-1
        GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex = -1;
        //打开底部的能量激活
        CEventManager.Instance.FireEvent(EEventType.Event_ShowActivePanel);
        CEventManager.Instance.FireEvent(EEventType.Event_InitStoneEffectPanel);
        //所有设为false
        CEventManager.Instance.FireEvent<EquipSetStoneItem>(EEventType.Event_SetEquipAllFales, this);
        //自己设为true
        SetSelectTrue();
        //根据装备 加载石头列表
        CEventManager.Instance.FireEvent(EEventType.Event_ShowHoleList, m_Item);
    }

    /// <summary>
    /// 显示装备Tips
    /// </summary>
    public void ShowEquipTips(GameObject vObj) {
        var tipsPos = UIRoot.list[0].transform.InverseTransformPoint(vObj.transform.position);
        tipsPos.x += (vObj.GetComponent<UIWidget>().width / 2 + 3.5f);
        tipsPos.y += (vObj.GetComponent<UIWidget>().height / 2 + 3.5f);
        //如果没有装备   点击有下面绿色的插最低阶的曜石   装备点击可以替换
        ItemBtnOnClick();
    }

}
