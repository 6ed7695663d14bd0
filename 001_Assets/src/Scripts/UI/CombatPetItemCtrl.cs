/*
 * Drives one war pet equipment slot widget: it binds child widgets from an attribute list by fixed
 * index, fills them from either a table id or an owned equipment record, and turns taps into
 * tooltips, selection, or wear and unequip requests. Each SetItem call rebinds through InitBind,
 * then refreshes name, quality effect, icon, strengthen label, quality, add sprite, stars and the
 * combat arrow in that order. The currently selected slot and its item are stored in the shared
 * PlayerDataPool, so selecting one slot deselects the previous one. An optional double-click mode
 * defers single clicks in Update so that a double tap can cancel them.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CombatPetItemCtrl : ComponentBase
{
    /// <summary>
    /// Callback for a tap on an empty slot; it receives the slot's component number.
    /// </summary>
    public delegate void OnItemNullBtnClick(int nComponent);

    private UIAtlas Atlas;
    private UISprite Icon;
    private UILabel Strengthen;
    private GameObject m_strengthenBg;
    private UISprite Quality;
    private GameObject AddSprite;
    private UILabel EquipDesc;
    private Transform Star;
    private GameObject Select;
    private GameObject Combat;
    private GameObject m_QualityEffectPrefab;
    private GameObject SelectComponent;
    private UILabel m_ItemName;

    private UIButton m_WarPetItemBtn;

    private SMDWarPetEquipData m_Item;
    /// <summary>
    /// Owning war pet guid, used to find the pet's equipped list and sent with wear and unequip
    /// requests.
    /// </summary>
    private int UnitId;// 战宠的Guid
    private OnItemNullBtnClick Delegate;
    private bool m_IsSelect;
    /// <summary>
    /// Component of the slot this widget represents; -1 until SetItem supplies one.
    /// </summary>
    private int CurComponent = -1;
    private bool m_IsSelectComponent;
    private QualityEffect m_QualityEffect;
    /// <summary>
    /// Cleared by SetBtnOnCkickNone so later InitBind calls stop reassigning the click handler.
    /// </summary>
    private bool isAddBtnFunc = true;
    private bool m_bIsShowBtn;
    private bool m_bIsEquiped;
    private AttributeList m_attrlist;
    private FB_WarPetEquip m_EquipData;

    private GameObject ClickGameObject;
    private int ClickCount;
    private UIEventListener.VoidDelegate onOneClick;
    private UIEventListener.VoidDelegate onDoubleClick;
    /// <summary>
    /// Time of the pending single click; any value not above 0 means nothing is pending.
    /// </summary>
    private float ClickTime = -1;
    /// <summary>
    /// When false, every double-click hook returns at once and Update does nothing.
    /// </summary>
    private Boolean m_IsDouble = false;

    public UIEventListener m_Listener = null;

    /// <summary>
    /// 品质光效
    /// </summary>
    public GameObject QualityEffectPrefab
    {
        get { return m_QualityEffectPrefab; }
        set { m_QualityEffectPrefab = value; }
    }

    private bool isHeCheng;
    public bool IsHeCheng { get => isHeCheng; set => isHeCheng = value; }


    public bool IsSelect { get => m_IsSelect; }
    public bool IsSelectComponent { get => m_IsSelectComponent; }
    public FB_WarPetEquip EquipData { get => m_EquipData; }
    public SMDWarPetEquipData Item { get => m_Item; }
    public int WarPetEquipUnitId { get => UnitId; }
    public WarPetData WarPetData { get => GameManager.gameManager.PlayerDataPool.WarPetData; }

    public override void Awake()
    {
        // Binding must come first, since OnEnable and the update timer may touch the bound
        // widgets.
        InitBind();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitBind()
    {
        // Slots are read by fixed position, so the prefab's attribute list order must match the
        // indices below.
        m_attrlist = GetAttrList();
        int nCount = 0;
        // 0 atlas
        this.Atlas = m_attrlist.m_lstGameObj[nCount].GetComponent<UIAtlas>();
        nCount++;

        // 1 sprite icon
        if (m_attrlist.m_lstGameObj[nCount] != null)
        {
            this.Icon = m_attrlist.m_lstGameObj[nCount].GetComponent<UISprite>();
        }
        nCount++;

        // 2 label strengthen
        if (m_attrlist.m_lstGameObj[nCount] != null)
        {
            this.Strengthen = m_attrlist.m_lstGameObj[nCount].GetComponent<UILabel>();
            if (this.Strengthen.transform.childCount > 0)
            {
                // The first child of the strengthen label is treated as its background and toggled
                // with it.
                this.m_strengthenBg = this.Strengthen.transform.GetChild(0).gameObject;
            }
        }
        nCount++;

        // 3 sprite Quality
        if (m_attrlist.m_lstGameObj[nCount] != null)
        {
            this.Quality = m_attrlist.m_lstGameObj[nCount].GetComponent<UISprite>();
        }
        nCount++;

        // 4 GameObject AddSprite
        {
            this.AddSprite = m_attrlist.m_lstGameObj[nCount];
        }
        nCount++;

        // 5 Label EquipDes
        if (m_attrlist.m_lstGameObj[nCount] != null)
        {
            this.EquipDesc = m_attrlist.m_lstGameObj[nCount].GetComponent<UILabel>();
        }
        nCount++;

        // 6 Transform Star
        if (m_attrlist.m_lstGameObj[nCount] != null)
        {
            this.Star = m_attrlist.m_lstGameObj[nCount].transform;
        }
        nCount++;

        // 7 GameObject Select
        if (m_attrlist.m_lstGameObj[nCount] != null)
        {
            this.Select = m_attrlist.m_lstGameObj[nCount];
        }
        nCount++;

        // 8 Combat
        this.Combat = m_attrlist.m_lstGameObj[nCount];
        nCount++;

        // 9 QualityEffectPrefab
        this.m_QualityEffectPrefab = m_attrlist.m_lstGameObj[nCount];
        nCount++;

        // 10 SelectComponent
        SelectComponent = m_attrlist.m_lstGameObj[nCount];
        nCount++;

        // 11 label ItemName
        if (m_attrlist.m_lstGameObj.Count > nCount)
        {
            this.m_ItemName = m_attrlist.m_lstGameObj[nCount].GetComponent<UILabel>();
        }
        nCount++;

        // 按钮
        if (m_attrlist.m_lstUIButton.Count > 0)
        {
            m_WarPetItemBtn = m_attrlist.m_lstUIButton[0];
        }

        // 单击
        if (isAddBtnFunc)
        {
            m_Listener = UIEventListener.Get(this.gameObject);
            m_Listener.onClick = this.OnBtnClick;
        }
    }

    /// <summary>
    /// 装备双击（鼠标手势）设置
    /// </summary>
    public void SetEquipDoubleClick()
    {
        if (this.m_Listener == null)
        {
            this.m_Listener = UIEventListener.Get(this.gameObject);
        }
        // Raw taps now only record a click; the real single-click action waits for OnClickUpdate
        // or is cancelled by a double click.
        this.m_Listener.onClick = this.OnBtnOneClick;
        this.m_Listener.onDoubleClick = this.OnBtnDoubleClick;
        this.onDoubleClick = this.OnTheBtnEquipDoubleClick;
        this.onOneClick = this.OnBtnClick;

        this.m_IsDouble = true;
    }

    /// <summary>
    /// 卸下装备双击（鼠标手势）设置
    /// </summary>
    public void SetUnEquipDoubleClick()
    {
        if (this.m_Listener == null)
        {
            this.m_Listener = UIEventListener.Get(this.gameObject);
        }
        // Same routing as the equip variant, but a double tap sends an unequip request instead.
        this.m_Listener.onClick = this.OnBtnOneClick;
        this.m_Listener.onDoubleClick = this.OnBtnDoubleClick;
        this.onDoubleClick = this.OnTheBtnUnEquipDoubleClick;
        this.onOneClick = this.OnBtnClick;

        this.m_IsDouble = true;
    }

    /// <summary>
    /// Records a candidate single click; the timestamp starts the 0.24 second wait in
    /// OnClickUpdate.
    /// </summary>
    public void OnBtnOneClick(GameObject go)
    {
        if (!this.m_IsDouble)
        {
            return;
        }
        this.ClickTime = Time.time;
        this.ClickGameObject = go;
        ++this.ClickCount;
    }

    public void OnBtnDoubleClick(GameObject go)
    {
        if (!this.m_IsDouble)
        {
            return;
        }
        // A double-click event with fewer than two recorded clicks is treated as a fresh single
        // click, restarting the wait.
        if (this.ClickCount < 2)
        {
            this.ClearItemClick();
            this.OnBtnOneClick(go);
            return;
        }
        // Clearing before the handler stops the pending single click from also firing in the next
        // update.
        this.ClearItemClick();
        this.onDoubleClick(go);
    }

    public void ClearDoubleClick()
    {
        // The onClick routing stays in place, but with m_IsDouble false OnBtnOneClick ignores
        // every tap.
        this.onDoubleClick = null;

        this.m_IsDouble = false;
    }

    public override void Update()
    {
        this.OnClickUpdate();
    }

    private void OnClickUpdate()
    {
        if (!this.m_IsDouble)
        {
            return;
        }
        // Fires the deferred single click once 0.24 seconds pass without a second tap; for
        // example, a tap at 1.00 fires after 1.24, while a second tap at 1.10 lets the
        // double-click path clear it first.
        if (this.ClickTime > 0 && Time.time - this.ClickTime > 0.24f)
        {
            if (this.ClickGameObject != null)
            {
                // Falls back to OnBtnClick when no single-click handler was set.
                if (this.onOneClick != null)
                {
                    this.onOneClick(this.ClickGameObject);
                }
                else
                {
                    this.OnBtnClick(this.ClickGameObject);
                }
            }
            this.ClearItemClick();
        }
    }

    public void ClearItemClick()
    {
        this.ClickTime = -1;
        this.ClickGameObject = null;
        this.ClickCount = 0;
    }

    /// <summary>
    /// 按钮清理
    /// </summary>
    public void SetBtnOnCkickNone()
    {
        // Also stops InitBind from reattaching OnBtnClick on later SetItem calls.
        UIEventListener.Get(this.gameObject).Clear();
        isAddBtnFunc = false;
    }

    /// <summary>
    /// Binds a tap that opens tooltips for a table id only; it changes no visuals and leaves m_Item
    /// as it was.
    /// </summary>
    public void SetItemOnClick(int nEquipId)
    {
        InitBind();
        m_EquipData = FB_WarPetEquipProvider.Instance.GetDataById(nEquipId);
        if (m_EquipData == null) return;
        if (m_WarPetItemBtn != null)
        {
            // With a bound button the handler goes on the button's delegate list; without one it
            // replaces the listener's onClick.
            m_WarPetItemBtn.onClick.Add(new EventDelegate(NoSMDBtnOnClick));
        }
        else
        {
            UIEventListener.Get(this.gameObject).onClick = NoSMDBtnOnClick;
        }
    }

    /// <summary>
    /// Call this after SetItem, because InitBind overwrites the same listener's onClick while
    /// isAddBtnFunc is set.
    /// </summary>
    public void SetBtnOnClickSelect(UIEventListener.VoidDelegate del)
    {
        UIEventListener.Get(this.gameObject).onClick = del;
    }


    /// <summary>
    /// Shows an item from the table alone, with no owned record, so it looks like an empty slot
    /// with an icon and can never be selected.
    /// </summary>
    public void SetItem(int nEquipId, bool isFromHeCheng = false)
    {
        InitBind();
        m_EquipData = FB_WarPetEquipProvider.Instance.GetDataById(nEquipId);
        // On a failed lookup it returns before any refresh, so the widgets keep whatever they
        // showed before.
        if (m_EquipData == null)
            return;

        isHeCheng = isFromHeCheng;
        m_Item = null;
        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateStrengthen();
        UpdateQuality();
        UpdateAddSprite();
        UpdateStar();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
    }

    /// <summary>
    /// Shows an owned equipment record; a null vItem produces an empty slot that shows the add
    /// sprite and passes taps to del.
    /// </summary>
    public void SetItem(SMDWarPetEquipData vItem, int nId = -1, int nComponend = -1, OnItemNullBtnClick del = null, bool isFromHeCheng = false)
    {
        InitBind();
        m_EquipData = null;
        isHeCheng = isFromHeCheng;
        m_Item = vItem;
        UnitId = nId;
        CurComponent = nComponend;
        Delegate = del;

        if (vItem != null)
        {
            // Table data comes from the record's TabId; with no record m_EquipData stays null and
            // the slot clears its icon and quality.
            m_EquipData = FB_WarPetEquipProvider.Instance.GetDataById(vItem.TabId);
        }


        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateStrengthen();
        UpdateQuality();
        UpdateAddSprite();
        UpdateStar();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
    }

    public void SetSelect(bool bSelect)
    {
        // Selection needs both an owned record and its table row, so empty or table-only slots
        // always stay unselected.
        if (m_Item == null || m_EquipData == null)
            bSelect = false;
        m_IsSelect = bSelect;
        if (Select != null)
        {
            Select.SetActive(m_IsSelect);
        }
    }

    public void SetSelectComponent(int nComponent)
    {
        bool bSelect = false;
        // Only components above zero can highlight, so the default -1 always clears the highlight;
        // the table is looked up again by the record's TabId.
        if (m_Item != null && nComponent > 0)
        {
            FB_WarPetEquip equipData = FB_WarPetEquipProvider.Instance.GetDataById(m_Item.TabId);
            if (equipData != null && nComponent == equipData.Component)
            {
                bSelect = true;
            }
        }
        m_IsSelectComponent = bSelect;
        if (SelectComponent != null)
        {
            SelectComponent.SetActive(m_IsSelectComponent);
        }
    }

    public void SetStrengLabel(string str)
    {
        UIManager.SetLabel(this.Strengthen, str);
    }

    // 更新名字
    private void UpdateName()
    {
        if (m_ItemName != null && m_EquipData != null)
        {
            m_ItemName.text = m_EquipData.Name;
            // The text colour follows the table quality.
            m_ItemName.color = Utils.GetColorByString(null,true, m_EquipData.Quality);
        }
    }

    // 更新图标
    private void UpdateIcon()
    {
        if (m_EquipData == null)
        {
            UIManager.SetAtlas(this.Icon, null);
            return;
        }

        int nIconId = m_EquipData.Icon;
        // The sprite name is the numeric icon id as text, for example Icon 1203 selects sprite
        // "1203" from the bound atlas.
        UIManager.SetSprite(this.Icon, nIconId.ToString(), this.Atlas);
    }

    // 更新强化等级
    private void UpdateStrengthen()
    {
        if (this.Strengthen != null)
        {
            // A missing record or a level of 0 or lower hides both the label text and its
            // background.
            if (Item == null || Item.StrengthenLevel <= 0)
            {
                UIManager.SetLabel(this.Strengthen, "");
                if (m_strengthenBg != null)
                {
                    m_strengthenBg.SetActive(false);
                }
            }
            else
            {
                System.Text.StringBuilder builder = MyStrBuilder.Get();
                builder.Append("+");
                builder.Append(Item.StrengthenLevel);
                string strText = builder.ToString();
                // The pooled builder is returned only after ToString, so the string stays valid;
                // level 5 gives "+5".
                MyStrBuilder.Recycle(builder);

                UIManager.SetLabel(this.Strengthen, strText );
                if (m_strengthenBg != null)
                {
                    m_strengthenBg.SetActive(true);
                }
            }
        }
    }

    // 更新品质图标
    private void UpdateQuality()
    {
        if (m_EquipData == null)
        {
            // Quality is used without a null check, so slot 3 must be bound.
            this.Quality.enabled = false;
            ClearQualityEffect();
            return;
        }

        this.Quality.enabled = true;
        UIManager.SetItemQualityIcon(this.Quality, m_EquipData.Quality);
        // Applies the quality effect on the child created by InitQualityEffect, which SetItem ran
        // just before.
        SetQualityEffect();
    }

    // 更新加号图片
    private void UpdateAddSprite()
    {
        if (this.AddSprite != null)
        {
            this.AddSprite.SetActive(m_Item == null);
        }
        if (this.EquipDesc != null)
        {
            this.EquipDesc.gameObject.SetActive(m_Item == null);
            if (m_Item == null)
            {
                UIManager.SetLabel(this.EquipDesc, StrDictionary.GetClientDictionaryString(30010024 + CurComponent));
            }
        }
    }

    // 更新星级
    private void UpdateStar()
    {
        if (this.Star == null)
        {
            return;
        }

        int nStarNum = 0;
        int nStar = 0;
        if (this.m_EquipData != null)
        {
            nStar = this.m_EquipData.Star;
            // Each tier shows up to three icons: a nonzero multiple of three shows all three,
            // otherwise the remainder; 5 gives 2 and 6 gives 3.
            if (nStar % 3 == 0)
            {
                if (nStar / 3 > 0)
                {
                    nStarNum = 3;
                }
                else
                {
                    nStarNum = 0;
                }
            }
            else
            {
                nStarNum = nStar % 3;
            }
        }

        if (m_Item != null)
        {
            // An owned record's star level overrides the table's base star count.
            nStar = m_Item.StarLevel;
            if (nStar % 3 == 0)
            {
                if (nStar / 3 > 0)
                {
                    nStarNum = 3;
                }
                else
                {
                    nStarNum = 0;
                }
            }
            else
            {
                nStarNum = nStar % 3;
            }
        }

        for (int nIndex = 0; nIndex < this.Star.childCount; ++nIndex)
        {
            UISprite item = this.Star.GetChild(nIndex).GetComponent<UISprite>();
            // The icon style depends on the tier: above 6 uses "star_01", 4 to 6 uses "moon", and
            // up to 3 uses "star", so 9 shows three "star_01" icons.
            if (nStar > 6)
            {
                UIManager.SetSprite(item, "star_01");
            }
            else if (nStar > 3)
            {
                UIManager.SetSprite(item, "moon");
            }
            else
            {
                UIManager.SetSprite(item, "star");
            }

            this.Star.GetChild(nIndex).gameObject.SetActive(nStarNum > nIndex);
        }

        // The star root is only switched on here; with zero stars it keeps its old state, but
        // every child is hidden.
        if (nStarNum >= 1)
        {
            this.Star.gameObject.SetActive(true);
        }
    }

    // 更新比较战力
    private void UpdateCombat()
    {
        if (this.Combat != null)
        {
            // The arrow starts hidden and is shown only when equipping this item would improve the
            // pet.
            this.Combat.SetActive(false);
            if (m_Item == null)
            {
                // 没有被比较物品
                return;
            }

            FB_WarPetEquip selfData = FB_WarPetEquipProvider.Instance.GetDataById(m_Item.TabId);
            if (selfData == null)
            {
                // 被比较物品数据为null
                return;
            }

            // Items with a negative component fill no equipment slot, so they are never compared.
            if (selfData.Component < 0)
            {
                // 特殊物品
                this.Combat.SetActive(false);
                return;
            }

            SMDWarPetData espUnit = WarPetData.GetWarPetUnitByGuid(UnitId);
            if (espUnit == null)
            {
                // 无效的战宠数据
                return;
            }


            // 默认开始装备位置上是符合要求的装备：寻找与当前物品一致的装备
            SMDWarPetEquipData espEquip = null;
            FB_WarPetEquip tempData = null;
            // Takes the first equipped item whose table component matches this item's component.
            for (int nIndex = 0; nIndex < espUnit.EquipedList.Count; ++nIndex)
            {
                tempData = FB_WarPetEquipProvider.Instance.GetDataById(espUnit.EquipedList[nIndex].TabId);
                if (tempData != null && tempData.Component == selfData.Component)
                {
                    espEquip = espUnit.EquipedList[nIndex];
                    break;
                }
            }

            if (espEquip == null)
            {
                // 该位置上没有装备，默认装上当前物品
                this.Combat.SetActive(true);
                return;
            }

            if (espEquip.Guid == m_Item.Guid)
            {
                // 同一物品，直接返回
                return;
            }

            int nCurCombat = WarPetData.GetEquipCombat(espEquip);
            int nSelfCombat = WarPetData.GetEquipCombat(m_Item);

            // Only a strictly higher combat value shows the arrow; for example, 1200 equipped
            // against 1500 here shows it, while equal values do not.
            if (nCurCombat < nSelfCombat)
            {
                this.Combat.SetActive(true);
            }
        }
    }

    #region 品质光效
    public void InitQualityEffect()
    {
        if (QualityEffectPrefab != null)
        {
            // Reuses an existing child named "QualityEffect" so repeated SetItem calls do not
            // stack effect objects.
            Transform trans1 = this.transform.Find("QualityEffect");
            if (trans1 == null)
            {
                // A new effect is built from the prefab only when no child exists; without a
                // prefab m_QualityEffect stays as it was.
                m_QualityEffect = this.CheckAndAddComp<QualityEffect>(NGUITools.AddChild(this.gameObject, QualityEffectPrefab), true);
                m_QualityEffect.gameObject.name = "QualityEffect";
                // The effect is always cleared here; UpdateQuality reapplies it for the new data.
                m_QualityEffect.ClearEffect();
            }
            else
            {
                m_QualityEffect = this.CheckAndAddComp<QualityEffect>(trans1.gameObject);
                m_QualityEffect.ClearEffect();
            }
        }
    }

    private void UpdateQualityEffect()
    {
        if (null == m_QualityEffect)
        {
            InitQualityEffect();
        }

        if (m_QualityEffect != null)
        {
            int quality = 0;
            if (m_Item != null && !m_IsSelectComponent)
            {
                FB_WarPetEquip itemData = FB_WarPetEquipProvider.Instance.GetDataById(m_Item.TabId);
                if (itemData != null)
                {
                    quality = itemData.Quality;
                }
            }

            this.m_QualityEffect.SetQualityEffect(quality, false, this.Icon.depth + 3, 0.9f);
        }
    }

    /// <summary>
    /// Parameterless overload so the handler can be wrapped in an NGUI EventDelegate.
    /// </summary>
    public void NoSMDBtnOnClick()
    {
        this.NoSMDBtnOnClick(this.gameObject);
    }


    /// <summary>
    /// 取消战宠装备穿戴一键匹配模式，点击查看装备详细信息tips
    /// </summary>
    public void NoSMDBtnOnClick(GameObject go)
    {
        // Unlike OnBtnClick, this path never calls SetSelect(true) on itself; it only records
        // itself as the current slot.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // 选中处理
        if (GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl != null)
        {
            // UI info 291 decides cleanup: if it is closed the previous slot is always deselected,
            // otherwise only when it is another slot.
            GameObject uiObj = UIManager.GetUIByUIInfo(291);
            if (uiObj == null)
            {
                // 选中窗口已经关闭，则清理
                GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl.SetSelect(false);
            }
            else
            {
                if (GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl != this)
                {
                    GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl.SetSelect(false);
                }
            }
        }

        GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem = Item;

        bool bShowLeft = true;
        // Converts the slot position into root space; in the right half (x > 0) it shifts left by
        // half the quality sprite width and flips the tooltip side, and in both cases it raises
        // the position by half the sprite height.
        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
        // Component -1 marks an item shown with the common item tooltip, built from the table ID
        // alone.
        if (m_EquipData != null && m_EquipData.Component == -1)
        {
            if (vPos.x > 0)  //坐边位置
            {
                vPos.x -= this.Quality.width / 2f;
                bShowLeft = false;
            }
            else
            {
                vPos.x += this.Quality.width / 2f;
            }
            vPos.y += this.Quality.height / 2f;
            Games.Item.CItem cItem = new Games.Item.CItem();
            cItem.ItemId = m_EquipData.ID;
            Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, bShowLeft, vPos);
        }
        else
        {
            if (vPos.x > 0)  //坐边位置
            {
                vPos.x -= this.Quality.width / 2f;
                bShowLeft = false;
            }
            else
            {
                vPos.x += this.Quality.width / 2f;
            }
            vPos.y += this.Quality.height / 2f;
            // Passes false for the button flag, so this tooltip never gets the button that
            // OnBtnClick can request.
            Singleton<TipsManager>.Instance.ShowWarPetEquipTips(vPos, bShowLeft, false, m_bIsEquiped, this.UnitId, isHeCheng);
        }
    }

    /// <summary>
    /// Closes all tooltips and deselects each of the three slot kinds remembered in PlayerDataPool.
    /// </summary>
    public static void ClosePopUI()
    {
        UIManager.CloseAllTipUI();
        if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
        }
        if (GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl.SetSelect(false);
        }
        if (GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl.SetSelect(false);
        }
    }

    /// <summary>
    /// 穿戴装备双击方法
    /// </summary>
    /// <param name="go"></param>
    public void OnTheBtnEquipDoubleClick(GameObject go)
    {
        if (m_Item == null) return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Popups close before the table lookup, so a missing table row closes them without sending
        // anything.
        ClosePopUI();

        FB_WarPetEquip itemData = FB_WarPetEquipProvider.Instance.GetDataById(m_Item.TabId);
        if (itemData == null) return;
        CG_WearWarPetEquip msg = new CG_WearWarPetEquip();
        // The server request carries only the pet guid and the equipment guid.
        msg.WarPetGuid = this.UnitId;
        msg.EquipGuid = m_Item.Guid;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// 卸下装备双击方法
    /// </summary>
    /// <param name="go"></param>
    public void OnTheBtnUnEquipDoubleClick(GameObject go)
    {
        if (m_Item == null) return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The unequip request is sent before popups close; if the bag check fails, popups still
        // close.
        UnEquipShenShouEquip();
        ClosePopUI();
    }

    /// <summary>
    /// 从身上卸下战宠装备
    /// </summary>
    private void UnEquipShenShouEquip()
    {
        // Refuses when the pet equipment bag already holds 500 or more entries, and shows tip 7108
        // instead of sending.
        if (GameManager.gameManager.PlayerDataPool.WarPetData.BagEquipList.Count >= 500)
        {
            MessageTipManager.ShowTips(7108);
            return;
        }
        CG_FallOffWarPetEquip msg = new CG_FallOffWarPetEquip();
        msg.WarPetGuid = this.UnitId;
        // Relies on the caller having checked that m_Item is not null.
        msg.EquipGuid = m_Item.Guid;
        NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion

    // 单击触发的事件
    public void OnBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // 无物品时的处理
        if (m_Item == null)
        {
            if (Delegate != null)
            {
                Delegate(CurComponent);
            }
            return;
        }

        // 选中处理
        if (GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl != null)
        {
            // Deselects the previous slot first; when that slot is this one, SetSelect(true) below
            // selects it again.
            GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl.SetSelect(false);
        }

        GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem = Item;

        SetSelect(true);

        if (m_EquipData != null && m_EquipData.Component == -1)
        {
            bool bShowLeft = true;
            Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
            if (vPos.x > 0)  //坐边位置
            {
                vPos.x -= this.Quality.width / 2f;
                bShowLeft = false;
            }
            else
            {
                vPos.x += this.Quality.width / 2f;
            }
            vPos.y += this.Quality.height / 2f;
            Games.Item.CItem cItem = new Games.Item.CItem();
            cItem.ItemId = m_EquipData.ID;
            Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, bShowLeft, vPos);
        }
        else
        {
            SMDWarPetEquipData vSameEquip = null;
            // If the pet already wears a different item in the same component, a comparison
            // tooltip replaces the single-item tooltip.
            if (IsEquipSame(out vSameEquip))
            {
                if (vSameEquip != null)
                {
                    Singleton<TipsManager>.Instance.ShowWarPetEquipCompareTips(vSameEquip, m_Item, UnitId);
                }
            }
            else
            {
                bool bShowLeft = true;
                Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
                if (vPos.x > 0)  //坐边位置
                {
                    vPos.x -= this.Quality.width / 2f;
                    bShowLeft = false;
                }
                else
                {
                    vPos.x += this.Quality.width / 2f;
                }
                vPos.y += this.Quality.height / 2f;
                // Passes m_bIsShowBtn and m_bIsEquiped, which IsShowBtn and IsEquiped set, so
                // those must be set before a tap.
                Singleton<TipsManager>.Instance.ShowWarPetEquipTips(vPos, bShowLeft, m_bIsShowBtn, m_bIsEquiped, UnitId, isHeCheng);
            }
        }
    }

    /// <summary>
    /// 一键匹配模式下的预览按钮响应
    /// </summary>
    public void PreviewBtnOnClick()
    {
        // Needs only table data, so it also works for table-only slots; it records the slot but
        // does not highlight it.
        if(this.m_EquipData != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            // 选中处理
            if (GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl != null)
            {
                GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl.SetSelect(false);
            }

            GameManager.gameManager.PlayerDataPool.CombatPetEquipItemCtrl = this;
            GameManager.gameManager.PlayerDataPool.TipCombatPetEquipItem = Item;

            bool bShowLeft = true;
            Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
            if (vPos.x > 0)  //坐边位置
            {
                vPos.x -= this.Quality.width / 2f;
                bShowLeft = false;
            }
            else
            {
                vPos.x += this.Quality.width / 2f;
            }
            vPos.y += this.Quality.height / 2f;
            Singleton<TipsManager>.Instance.ShowWarPetEquipTips(vPos, bShowLeft, m_bIsShowBtn, m_bIsEquiped, UnitId, isHeCheng);
        }
    }
    /// <summary>
    /// 品质光效
    /// </summary>
    public void ClearQualityEffect()
    {
        // Finds the effect child by name, so it does nothing when InitQualityEffect never created
        // one.
        Transform trans1 = this.transform.Find("QualityEffect");
        if (trans1 != null)
        {
            QualityEffect thisQuality = this.CheckAndAddComp<QualityEffect>(trans1.gameObject);
            if (thisQuality != null)
            {
                thisQuality.ClearEffect();
            }
        }
    }

    public void SetQualityEffect()
    {
        Transform trans1 = this.transform.Find("QualityEffect");
        if (trans1 != null)
        {
            QualityEffect thisQuality = this.CheckAndAddComp<QualityEffect>(trans1.gameObject);
            if (thisQuality != null && m_EquipData != null)
            {
                // Sets the quality icon again as well as the effect, so both always match
                // m_EquipData.
                UIManager.SetItemQualityIcon(Quality, m_EquipData.Quality);
                thisQuality.SetQualityEffect(this.m_EquipData.Quality, -1, this.Icon.depth + 3, 1.0F );
            }
        }
    }


    public void IsShowBtn(bool bFlag )
    {
        this.m_bIsShowBtn = bFlag;
    }

    public void IsEquiped(bool bFlag)
    {
        this.m_bIsEquiped = bFlag;
    }

    /// <summary>
    /// Returns true with the equipped item in the same component as this one, ignoring the same
    /// guid; m_Item must not be null.
    /// </summary>
    bool IsEquipSame(out SMDWarPetEquipData vSameEquip)
    {
        bool bRet = false;
        vSameEquip = null;
        SMDWarPetData espUnit = GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetUnitByGuid(UnitId);
        if (espUnit != null)
        {
            List<SMDWarPetEquipData> equipedList = espUnit.EquipedList;
            for (int nIndex = 0; nIndex < equipedList.Count; ++nIndex)
            {
                SMDWarPetEquipData espEquip = equipedList[nIndex];
                FB_WarPetEquip espEquipData = FB_WarPetEquipProvider.Instance.GetDataById(espEquip.TabId);
                FB_WarPetEquip selfEquipData = FB_WarPetEquipProvider.Instance.GetDataById(m_Item.TabId);
                if (espEquipData != null && selfEquipData != null)
                {
                    // Matching on a different guid means an item that is already equipped never
                    // compares with itself.
                    if (espEquipData.Component == selfEquipData.Component && espEquip.Guid != m_Item.Guid)
                    {
                        vSameEquip = espEquip;
                        bRet = true;
                        break;
                    }
                }
            }
        }
        return bRet;
    }
}
