/*
 * Drives one NGUI equipment slot that shows a ZhanJia piece and reacts to clicks on it. Each
 * SetItem overload stores the item, looks up its FB_ShenWangZhanJiaEquip table row and then runs
 * the same refresh chain: name, quality effect, icon, stage, practice level, quality frame, add
 * hint, combat hint, selection and red point. Clicks go straight to OnBtnClick, or, once a
 * double-click mode is set, are held for 0.24 seconds in Update so that a second click can send a
 * wear or take-off message instead. PlayerDataPool.ZhanJiaEquipItemCtrl holds the currently
 * selected slot, so selecting one slot deselects the previous one and ClosePopUI can find it.
 */
using System;
using UnityEngine;
using DataTable;
using GameCmd;
using Games.GlobeDefine;
using Shark;

public class ZhanJiaItemCtrl : ComponentBase
{
    // 控件定义区域==================
    UIAtlas Atlas;
    UISprite Icon;
    UILabel Jie;
    UILabel PracticeLvl;
    UISprite Quality;
    GameObject AddSprite;
    GameObject RedPoint;
    UILabel EquipDesc;
    Transform Star;
    GameObject Select;
    GameObject Combat;
    GameObject m_QualityEffectPrefab;
    GameObject SelectComponent;
    UILabel m_ItemName;
    UILabel m_ItemCount;

    /// <summary>
    /// -1 means no slot was given. Both -1 and 100 select the shared-slot path: the count is shown,
    /// the combat hint is skipped and common item tips are used.
    /// </summary>
    private int CurComponent = -1;
    /// <summary>
    /// -1 means no season is set. UpdateCombat then falls back to ZhanJiaData.CurrSeasonId, and
    /// UpdateRedPoint never lights.
    /// </summary>
    public int CurSeason = -1;
    private bool m_bIsShowCombat = true;
    private bool m_bIsShowRedPoint = true;
    /// <summary>
    /// Every SetItem re-runs InitBind, and while this is true InitBind puts OnBtnClick back on the
    /// listener. SetBtnOnClickNone and SetNoneBtnOnClick set it to false so that later refreshes
    /// keep their handler choice.
    /// </summary>
    private bool isAddBtnFunc = true;
    

    // 公共属性区域===================
    public GameObject QualityEffectPrefab
    {
        get { return m_QualityEffectPrefab; }
        set { m_QualityEffectPrefab = value; }
    }
    // 私有变量区域===================
    private Shark.SMDShenWangEquip m_Item = null;

    /// <summary>
    /// Invoked only when the slot is clicked while empty. Delegate is tried first, and
    /// DelegateWithComponent, which receives CurComponent, runs only if Delegate is null.
    /// </summary>
    public delegate void OnItemNullBtnClick();
    OnItemNullBtnClick Delegate;

    public delegate void OnItemNullBtnClickWithComponent(Int32 nComponent);
    OnItemNullBtnClickWithComponent DelegateWithComponent;

    private bool m_IsSelect = false;
    public bool IsSelect
    {
        get
        {
            return m_IsSelect;
        }
    }

    private bool m_IsSelectComponent = false;
    public bool IsSelectComponent
    {
        get
        {
            return m_IsSelectComponent;
        }
    }

    QualityEffect m_QualityEffect = null;

    /// <summary>
    /// These two flags are only passed on to ShowZhanJiaEquipTips at click time.
    /// </summary>
    private bool m_bIsShowBtn = false;
    private bool m_bIsEquiped = false;

    AttributeList m_attrlist = null;

    Shark.FB_ShenWangZhanJiaEquip m_EquipData = null;
    public Shark.FB_ShenWangZhanJiaEquip EquipData
    {
        get
        {
            return m_EquipData;
        }
    }

    public Shark.SMDShenWangEquip Item
    {
        get
        {
            return this.m_Item;
        }
    }

    /// <summary>
    /// 成长数据
    /// </summary>
    ZhanJiaData ZhanJiaData { get { return GameManager.gameManager.PlayerDataPool.ZhanJiaData; } }

