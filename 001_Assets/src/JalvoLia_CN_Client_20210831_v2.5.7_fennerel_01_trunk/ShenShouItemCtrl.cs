/*
 * Drives one equipment slot widget. It binds its child objects from an attribute list, then fills
 * the icon, enhancement label, quality frame and effect, stars, a combat marker and an empty-slot
 * hint, either from a bare equipment id or from an owned item. Clicks become tips or equip/unequip
 * requests. Both SetItem overloads call InitBind and then the Update helpers in a fixed order;
 * InitQualityEffect runs before UpdateQuality because the effect helpers only find a child named
 * "QualityEffect". The selected widget is shared through PlayerDataPool.ShenShouEquipItemCtrl, so
 * each click deselects the stored widget before storing this one.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class ShenShouItemCtrl : ComponentBase
{
    public UnityEngine.GameObject QualityEffectPrefab
    {
        get
        {
            return this.m_QualityEffectPrefab;
        }
        set
        {
            this.m_QualityEffectPrefab = value;
        }
    }

    public bool IsSelect
    {
        get
        {
            return this.m_IsSelect;
        }
    }

    public bool IsSelectComponent
    {
        get
        {
            return this.m_IsSelectComponent;
        }
    }

    public FB_ShenShouEquipBase EquipData
    {
        get
        {
            return this.m_EquipData;
        }
    }

    public SMDShenShouItem Item
    {
        get
        {
            return this.m_Item;
        }
    }

    public int ShenShouUnitId
    {
        get
        {
            return this.UnitId;
        }
    }

    /// <summary>
    /// Read from the player data pool on every access rather than cached, so it always reflects the
    /// current pool contents.
    /// </summary>
    public ShenShouData ShenShouData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ShenShouData;
        }
    }

    /// <summary>
    /// Calls OnEnable directly after binding. It also requests a frame-based update timer from the
    /// base class, and the delayed single-click handling in Update only advances while Update is
    /// being called.
    /// </summary>
    public override void Awake()
    {
        this.InitBind();
        this.OnEnable();
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Entries in m_lstGameObj have fixed roles: 0 atlas, 1 icon, 2 enhancement label (first child
    /// is its background), 3 quality sprite, 4 add marker, 5 empty-slot description, 6 star
    /// container, 7 select highlight, 8 combat marker, 9 effect prefab, 10 component highlight, 11
    /// optional name label. Entry 0 is dereferenced without a check, and the list must hold at
    /// least 11 entries. Because SetItem also calls this, each SetItem reinstalls OnBtnClick on the
    /// listener while isAddBtnFunc is true.
    /// </summary>
    private void InitBind()
    {
        this.m_attrlist = this.GetAttrList();
        this.Atlas = this.m_attrlist.m_lstGameObj[0].GetComponent<UIAtlas>();
        if (null != this.m_attrlist.m_lstGameObj[1])
        {
            this.Icon = this.m_attrlist.m_lstGameObj[1].GetComponent<UISprite>();
        }
        if (null != this.m_attrlist.m_lstGameObj[2])
        {
            this.Strengthen = this.m_attrlist.m_lstGameObj[2].GetComponent<UILabel>();
            if (this.Strengthen.transform.childCount > 0)
            {
                this.m_strengthenBg = this.Strengthen.transform.GetChild(0).gameObject;
            }
        }
        if (null != this.m_attrlist.m_lstGameObj[3])
        {
            this.Quality = this.m_attrlist.m_lstGameObj[3].GetComponent<UISprite>();
        }
        this.AddSprite = this.m_attrlist.m_lstGameObj[4];
        if (null != this.m_attrlist.m_lstGameObj[5])
        {
            this.EquipDesc = this.m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        }
        if (null != this.m_attrlist.m_lstGameObj[6])
        {
            this.Star = this.m_attrlist.m_lstGameObj[6].transform;
        }
        if (null != this.m_attrlist.m_lstGameObj[7])
        {
            this.Select = this.m_attrlist.m_lstGameObj[7];
        }
        this.Combat = this.m_attrlist.m_lstGameObj[8];
        this.m_QualityEffectPrefab = this.m_attrlist.m_lstGameObj[9];
        this.SelectComponent = this.m_attrlist.m_lstGameObj[10];
        // Only entry 11 is guarded by the count, so lists of exactly 11 entries leave m_ItemName
        // null and UpdateName does nothing.
        if(this.m_attrlist.m_lstGameObj.Count > 11)
        {
            this.m_ItemName = this.m_attrlist.m_lstGameObj[11].GetComponent<UILabel>();
        }
        // isAddBtnFunc starts true and is cleared only by SetBtnOnCkickNone, after which later
        // InitBind calls stop installing OnBtnClick.
        if (this.isAddBtnFunc)
        {
            this.m_Listener = UIEventListener.Get(base.gameObject);
            this.m_Listener.onClick = new UIEventListener.VoidDelegate(this.OnBtnClick);
        }
    }

    /// <summary>
    /// Raw clicks go to OnBtnOneClick and OnBtnDoubleClick. The real actions sit in onOneClick (the
    /// delayed single click, OnBtnClick) and onDoubleClick (send the equip request). Call this
    /// after SetItem, since InitBind overwrites onClick.
    /// </summary>
    public void SetEquipDoubleClick()
    {
        if(this.m_Listener == null)
        {
            this.m_Listener = UIEventListener.Get(base.gameObject);
        }
        this.m_Listener.onClick = new UIEventListener.VoidDelegate(this.OnBtnOneClick);
        this.m_Listener.onDoubleClick = new UIEventListener.VoidDelegate(this.OnBtnDoubleClick);

        this.onDoubleClick = new UIEventListener.VoidDelegate(this.OnTheBtnEquipDoubleClick);
        this.onOneClick = new UIEventListener.VoidDelegate(this.OnBtnClick);

        this.m_IsDouble = true;
    }

    /// <summary>
    /// Same routing as SetEquipDoubleClick, but the double-click action is the unequip path.
    /// </summary>
    public void SetUnEquipDoubleClick()
    {
        if (this.m_Listener == null)
        {
            this.m_Listener = UIEventListener.Get(base.gameObject);
        }
        this.m_Listener.onClick = new UIEventListener.VoidDelegate(this.OnBtnOneClick);
        this.m_Listener.onDoubleClick = new UIEventListener.VoidDelegate(this.OnBtnDoubleClick);
        
        this.onDoubleClick = new UIEventListener.VoidDelegate(this.OnTheBtnUnEquipDoubleClick);
        this.onOneClick = new UIEventListener.VoidDelegate(this.OnBtnClick);

        this.m_IsDouble = true;
    }

    /// <summary>
    /// Only records the click. The single-click action fires later from OnClickUpdate, once 0.24
    /// seconds pass with no further click. Each click restarts that wait by refreshing ClickTime.
    /// </summary>
    public void OnBtnOneClick(UnityEngine.GameObject go)
    {
        if (!this.m_IsDouble)
            return;

        this.ClickTime = Time.time;
        this.ClickGameObject = go;
        this.ClickCount++;
    }

    /// <summary>
    /// A double click counts only when two single clicks were recorded first. For example, two
    /// recorded clicks give ClickCount 2, the pending single click is dropped, and onDoubleClick
    /// runs. With fewer recorded clicks, the state is reset and this click is recorded as a fresh
    /// single click.
    /// </summary>
    public void OnBtnDoubleClick(UnityEngine.GameObject go)
    {
        if (!this.m_IsDouble)
            return;

        if(this.ClickCount < 2)
        {
            this.ClearItemClick();
            this.OnBtnOneClick(go);
            return;
        }

        this.ClearItemClick();
        // ClearDoubleClick nulls this delegate but also clears m_IsDouble, so the guard at the top
        // returns before reaching here in that state.
        this.onDoubleClick(go);
    }

    /// <summary>
    /// The listener still points at OnBtnOneClick and OnBtnDoubleClick, which return at once while
    /// m_IsDouble is false. Clicks therefore do nothing until a handler is assigned again.
    /// </summary>
    public void ClearDoubleClick()
    {
        this.onDoubleClick = null;
        this.m_IsDouble = false;
    }

    public override void Update()
    {
        this.OnClickUpdate();
    }

    /**
    *	检测点击处理
    */
    private void OnClickUpdate()
    {
        // ClickTime of -1 means no click is pending. Example: a click recorded at t=10.00 is still
        // waiting at 10.20 and fires at 10.25, because 0.25 > 0.24. OnBtnClick is the fallback
        // when onOneClick is null.
        if (!this.m_IsDouble)
            return;

        if (this.ClickTime > 0f)
        {
            if (Time.time - ClickTime > 0.24f)
            {
                if(this.ClickGameObject != null)
                {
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
    }

    /// <summary>
    /// Restores the idle state. The -1 sentinel fails the ClickTime &gt; 0 test in OnClickUpdate.
    /// </summary>
    public void ClearItemClick()
    {
        this.ClickTime = -1f;
        this.ClickGameObject = null;
        this.ClickCount = 0;
    }

    /// <summary>
    /// Clears the listener and stops InitBind from reinstalling OnBtnClick on later SetItem calls.
    /// The m_Listener field keeps its reference.
    /// </summary>
    public void SetBtnOnCkickNone()
    {
        UIEventListener.Get(this.gameObject).Clear();
        this.isAddBtnFunc = false;
    }

    /// <summary>
    /// Binds and looks up the table row, but refreshes no visuals and leaves m_Item as it was. For
    /// an unknown id it returns, leaving whatever handler InitBind installed; otherwise clicks go
    /// to NoSMDBtnOnClick.
    /// </summary>
    public void SetItemOnClick(int nEquipId)
    {
        this.InitBind();
        this.m_EquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(nEquipId);
        if (this.m_EquipData == null)
        {
            return;
        }
        UIEventListener.Get(this.gameObject).onClick = this.NoSMDBtnOnClick;
    }

    /// <summary>
    /// This handler lasts only until the next SetItem, whose InitBind replaces onClick while
    /// isAddBtnFunc is true.
    /// </summary>
    public void SetBtnOnClickSelect(UIEventListener.VoidDelegate del)
    {
        UIEventListener.Get(base.gameObject).onClick = del;
    }

    /// <summary>
    /// Shows a table row without an owned item. m_Item, UnitId, CurComponent and Delegate keep the
    /// values from any earlier call. An unknown id returns after InitBind, leaving the previous
    /// visuals in place.
    /// </summary>
    public void SetItem(int nEquipId)
    {
        this.InitBind();
        this.m_EquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(nEquipId);
        if (this.m_EquipData == null)
        {
            return;
        }
        this.UpdateName();
        this.InitQualityEffect();
        this.UpdateIcon();
        this.UpdateStrengthen();
        this.UpdateQuality();
        this.UpdateAddSprite();
        this.UpdateStar();
        this.UpdateCombat();
        this.SetSelectComponent(-1);
        this.SetSelect(false);
    }

    /// <summary>
    /// nId is the unit id used for table lookups and comparisons. nComponend is a 1-based slot
    /// number. A null item makes an empty slot: no equipment data, cleared icon, add marker and
    /// description shown, and clicks invoke del with the slot number.
    /// </summary>
    public void SetItem(SMDShenShouItem vItem, int nId = -1, int nComponend = -1, OnItemNullBtnClick del = null)
    {
        this.InitBind();
        this.m_EquipData = null;

        this.m_Item = vItem;
        this.UnitId = nId;
        this.CurComponent = nComponend;
        this.Delegate = del;
        if (vItem != null)
        {
            this.m_EquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
        }
        this.UpdateName();
        this.InitQualityEffect();
        this.UpdateIcon();
        this.UpdateStrengthen();
        this.UpdateQuality();
        this.UpdateAddSprite();
        this.UpdateStar();
        this.UpdateCombat();
        this.SetSelectComponent(-1);
        this.SetSelect(false);
    }

    /// <summary>
    /// Forced to false when there is no owned item or no table row, so widgets filled by
    /// SetItem(int) never show the highlight.
    /// </summary>
    public void SetSelect(bool bSelect)
    {
        if(this.m_Item == null || this.m_EquipData == null)
        {
            bSelect = false;
        }
        this.m_IsSelect = bSelect;
        if (null != this.Select)
        {
            this.Select.SetActive(this.m_IsSelect);
        }
    }
    /// <summary>
    /// Only positive values can match. For example, -1 or 0 always hides the highlight, while 3
    /// shows it when the item's table row has Component 3.
    /// </summary>
    public void SetSelectComponent(int nComponent)
    {
        bool bSelectComponent = false;

        if (this.m_Item != null && nComponent > 0)
        {
            FB_ShenShouEquipBase equipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(this.m_Item.Id);
            if (equipData != null && nComponent == equipData.Component)
            {
                bSelectComponent = true;
            }
        }
        
       

        this.m_IsSelectComponent = bSelectComponent;
        if (null != this.SelectComponent)
        {
            this.SelectComponent.SetActive(this.m_IsSelectComponent);
        }
    }

    /// <summary>
    /// Writes the label directly; the next UpdateStrengthen call overwrites this text.
    /// </summary>
    public void SetStrengLabel(string str)
    {
        UIManager.SetLabel(this.Strengthen, str);
    }

    /// <summary>
    /// The text and colour both come from the table row, with the colour chosen by its Quality.
    /// </summary>
    private void UpdateName()
    {
        if(this.m_ItemName != null && this.m_EquipData != null)
        {
            this.m_ItemName.text = this.m_EquipData.Name;
            this.m_ItemName.color = Utils.GetColorByString(null, true, this.m_EquipData.Quality);
        }
    }

    /// <summary>
    /// With no table row, the icon's atlas is cleared instead of a sprite name being set.
    /// </summary>
    private void UpdateIcon()
    {
        if (null == this.m_EquipData)
        {
            UIManager.SetAtlas(this.Icon, null);
        }
        else
        {
            UIManager.SetSprite(this.Icon, this.m_EquipData.Icon, this.Atlas);
        }
    }
    /// <summary>
    /// No item, or Level 0 or below, gives an empty label and a hidden background. Level 5 gives
    /// "+5". The pooled builder is recycled before the label is set, and the string is copied out
    /// first.
    /// </summary>
    private void UpdateStrengthen()
    {
        if (null != this.Strengthen)
        {
            if (this.Item == null || this.Item.Level <= 0)
            {
                UIManager.SetLabel(this.Strengthen, "");
                if (this.m_strengthenBg != null)
                {
                    this.m_strengthenBg.SetActive(false);
                }
            }
            else
            {

                System.Text.StringBuilder content = MyStrBuilder.Get();
                content.Append("+");
                content.Append(this.Item.Level);

                string str = content.ToString();
                MyStrBuilder.Recycle(content);
                UIManager.SetLabel(this.Strengthen, str);
                if (this.m_strengthenBg != null)
                {
                    this.m_strengthenBg.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// The quality sprite from entry 3 is used without a null check here. SetQualityEffect sets the
    /// same quality icon again and only acts when the "QualityEffect" child exists.
    /// </summary>
    private void UpdateQuality()
    {
        if (null == this.m_EquipData)
        {
            this.Quality.enabled = false;
            this.ClearQualityEffect();
        }
        else
        {
            this.Quality.enabled = true;
            UIManager.SetItemQualityIcon(this.Quality, this.m_EquipData.Quality);
            this.SetQualityEffect();
        }
    }
    /// <summary>
    /// The add marker and description show only for empty slots. The description joins the quality
    /// name required for slot CurComponent with a dictionary string keyed 7111 + CurComponent. For
    /// example, slot 2 reads requirement index 1 and key 7113. When CurComponent is not positive or
    /// the unit row is missing, the label keeps its previous text.
    /// </summary>
    private void UpdateAddSprite()
    {
        if (null != this.AddSprite)
        {
            this.AddSprite.SetActive(this.m_Item == null);

        }
        if (null != this.EquipDesc)
        {
            this.EquipDesc.gameObject.SetActive(this.m_Item == null);
            if (this.m_Item == null)
            {
                FB_ShenShouBase baseDatabyId = FB_ShenShouBaseProvider.Instance.GetDataById(this.UnitId);
                if (baseDatabyId != null && this.CurComponent > 0)
                {
                    int nQuality = baseDatabyId.GetEquipQualityList(this.CurComponent - 1);
                    UIManager.SetLabel(this.EquipDesc, Utils.GetQualityName(nQuality) + StrDictionary.GetClientDictionaryString(7111 + this.CurComponent, new System.Object[] {  }));
                    UIManager.SetLabelColorByQuality(this.EquipDesc, nQuality);
                }
            }
        }
    }
    /// <summary>
    /// The owned item's StarCount overrides the table's. Child i is active when the count exceeds
    /// i, so a count of 3 with 5 children shows children 0 to 2. The container itself is only ever
    /// switched on here.
    /// </summary>
    private void UpdateStar()
    {
        if (null == this.Star)
        {
            return;
        }
        int nStarCount = 0;
        if (this.m_EquipData != null)
        {
            nStarCount = this.m_EquipData.StarCount;
        }
        if (this.m_Item != null)
        {
            nStarCount = this.m_Item.StarCount;
        }
        for (int i = 0; i < this.Star.childCount; i++)
        {
            this.Star.GetChild(i).gameObject.SetActive(nStarCount > i);
        }

        if (nStarCount >= 1)
        {
            this.Star.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Hidden first, so every early return leaves it hidden. It shows for an owned item that meets
    /// the unit's quality requirement for its slot when: the unit has no data, nothing is equipped
    /// in that slot, or the equipped item has lower combat than this one.
    /// </summary>
    private void UpdateCombat()
    {
        if (null == this.Combat)
        {
            return;
        }
        this.Combat.SetActive(false);
        if (this.m_Item == null)
        {
            return;
        }
        FB_ShenShouBase baseData = FB_ShenShouBaseProvider.Instance.GetDataById(this.UnitId);
        if (baseData == null)
        {
            return;
        }
        FB_ShenShouEquipBase equipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(this.m_Item.Id);
        if (equipData == null)
        {
            return;
        }
        //未达到品质
        if (equipData.Quality < baseData.GetEquipQualityList(equipData.Component - 1))
        {
            return;
        }
        SMDShenShouUnit va = this.ShenShouData.GetShenShouUnitById(this.UnitId);
        if (va == null)
        {
            this.Combat.SetActive(true);
            return;
        }
        SMDShenShouItem compareSmdItem = null;
        FB_ShenShouEquipBase compareEquipData = null;
        for (int i = 0; i < va.Equipment.Count; i++)
        {
            compareEquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(va.Equipment[i].Id);
            if (compareEquipData != null && compareEquipData.Component == equipData.Component)
            {
                compareSmdItem = va.Equipment[i];
                break;
            }
        }
        if (compareSmdItem == null)
        {
            this.Combat.SetActive(true);
            return;
        }
        // This item is the one already equipped in that slot, so there is nothing to compare.
        if (compareSmdItem.Guid == this.m_Item.Guid)
        {
            //同样的装备
            return;
        }
        // Strictly lower: equal combat values leave the marker hidden.
        if (this.ShenShouData.GetEquipCombat(compareSmdItem) < this.ShenShouData.GetEquipCombat(this.m_Item))
        {
            this.Combat.SetActive(true);
            return;
        }

    }

    // 初始化品质特效
    public void InitQualityEffect()
    {
        // Reuses an existing child named "QualityEffect", or instantiates the prefab under this
        // object with that name, so repeated SetItem calls do not stack children. The effect is
        // cleared either way. With no prefab nothing happens.
        if (QualityEffectPrefab != null)
        {
            Transform eff = this.transform.Find("QualityEffect");
            if (eff == null)
            {
                this.m_QualityEffect = this.CheckAndAddComp<QualityEffect>(NGUITools.AddChild(this.gameObject, QualityEffectPrefab), true);
                this.m_QualityEffect.gameObject.name = "QualityEffect";
                this.m_QualityEffect.ClearEffect();
            }
            else
            {
                this.m_QualityEffect = this.CheckAndAddComp<QualityEffect>(eff.gameObject, true);
                this.m_QualityEffect.ClearEffect();
            }
        }
    }
    // 更新品质
    private void UpdateQualityEffect()
    {
        // Uses quality 0 when there is no owned item or while the component highlight is on. Depth
        // Icon.depth + 3 places the effect relative to the icon.
        if (this.m_QualityEffect == null)
        { 
            this.InitQualityEffect();
        }
        if (this.m_QualityEffect != null)
        {
            int nQuality = 0;
            if (this.m_Item != null && !this.m_IsSelectComponent)
            {
                FB_ShenShouEquipBase equipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(this.m_Item.Id);
                if (equipData != null)
                {
                    nQuality = equipData.Quality;
                }
            }
            this.m_QualityEffect.SetQualityEffect(nQuality, false, this.Icon.depth + 3, 0.9f);
        }
    }
    /// <summary>
    /// Called for an empty slot with its 1-based slot number (CurComponent).
    /// </summary>
    public delegate void OnItemNullBtnClick(int nComponent);

    /// <summary>
    /// When the detail page is closed, the stored widget is deselected even if it is this one. When
    /// the page is open, only a different widget is deselected. Position: with pos.x = 200 and a
    /// quality width of 80, x becomes 160 and bIsLeft false. With pos.x = -200, x becomes -160 and
    /// bIsLeft stays true. y rises by half the height.
    /// </summary>
    public void NoSMDBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl != null)
        {
            UIPage ui = UIManager.GetUIByUIInfo(UIInfo.ShendShou_Develop_EquipDetail);
            if(ui == (UIPage)null)
            {
                GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl.SetSelect(false);
            }
            else
            if (GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl != this)
            {
                GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl.SetSelect(false);
            }
        }
        GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem = this.m_Item;

        bool bIsLeft = true;
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
        // Rows whose Component is -1 get the common item tip built from the row ID. Other rows get
        // the equipment tip with its button flag forced to false.
        if (this.m_EquipData != null && this.m_EquipData.Component == -1)
        {
            if (pos.x > 0)
            {
                pos.x -= this.Quality.width / 2f;
                bIsLeft = false;
            }
            else
            {
                pos.x += this.Quality.width / 2f;
            }
            pos.y += this.Quality.height / 2f;
            Games.Item.CItem cItem = new Games.Item.CItem();
            cItem.ItemId = this.m_EquipData.ID;
            Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, bIsLeft, pos, false);
        }
        else
        {
            if (pos.x > 0)
            {
                pos.x -= this.Quality.width / 2f;
                bIsLeft = false;
            }
            else
            {
                pos.x += this.Quality.width / 2f;
            }
            pos.y += this.Quality.height / 2f;

            Singleton<TipsManager>.Instance.ShowShenShouEquipTips(pos, bIsLeft, false, this.m_bIsEquiped, this.UnitId);
        }
    }
    /// <summary>
    /// Static, so it can run from any widget. It closes all tips and deselects both shared selected
    /// widgets stored in the player data pool.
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
    }
    /// <summary>
    /// Tips are closed before the checks, so they close even when nothing is sent. The requirement
    /// index is Component - 1: for slot 2, index 1 is read. If that requirement exceeds the item's
    /// quality, a message naming the required quality is shown and no request is sent.
    /// </summary>
    public void OnTheBtnEquipDoubleClick(GameObject go)
    {
        if(this.m_Item == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        ClosePopUI();

        FB_ShenShouBase baseData = FB_ShenShouBaseProvider.Instance.GetDataById(this.UnitId);
        if (baseData == null)
        {
            return;
        }
        FB_ShenShouEquipBase equipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(this.m_Item.Id);
        if (equipData == null)
        {
            return;
        }
        if (baseData.GetEquipQualityList(equipData.Component - 1) > equipData.Quality)
        {
            MessageTipManager.ShowTips(7103, Utils.GetQualityName(baseData.GetEquipQualityList(equipData.Component - 1)));
            return;
        }
        CG_EquipShenShouItem_Ask equip = new CG_EquipShenShouItem_Ask();
        equip.Guid = this.m_Item.Guid;
        equip.Id = this.UnitId;
        NetworkSystem.Instance.SendMessage(equip);
    }

    /// <summary>
    /// When the unit is selected, unequipping waits for the OK button. ClosePopUI still runs at
    /// once, before the box is answered.
    /// </summary>
    public void OnTheBtnUnEquipDoubleClick(GameObject go)
    {
        if (this.m_Item == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (GameManager.gameManager.PlayerDataPool.ShenShouData.IsSelect(this.UnitId))
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7100, new System.Object[] { }), null,
                new MessageBoxLogic.OnOKClick(UnEquipShenShouEquip), null);
        }
        else
        {
            UnEquipShenShouEquip();
        }
        ClosePopUI();
    }

    /// <summary>
    /// Refused with a message when the bag list already holds 800 or more entries. Otherwise it
    /// sends the same request type as equipping, with IsUnEquip set.
    /// </summary>
    private void UnEquipShenShouEquip()
    {
        if (GameManager.gameManager.PlayerDataPool.ShenShouData.ShenShouBagList.Count >= 800)
        {
            MessageTipManager.ShowTips(7108);
            return;
        }
        CG_EquipShenShouItem_Ask equip = new CG_EquipShenShouItem_Ask();
        equip.Guid = this.m_Item.Guid;
        equip.Id = this.UnitId;
        equip.IsUnEquip = true;
        NetworkSystem.Instance.SendMessage(equip);
    }
    /// <summary>
    /// Empty slots hand their slot number to Delegate and select nothing. Owned items become the
    /// shared selection and are highlighted. Component -1 rows get the common item tip. When the
    /// unit wears a different item in the same slot, a comparison tip is shown without a position;
    /// otherwise a positioned equipment tip is shown.
    /// </summary>
    public void OnBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (null == this.m_Item)
        {
            if (this.Delegate != null)
            {
                this.Delegate(CurComponent);
            }
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem = this.m_Item;

        this.SetSelect(true);
        if (null != this.m_EquipData && this.m_EquipData.Component == -1)
        {
            bool bIsLeft = true;
            UnityEngine.Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
            if (pos.x > 0)
            {
                pos.x -= this.Quality.width / 2f;
                bIsLeft = false;
            }
            else
            {
                pos.x += this.Quality.width / 2f;
            }
            pos.y += this.Quality.height / 2f;
            Games.Item.CItem cItem = new Games.Item.CItem();
            cItem.ItemId = this.m_EquipData.ID;
            Singleton<TipsManager>.Instance.ShowCommonItemTips(cItem, bIsLeft, pos, false);
        }
        else
        {
            SMDShenShouItem cmpEquip = null;
            if (this.IsEquipSame(out cmpEquip))
            {
                if (cmpEquip != null)
                {
                    Singleton<TipsManager>.Instance.ShowShenShouCompareTips(cmpEquip, this.m_Item, this.UnitId);
                }
            }
            else
            {
                bool bIsLeft = true;
                UnityEngine.Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
                if (pos.x > 0)
                {
                    pos.x -= this.Quality.width / 2f;
                    bIsLeft = false;
                }
                else
                {
                    pos.x += this.Quality.width / 2f;
                }
                pos.y += this.Quality.height / 2f;
                
                Singleton<TipsManager>.Instance.ShowShenShouEquipTips(pos, bIsLeft, this.m_bIsShowBtn, this.m_bIsEquiped, this.UnitId);
            }
        }
    }
    /// <summary>
    /// Needs only a table row, so m_Item may be null and is stored as the tip item as is. Unlike
    /// OnBtnClick, it does not highlight this widget.
    /// </summary>
    public void PreviewBtnOnClick()
    {
        if (this.m_EquipData != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
            if (GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl != null)
            {
                GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl.SetSelect(false);
            }
            GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl = this;
            GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem = this.m_Item;
            bool bIsLeft = true;
            Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(this.transform.position);
            if (pos.x > 0)
            {
                pos.x -= this.Quality.width / 2f;
                bIsLeft = false;
            }
            else
            {
                pos.x += this.Quality.width / 2f;
            }
            pos.y += this.Quality.height / 2f;
            Singleton<TipsManager>.Instance.ShowShenShouEquipTips(pos, bIsLeft, this.m_bIsShowBtn, this.m_bIsEquiped, this.UnitId);
        }
    }

    /// <summary>
    /// Acts only when the "QualityEffect" child exists; it gets the QualityEffect component on that
    /// child and clears it.
    /// </summary>
    public void ClearQualityEffect()
    {
        Transform eff = this.transform.Find("QualityEffect");
        if (eff != null)
        {
            QualityEffect qeff = this.CheckAndAddComp<QualityEffect>(eff.gameObject, true);
            if (qeff != null)
            {
                qeff.ClearEffect();
            }
        }
    }

    /// <summary>
    /// The star count comes from the owned item when there is one, otherwise from the table row.
    /// The effect is drawn at Icon.depth + 3.
    /// </summary>
    public void SetQualityEffect()
    {
        Transform eff = this.transform.Find("QualityEffect");
        if (eff != null)
        {
            QualityEffect qeff = this.CheckAndAddComp<QualityEffect>(eff.gameObject, true);
            if (qeff != null)
            {
                if (this.m_EquipData != null)
                {
                    int nStar = 0;
                    if (this.m_Item == null)
                    {
                        nStar = this.m_EquipData.StarCount;
                    }
                    else
                    {
                        nStar = this.m_Item.StarCount;
                    }

                    UIManager.SetItemQualityIcon(this.Quality, this.m_EquipData.Quality);
                    qeff.SetQualityEffect(this.m_EquipData.Quality, nStar, this.Icon.depth + 3);
                }
            }
        }
    }

    /// <summary>
    /// Passed to the equipment tip by OnBtnClick and PreviewBtnOnClick; NoSMDBtnOnClick always
    /// passes false instead.
    /// </summary>
    public void IsShowBtn(bool bFlag)
    {
        this.m_bIsShowBtn = bFlag;
    }

    /// <summary>
    /// Passed to the equipment tip by every path that opens it.
    /// </summary>
    public void IsEquiped(bool bFlag)
    {
        this.m_bIsEquiped = bFlag;
    }

    /// <summary>
    /// Returns the first item equipped on the unit in the same slot (same Component) but with a
    /// different Guid. It returns false when the unit is missing or the only match is this item.
    /// m_Item must be non-null.
    /// </summary>
    private bool IsEquipSame(out SMDShenShouItem vSameEquip)
    {
        bool bIsSame = false;
        vSameEquip = null;
        SMDShenShouUnit ssUnitData = GameManager.gameManager.PlayerDataPool.ShenShouData.GetShenShouUnitById(this.UnitId);
        if (ssUnitData != null)
        {
            List<SMDShenShouItem> itemList = ssUnitData.Equipment;
            for (int i = 0; i < itemList.Count; i++)
            {
                SMDShenShouItem item = itemList[i];
                FB_ShenShouEquipBase fbData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(item.Id);
                FB_ShenShouEquipBase fbSelf = FB_ShenShouEquipBaseProvider.Instance.GetDataById(this.m_Item.Id);
                if (fbData != null && fbSelf != null &&
                    fbData.Component == fbSelf.Component && item.Guid != this.m_Item.Guid)
                {
                    vSameEquip = item;
                    bIsSame = true;
                    break;
                }
            }
        }

        return bIsSame;
    }
    /// <summary>
    /// Set by InitBind from the attribute list; the optional ones stay null when their entry is
    /// null.
    /// </summary>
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

    /// <summary>
    /// Null marks an empty slot, which changes the click path, the add marker and the description.
    /// </summary>
    private SMDShenShouItem m_Item;
    int UnitId;
    OnItemNullBtnClick Delegate;
    /// <summary>
    /// Cleared only by SetBtnOnCkickNone.
    /// </summary>
    bool isAddBtnFunc = true;
    /// <summary>
    /// Time of the last recorded single click; -1 means none is pending.
    /// </summary>
    private float ClickTime = -1f;//记录点击时间
    /// <summary>
    /// 1-based slot number for empty slots; -1 means none.
    /// </summary>
    int CurComponent = -1;
    private bool m_IsSelect = false;
    private bool m_IsSelectComponent = false;
    private QualityEffect m_QualityEffect;
    private bool m_bIsShowBtn = false;
    private bool m_bIsEquiped = false;

    AttributeList m_attrlist;
    FB_ShenShouEquipBase m_EquipData;

    GameObject ClickGameObject;
    /// <summary>
    /// Single clicks recorded since the last reset; OnBtnDoubleClick needs at least 2.
    /// </summary>
    int ClickCount;//用于保存双击事件

    UIEventListener.VoidDelegate onOneClick;
    UIEventListener.VoidDelegate onDoubleClick;

    /// <summary>
    /// True only after SetEquipDoubleClick or SetUnEquipDoubleClick, until ClearDoubleClick.
    /// </summary>
    private bool m_IsDouble = false;

    /// <summary>
    /// Created lazily by InitBind or the double-click setters and reused afterwards.
    /// </summary>
    public UIEventListener m_Listener;
}