    /// <summary>
    /// Binds the widgets before anything else and creates the frame timer. The pending single click
    /// is resolved in Update, as shown below.
    /// </summary>
    public override void Awake()
    {
        InitBind();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Reads the widgets by fixed index from the attribute list. Entry 0 is dereferenced unchecked,
    /// so it must be present. Entries 8 to 10 are copied as they are and may be null; their users
    /// check for that. Icon (entry 1) and Quality (entry 3) are later used without checks by the
    /// icon, quality and tips code, so those entries are expected too.
    /// </summary>
    void InitBind()
    {
        m_attrlist = GetAttrList();

        Atlas = m_attrlist.m_lstGameObj[0].GetComponent<UIAtlas>();

        if (m_attrlist.m_lstGameObj[1] != null)
        {
            Icon = m_attrlist.m_lstGameObj[1].GetComponent<UISprite>();
        }

        if (m_attrlist.m_lstGameObj[2] != null)
        {
            Jie = m_attrlist.m_lstGameObj[2].GetComponent<UILabel>();
        }

        if (m_attrlist.m_lstGameObj[3] != null)
        {
            Quality = m_attrlist.m_lstGameObj[3].GetComponent<UISprite>();
        }

        if (m_attrlist.m_lstGameObj[4] != null)
        {
            AddSprite = m_attrlist.m_lstGameObj[4];
        }

        if (m_attrlist.m_lstGameObj[5] != null)
        {
            EquipDesc = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        }

        if (m_attrlist.m_lstGameObj[6] != null)
        {
            Star = m_attrlist.m_lstGameObj[6].transform;
        }

        if (m_attrlist.m_lstGameObj[7] != null)
        {
            Select = m_attrlist.m_lstGameObj[7];
        }

        Combat = m_attrlist.m_lstGameObj[8];

        m_QualityEffectPrefab = m_attrlist.m_lstGameObj[9];

        SelectComponent = m_attrlist.m_lstGameObj[10];

        if (m_attrlist.m_lstGameObj[11] != null)
        {
            m_ItemName = m_attrlist.m_lstGameObj[11].GetComponent<UILabel>();
        }

        if (m_attrlist.m_lstGameObj[12] != null)
        {
            PracticeLvl = m_attrlist.m_lstGameObj[12].GetComponent<UILabel>();
        }

        // The count label and the red point are found by child path rather than by list index, and
        // both are optional.
        if (transform.Find("ItemCountTxt/label") != null)
        {
            m_ItemCount = transform.Find("ItemCountTxt/label").GetComponent<UILabel>();
        }

        if (transform.Find("RedPoint/Point") != null)
        {
            RedPoint = transform.Find("RedPoint/Point").gameObject;
        }

        if (isAddBtnFunc)
        {
            m_Listener = UIEventListener.Get(gameObject);
            m_Listener.onClick = OnBtnClick;
        }
    }

    /// <summary>
    /// Switches the slot to delayed-click mode: a resolved single click opens tips through
    /// OnBtnClick, and a double click wears the piece. Clear() drops any other handlers on the
    /// listener. Call this after SetItem, because InitBind puts OnBtnClick back on onClick while
    /// isAddBtnFunc is true.
    /// </summary>
    public void SetEquipDoubleClick()
    {
        if (m_Listener == null)
        {
            m_Listener = UIEventListener.Get(gameObject);
        }
        m_Listener.Clear();
        m_Listener.onClick = OnBtnOneClick;
        m_Listener.onDoubleClick = OnBtnDoubleClick;

        onDoubleClick = OnTheBtnEquipDoubleClick;
        onOneClick = OnBtnClick;

        m_IsDouble = true;
    }

    /// <summary>
    /// Same as SetEquipDoubleClick, except that the double click takes the piece off.
    /// </summary>
    public void SetUnEquipDoubleClick()
    {
        if (m_Listener == null)
        {
            m_Listener = UIEventListener.Get(gameObject);
        }
        m_Listener.Clear();
        m_Listener.onClick = OnBtnOneClick;
        m_Listener.onDoubleClick = OnBtnDoubleClick;

        onDoubleClick = OnTheBtnUnEquipDoubleClick;
        onOneClick = OnBtnClick;

        m_IsDouble = true;
    }


    /// <summary>
    /// -1 means no click is pending. OnClickUpdate only acts while this is positive.
    /// </summary>
    float ClickTime = -1;
    /// <summary>
    /// Does not act right away. It records the time and target, then counts clicks so that
    /// OnBtnDoubleClick can tell whether two clicks reached it.
    /// </summary>
    public void OnBtnOneClick(GameObject go)
    {
        if (!m_IsDouble)
        {
            return;
        }

        ClickTime = Time.time;
        ClickGameObject = go;

        ClickCount++;
    }

    /// <summary>
    /// If fewer than two clicks were counted, the event is treated as a fresh single click and the
    /// 0.24-second wait restarts. Otherwise the pending click is dropped, so only the double-click
    /// action runs.
    /// </summary>
    public void OnBtnDoubleClick(GameObject go)
    {
        if (!m_IsDouble)
        {
            return;
        }

        if (ClickCount < 2)
        {
            ClearItemClick();
            OnBtnOneClick(go);
            return;
        }

        ClearItemClick();

        onDoubleClick.Invoke(go);
    }


    public override void Update()
    {
        OnClickUpdate();
    }

    /// <summary>
    /// Resolves a pending click once it has waited longer than 0.24 seconds without a double click.
    /// For example, a click at t=10.00 fires the one-click handler on the first update at or after
    /// t=10.25 (0.25 &gt; 0.24), then the pending state is cleared so it fires only once.
    /// </summary>
    void OnClickUpdate()
    {
        if (!m_IsDouble)
        {
            return;
        }

        if (ClickTime > 0 && Time.time - ClickTime > 0.24f)
        {
            if (ClickGameObject != null)
            {
                if (onOneClick != null)
                {
                    onOneClick.Invoke(ClickGameObject);
                }
                else
                {
                    OnBtnClick(ClickGameObject);
                }
            }
            ClearItemClick();
        }
    }

    GameObject ClickGameObject;
    int ClickCount = 0;
    UIEventListener.VoidDelegate onOneClick;
    UIEventListener.VoidDelegate onDoubleClick;
    bool m_IsDouble = false;
    UIEventListener m_Listener;

    /// <summary>
    /// Resets all pending-click state. Public so that callers can cancel a click that is still
    /// waiting.
    /// </summary>
    public void ClearItemClick()
    {
        ClickTime = -1;
        ClickGameObject = null;
        ClickCount = 0;
    }

    /// <summary>
    /// Removes every click handler, and stops later SetItem calls from re-adding OnBtnClick.
    /// </summary>
    public void SetBtnOnClickNone()
    {
        if (m_Listener == null)
        {
            m_Listener = UIEventListener.Get(gameObject);
        }
        m_Listener.Clear();
        isAddBtnFunc = false;
    }

    /// <summary>
    /// Like OnBtnClick, but a shared-slot piece gets plain ShowCommonItemTips without a season
    /// lookup, and no compare tips are shown.
    /// </summary>
    public void SetNoneBtnOnClick()
    {
        UIEventListener.Get(gameObject).Clear();
        isAddBtnFunc = false;

        m_Listener = UIEventListener.Get(gameObject);
        m_Listener.onClick = NoneBtnOnClick;
    }

    void NoneBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_Item == null) // 如果为空 执行 Delegate();
        {
            if (Delegate != null)
            {
                Delegate();
                return;
            }
            if (DelegateWithComponent != null)
            {
                DelegateWithComponent(CurComponent);
            }
            return;
        }
        //检测前一个ItemCtrl是否控制
        if (GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl.SetSelect(false);
        }
        // The slot registers itself so that the next selected slot, or ClosePopUI, can deselect
        // it.
        GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem = m_Item;
        SetSelect(true);

        //新加适应横屏使用；
        bool isHorizontalScreen = true;
        Vector3 position = Vector3.zero;
        if (m_EquipData != null)
        {
            if (m_EquipData.Component == -1 || m_EquipData.Component == 100)
            {
                // Converts the slot position into the first UIRoot's local space. On the right
                // half (x > 0) the tip anchor moves left by half the frame width, and the flag is
                // cleared so the tip opens toward the left. Example: x=120 with width 80 gives 80;
                // x=-50 gives -10.
                position = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
                if (position.x > 0)
                {
                    position.x -= Quality.width / 2;
                    isHorizontalScreen = false;
                }
                else
                {
                    position.x += Quality.width / 2;
                }
                position.y += Quality.height / 2;
                var item = new Games.Item.CItem();
                item.ItemId = m_EquipData.ID;
                Singleton<TipsManager>.Instance.ShowCommonItemTips(item, isHorizontalScreen, position);
                return;
            }
        }

        position = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
        if (position.x > 0)
        {
            position.x -= Quality.width / 2;
            isHorizontalScreen = false;
        }
        else
        {
            position.x += Quality.width / 2;
        }
        position.y += Quality.height / 2;
        Singleton<TipsManager>.Instance.ShowZhanJiaEquipTips(position, isHorizontalScreen, m_bIsShowBtn, m_bIsEquiped);
    }
 
    // 外部调用,不检测
    public void SetItem(Int32 nEquipId)
    {
        // Replaces only the table row. m_Item, CurComponent and CurSeason keep their earlier
        // values, and the refresh below reads them. If the ID has no row, the method returns and
        // the widgets stay unchanged.
        InitBind();

        m_EquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nEquipId);
        if (m_EquipData == null)
        {
            return;
        }

        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateJie();
        UpdatePractice();
        UpdateQuality();
        UpdateAddSprite();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
        UpdateRedPoint();
    }

    /// <summary>
    /// Clears the count first, then sets CurComponent from the item before calling UpdateCountTxt,
    /// because the count depends on the slot. For a null item CurComponent keeps its previous
    /// value.
    /// </summary>
    public void SetItemWithSeason(Shark.SMDShenWangEquip vItem, int season)
    {
        InitBind();

        m_EquipData = null;
        m_Item = vItem;
        UpdateCountTxt(0);

        if (vItem != null)
        {
            m_EquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
            CurComponent = vItem.Component;
            UpdateCountTxt(vItem.Num);
        }
        CurSeason = season;

        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateJie();
        UpdatePractice();
        UpdateQuality();
        UpdateAddSprite();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
        UpdateRedPoint();
    }

    // 外部调用,不检测
    public void SetItem(Shark.SMDShenWangEquip vItem)
    {
        // Same as SetItemWithSeason, but CurSeason keeps whatever value it had before.
        InitBind();

        m_EquipData = null;
        m_Item = vItem;
        UpdateCountTxt(0);

        if (vItem != null)
        {
            m_EquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
            CurComponent = vItem.Component;
            UpdateCountTxt(vItem.Num);
        }

        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateJie();
        UpdatePractice();
        UpdateQuality();
        UpdateAddSprite();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
        UpdateRedPoint();
    }

    /// <summary>
    /// The slot comes from the caller even when vItem is null, so an empty slot can still show its
    /// description and red point.
    /// </summary>
    public void SetItem(int nComponent, Shark.SMDShenWangEquip vItem)
    {
        InitBind();

        m_EquipData = null;
        m_Item = vItem;
        CurComponent = nComponent;
        UpdateCountTxt(0);

        if (vItem != null)
        {
            m_EquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
            UpdateCountTxt(vItem.Num);
        }

        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateJie();
        UpdatePractice();
        UpdateQuality();
        UpdateAddSprite();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
        UpdateRedPoint();
    }

 
    /// <summary>
    /// Delegate is overwritten, also with null, while DelegateWithComponent keeps any earlier
    /// value. The click handlers try Delegate first.
    /// </summary>
    public void SetItem(Shark.SMDShenWangEquip vItem, int nComponent = -1, OnItemNullBtnClick del = null, int nSeason = -1)
    {
        InitBind();

        m_EquipData = null;
        m_Item = vItem;
        CurComponent = nComponent;
        CurSeason = nSeason;
        Delegate = del;
        UpdateCountTxt(0);

        if (vItem != null)
        {
            m_EquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
            UpdateCountTxt(vItem.Num);
        }

        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateJie();
        UpdatePractice();
        UpdateQuality();
        UpdateAddSprite();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
        UpdateRedPoint();
    }

    /// <summary>
    /// Mirror of the overload above. DelegateWithComponent is overwritten and Delegate keeps any
    /// earlier value.
    /// </summary>
    public void SetItem(Shark.SMDShenWangEquip vItem, int nComponent = -1, OnItemNullBtnClickWithComponent del = null, int nSeason = -1)
    {
        InitBind();

        m_EquipData = null;
        m_Item = vItem;
        CurComponent = nComponent;
        CurSeason = nSeason;
        DelegateWithComponent = del;
        UpdateCountTxt(0);

        if (vItem != null)
        {
            m_EquipData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(vItem.TabId);
            UpdateCountTxt(vItem.Num);
        }

        UpdateName();
        InitQualityEffect();
        UpdateIcon();
        UpdateJie();
        UpdatePractice();
        UpdateQuality();
        UpdateAddSprite();
        UpdateCombat();
        SetSelectComponent(-1);
        SetSelect(false);
        UpdateRedPoint();
    }

    /// <summary>
    /// Selection is forced off when the slot has no item or no table row, so an empty slot never
    /// shows the highlight.
    /// </summary>
    public void SetSelect(bool bSelect)
    {
        if (m_Item == null || m_EquipData == null)
        {
            bSelect = false;
        }
        m_IsSelect = bSelect;

        if (Select != null)
        {
            Select.SetActive(this.m_IsSelect);
        }
    }

    /// <summary>
    /// Highlights the slot only when nComponent is positive and equals the row's Component; for
    /// example, 3 against a row with Component 3 turns it on. Every SetItem passes -1, which always
    /// clears it.
    /// </summary>
    public void SetSelectComponent(int nComponent)
    {
        bool tmp = false;

        if (m_Item != null && nComponent > 0)
        {
            Shark.FB_ShenWangZhanJiaEquip tmpData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(m_Item.TabId);
            if (tmpData != null && nComponent == tmpData.Component)
            {
                tmp = true;
            }
        }

        m_IsSelectComponent = tmp;

        if (SelectComponent != null)
        {
            SelectComponent.SetActive(this.m_IsSelectComponent);
        }
    }

    /// <summary>
    /// A count appears only for the shared slot and when the count is positive. For example, 5 in
    /// slot 100 shows "5", while 5 in slot 3, or 0 anywhere, gives an empty label.
    /// </summary>
    private void UpdateCountTxt(int curCount)
    {
        if (m_ItemCount != null)
        {
            if (curCount > 0)
            {
                if (CurComponent == 100 || CurComponent == -1)//最后一个位置是通用运势
                {
                    m_ItemCount.text = curCount.ToString();
                    return;
                }
            }
            m_ItemCount.text = "";
        }
    }

    /// <summary>
    /// The name colour comes from the row's Quality.
    /// </summary>
    void UpdateName()
    {
        if (m_ItemName != null)
        {
            if (m_EquipData != null)
            {
                m_ItemName.text = m_EquipData.Name;
                m_ItemName.color = Utils.GetColorByString(null, true, m_EquipData.Quality);
                m_ItemName.gameObject.SetActive(true);
            }
            else
            {
                UIManager.SetLabel(m_ItemName, "");
                m_ItemName.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Lights only for an empty slot when CurComponent lies between the huah and Horse enum values,
    /// a season is set, and ZhanJiaData returns a piece for the player owner in that season and
    /// slot.
    /// </summary>
    void UpdateRedPoint()
    {
        bool bFlag = false;

        if (this.RedPoint != null)
        {
            if (!m_bIsShowRedPoint)
            {
                RedPoint.SetActive(bFlag);
                return;
            }

            if (m_Item == null && CurComponent >= (int)Equipment.E_WSEquipmentPos.E_WS_Equipment_huah && 
                CurComponent <= (int)Equipment.E_WSEquipmentPos.E_WS_Equipment_Horse && CurSeason != -1)
            {
                if (this.ZhanJiaData.GetZhanJiaByComponent(CurSeason, (int)SMD_SHENWANG_OWNER.SSO_PLAYER, CurComponent) != null)
                {
                    bFlag = true;
                }
            }

            RedPoint.SetActive(bFlag);
        }
    }

    /// <summary>
    /// With no row the atlas is cleared instead of a sprite being set. Icon must be bound.
    /// </summary>
    void UpdateIcon()
    {
        if (m_EquipData == null)
        {
            UIManager.SetAtlas(Icon, null);
        }
        else
        {
            UIManager.SetSprite(Icon, m_EquipData.Icon, Atlas);
        }
    }

    /// <summary>
    /// The stage label is hidden when the row is missing or Stage &lt;= 0. For example, Stage 3
    /// becomes "[5C4029]3階[-]", using NGUI colour markup.
    /// </summary>
    void UpdateJie()
    {
        if (Jie != null)
        {
            if (m_EquipData == null || m_EquipData.Stage <= 0)
            {
                UIManager.SetLabel(Jie, "");
                Jie.gameObject.SetActive(false);
            }
            else
            {
                UIManager.SetLabel(Jie, string.Format("[5C4029]{0}階[-]", m_EquipData.Stage));
                Jie.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The level is read for the SHENWANG owner in the item's own season and slot, and shown as "x"
    /// plus the level, so 5 becomes "x5". If the season lookup fails, the method returns and the
    /// label keeps its previous content. The pooled builder is turned into a string before it is
    /// recycled.
    /// </summary>
    void UpdatePractice()
    {
        if (PracticeLvl != null)
        {
            if (m_Item == null)
            {
                UIManager.SetLabel(PracticeLvl, "");
                PracticeLvl.gameObject.SetActive(false);
            }
            else
            {
                var data = ZhanJiaData.GetSMDSeasonDataByGuid(m_Item.Guid);
                if (data == null) return;
                int lvl = ZhanJiaData.GetLevelByComponent(data.SeasonId, (int)SMD_SHENWANG_OWNER.SSO_SHENWANG, m_Item.Component);
                if (lvl <= 0)
                {
                    UIManager.SetLabel(PracticeLvl, "");
                    PracticeLvl.gameObject.SetActive(false);
                }
                else
                {
                    System.Text.StringBuilder titleSb = MyStrBuilder.Get();
                    titleSb.Append("x");
                    titleSb.Append(lvl);
                    string lvlText = titleSb.ToString();
                    MyStrBuilder.Recycle(titleSb);
                    UIManager.SetLabel(PracticeLvl, lvlText);
                    PracticeLvl.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Quality must be bound. SetQualityEffect sets the same quality icon again before applying the
    /// effect.
    /// </summary>
    void UpdateQuality()
    {
        if (m_EquipData == null)
        {
            Quality.enabled = false;
            ClearQualityEffect();
        }
        else
        {
            Quality.enabled = true;
            UIManager.SetItemQualityIcon(Quality, m_EquipData.Quality);
            SetQualityEffect();
        }
    }

    /// <summary>
    /// The add marker and the description show only for an empty slot. The text key is 1150054 plus
    /// the slot, so slot 3 reads key 1150057. For a slot &lt;= 0 the label keeps its old text.
    /// </summary>
    void UpdateAddSprite()
    {
        if (AddSprite != null)
        {
            AddSprite.SetActive(m_Item == null);
        }
        if (EquipDesc != null)
        {
            EquipDesc.gameObject.SetActive(m_Item == null);
            if (m_Item == null && CurComponent > 0)
            {
                UIManager.SetLabel(EquipDesc, StrDictionary.GetClientDictionaryString(1150054 + CurComponent));
            }
        }
    }

    /// <summary>
    /// Hidden by default. Shown only for a non-shared piece when the slot has nothing equipped in
    /// the chosen season, or when the equipped piece has lower GetEquipCombat than this one. For
    /// example, equipped 1200 against this piece's 1500 shows it. It stays hidden when this piece
    /// is the equipped one.
    /// </summary>
    public void UpdateCombat()
    {
        if (Combat != null)
        {
            Combat.SetActive(false);

            if (!m_bIsShowCombat)
            {
                return;
            }

            if (m_Item == null)
            {
                return;
            }

            Shark.FB_ShenWangZhanJiaEquip zhanJiaData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(m_Item.TabId);
            if (zhanJiaData == null)
            {
                return;
            }

            if ((zhanJiaData.Component == -1) || (zhanJiaData.Component == 100))
            {
                return;
            }

            // The current season is looked up first and then replaced when CurSeason is set.
            Shark.SMDShenWangEquip EquipedData = ZhanJiaData.GetZhanJiaByComponent(ZhanJiaData.CurrSeasonId, (Int32)SMD_SHENWANG_OWNER.SSO_SHENWANG, zhanJiaData.Component);
            if (CurSeason != -1)
            {
                EquipedData = ZhanJiaData.GetZhanJiaByComponent(CurSeason, (int)SMD_SHENWANG_OWNER.SSO_SHENWANG, zhanJiaData.Component);
            }

            
            if (EquipedData == null)
            {
                Combat.SetActive(true);
                return;
            }
            if (EquipedData.Guid == m_Item.Guid)
            {
                return;
            }
            if (ZhanJiaData.GetEquipCombat(EquipedData) < ZhanJiaData.GetEquipCombat(m_Item))
            {
                Combat.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Reuses a child named "QualityEffect" if one exists, so repeated SetItem calls do not stack
    /// effect objects. That name is also how ClearQualityEffect and SetQualityEffect find it.
    /// Nothing is created without a prefab.
    /// </summary>
    public void InitQualityEffect()
    {
        if (this.QualityEffectPrefab != null)
        {
            Transform oldEff = gameObject.transform.Find("QualityEffect");

            if (oldEff == null)
            {
                m_QualityEffect = CheckAndAddComp<QualityEffect>(NGUITools.AddChild(gameObject, QualityEffectPrefab));
                m_QualityEffect.gameObject.name = "QualityEffect";
                m_QualityEffect.ClearEffect();
            }
            else
            {
                m_QualityEffect = CheckAndAddComp<QualityEffect>(oldEff.gameObject);
                m_QualityEffect.ClearEffect();
            }
        }
    }

    /// <summary>
    /// Uses quality 0 when there is no item or the slot-highlight is on. Draws three depth levels
    /// above the icon at scale 0.9.
    /// </summary>
    void UpdateQualityEffect()
    {
        if (m_QualityEffect == null)
        {
            InitQualityEffect();
        }

        if (m_QualityEffect != null)
        {
            int nQuality = 0;
            if (m_Item != null && !m_IsSelectComponent)
            {
                Shark.FB_ShenWangZhanJiaEquip tmpData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(m_Item.TabId);
                if (tmpData != null)
                {
                    nQuality = tmpData.Quality;
                }
            }
            m_QualityEffect.SetQualityEffect(nQuality, false, Icon.depth + 3, 0.9f);
        }
    }

    public void NoSMDBtnOnClick(GameObject go)
    {
    }

    

    #region 点击响应

    /// <summary>
    /// 关闭已经打开的popUI
    /// </summary>
    public static void ClosePopUI()
    {
        // 关闭Item Tips界面
        UIManager.CloseAllTipUI();

        // 关闭装备的选中状态
        if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
        {
            // Both the shared item control and the selected ZhanJia slot are deselected. The pool
            // references themselves are left in place.
            GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
        }

        if (GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl.SetSelect(false);
        }
    }

    /// <summary>
    /// Tips are closed before the lookups, so they close even when the row or the player-owner
    /// season lookup fails. Only then is the wear request sent with that season and the item's
    /// Guid.
    /// </summary>
    public void OnTheBtnEquipDoubleClick(GameObject go)
    {
        if (m_Item == null)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        ClosePopUI();

        Shark.FB_ShenWangZhanJiaEquip tmpData = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(m_Item.TabId);
        if (tmpData == null)
        {
            return;
        }

        Shark.SMDSeasonData Data = ZhanJiaData.GetSMDSeasonDataByGuid((int)SMD_SHENWANG_OWNER.SSO_PLAYER, m_Item.Guid);
        if (Data == null)
        {
            return;
        }

        Shark.CG_WearShenWangEquip msg = new Shark.CG_WearShenWangEquip();
        msg.SeasonId = Data.SeasonId;
        msg.Guid = m_Item.Guid;

        Shark.NetworkSystem.Instance.SendMessage(msg);
    }


    /// <summary>
    /// If the player's ZhanJia bag is full, a message tip is shown and nothing is sent. The season
    /// is looked up under the SHENWANG owner. Popups close only after the request has been sent, so
    /// they stay open when either check stops the call.
    /// </summary>
    public void OnTheBtnUnEquipDoubleClick(GameObject go)
    {
        if (m_Item == null)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        //检查是否可以卸下
        if (ZhanJiaData.IsShenWangZhanJiaBagFull((int)SMD_SHENWANG_OWNER.SSO_PLAYER))
        {
            MessageTipManager.ShowTips(1150054);
            return;
        }

        Shark.SMDSeasonData Data = ZhanJiaData.GetSMDSeasonDataByGuid((int)SMD_SHENWANG_OWNER.SSO_SHENWANG, m_Item.Guid);
        if (Data == null)
        {
            return;
        }

        Shark.CG_FallOffShenWangEquip msg = new Shark.CG_FallOffShenWangEquip();
        msg.SeasonId = Data.SeasonId;
        msg.Guid = m_Item.Guid;

        Shark.NetworkSystem.Instance.SendMessage(msg);

        ClosePopUI();
    }


    /// <summary>
    /// An empty slot hands off to the delegates. Otherwise the slot becomes the selected one. A
    /// shared-slot piece opens ZhanJia common tips with its player-owner season and stops early if
    /// no season is found. Any other piece gets compare tips when a different piece is already
    /// equipped in its slot, or plain equip tips when none is.
    /// </summary>
    public void OnBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_Item == null) // 如果为空 执行 Delegate();
        {
            if (Delegate != null)
            {
                Delegate();
                return;
            }
            if (DelegateWithComponent != null)
            {
                DelegateWithComponent(CurComponent);
            }
            return;
        }
        //检测前一个ItemCtrl是否控制
        if (GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.ZhanJiaEquipItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipZhanJiaEquipItem = m_Item;
        SetSelect(true);

        if (this.m_EquipData != null)
        {
            if (this.m_EquipData.Component == -1 || this.m_EquipData.Component == 100)
            {
                Shark.SMDSeasonData Data = ZhanJiaData.GetSMDSeasonDataByGuid((int)SMD_SHENWANG_OWNER.SSO_PLAYER, this.m_Item.Guid);
                if (Data == null)
                {
                    return;
                }

                //新加适应横屏使用；  横屏显示common tips
                bool isHorizontalScreen = true;
                Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
                if (position.x > 0)
                {
                    position.x -= Quality.width / 2;
                    isHorizontalScreen = false;
                }
                else
                {
                    position.x += Quality.width / 2;
                }
                position.y += Quality.height / 2;
                var item = new Games.Item.CItem();
                item.ItemId = this.m_EquipData.ID;
                Singleton<TipsManager>.Instance.ShowCommonItemTipsForZhanJia(item, isHorizontalScreen, position, true, Data.SeasonId, m_Item);
                return;
            }
        }

        Shark.SMDShenWangEquip vSameEquip = null;
        if (IsEquipSame(out vSameEquip))
        {
            if (vSameEquip != null)
            {
                Singleton<TipsManager>.Instance.ShowZhanJiaCompareTips(vSameEquip, this.m_Item);
                return;
            }
        }
        else
        {
            bool isHorizontalScreen = true;
            Vector3 position = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
            if (position.x > 0)
            {
                position.x -= Quality.width / 2;
                isHorizontalScreen = false;
            }
            else
            {
                position.x += Quality.width / 2;
            }
            position.y += Quality.height / 2;
            Singleton<TipsManager>.Instance.ShowZhanJiaEquipTips(position, isHorizontalScreen, m_bIsShowBtn, m_bIsEquiped);
        }
    }

    /// <summary>
    /// Returns true only when the item's season has an equipped piece in the same slot with a
    /// different Guid. If the item is itself the equipped piece, the result is false and plain tips
    /// follow.
    /// </summary>
    private bool IsEquipSame(out Shark.SMDShenWangEquip vSameEquip)
    {
        bool reValue = false;

        Shark.SMDSeasonData Data = ZhanJiaData.GetSMDSeasonDataByGuid(this.m_Item.Guid);
        if (Data == null)
        {
            vSameEquip = null;
            return reValue;
        }

        vSameEquip = ZhanJiaData.GetEquipedZhanJiaByComponent(Data.SeasonId, this.m_Item.Component);
        if (vSameEquip != null && vSameEquip.Guid != this.m_Item.Guid)
        {
            reValue = true;
        }
        return reValue;
    }

    public void PreviewBtnOnClick()
    {
    }

    /// <summary>
    /// Does nothing until InitQualityEffect has created the "QualityEffect" child.
    /// </summary>
    public void ClearQualityEffect()
    {
        Transform oldEff = gameObject.transform.Find("QualityEffect");

        if (oldEff != null)
        {
            QualityEffect tmp = CheckAndAddComp<QualityEffect>(oldEff.gameObject);

            if (tmp != null)
            {
                tmp.ClearEffect();
            }
        }
    }

    /// <summary>
    /// Requires both the "QualityEffect" child and a table row. Without a prefab no child exists,
    /// so no effect is drawn.
    /// </summary>
    public void SetQualityEffect()
    {
        Transform oldEff = gameObject.transform.Find("QualityEffect");

        if (oldEff != null)
        {
            QualityEffect tmp = CheckAndAddComp<QualityEffect>(oldEff.gameObject);

            if (tmp != null && m_EquipData != null)
            {
                UIManager.SetItemQualityIcon(Quality, m_EquipData.Quality);
                tmp.SetQualityEffect(m_EquipData.Quality, 0, Icon.depth + 3);
            }
        }
    }
    /// <summary>
    /// Read only when tips open, so it can be set at any time before the click.
    /// </summary>
    public void IsShowBtn(bool bFlag)
    {
        this.m_bIsShowBtn = bFlag;
    }

    public void IsEquiped(bool bFlag)
    {
        this.m_bIsEquiped = bFlag;
    }

    #endregion
    /// <summary>
    /// Read by UpdateCombat. After SetItem, call UpdateCombat again for a change here to show.
    /// </summary>
    public void IsShowCombat(bool bFlag)
    {
        this.m_bIsShowCombat = bFlag;
    }

    /// <summary>
    /// Read only by UpdateRedPoint, which runs inside SetItem, so set this before SetItem.
    /// </summary>
    public void IsShowRedPoint(bool bFlag)
    {
        this.m_bIsShowRedPoint = bFlag;
    }

    /// <summary>
    /// Replaces only onClick; passing null removes it. The double-click handler and mode stay as
    /// they are. InitBind restores OnBtnClick while isAddBtnFunc is true, so call this after
    /// SetItem.
    /// </summary>
    public void SetButtonClick(UIEventListener.VoidDelegate vDelegate = null)
    {
        if (m_Listener == null)
        {
            m_Listener = UIEventListener.Get(gameObject);
        }
        m_Listener.onClick = vDelegate;
    }
}
