/*
 * Drives one slot that shows an old-god diamond item. Awake allocates the star array and then
 * pulls every widget out of the attribute list by fixed index. ChangeItem, by config id or by
 * owned unit, loads the item and reruns the refresh steps that set the icon, quality frame and
 * effect, type mark and bind mark. Clicks take one of two routes: the UIButton route set by
 * SetDefaultButtonClick or SetNoneBtnOnClick, or the double-click route set by SetDoubleClick,
 * where Update waits to tell a single click from a double one. Click handlers share state through
 * the player data pool, which holds the currently chosen slot and the unit the tip window shows.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 古神石头的小块物品
/// </summary>
public class GuShenDiamondItemCtrl : ComponentBase
{
    /// <summary>
    /// A value of -1, or any value not above zero, means no single click is waiting to be resolved.
    /// </summary>
    private float ClickTime = -1;     //记录点击的时间
    private UIAtlas m_Atlas;
    private UISprite m_Icon;
    private UISprite m_Quality;
    private UISprite m_TypeSpr;
    public UILabel m_ItemCount;
    private UILabel m_JieLabel;        // 阶数
    private UILabel m_LevelLabel;
    private GameObject[] m_StarCount;
    private Transform m_StarRoot;      // 星级的父节点
    private GameObject m_Select;
    private GameObject m_Combat;
    private GameObject m_Bind;
    private GameObject m_QualityEffectPrefab;
    private GameObject m_NewTitle;
    private UIButton m_Button;
    /// <summary>
    /// Passed to the tip window as its button flag; ChangeItem by id resets it to false.
    /// </summary>
    private bool m_bIsShowBtn;         // 是否显示按钮
    private bool m_bIsEquiped;         // 是否已经装备

    private bool m_IsSelect;
    private bool m_IsGetPath;
    private bool m_IsBind;           // 是否绑定
    /// <summary>
    /// True only between SetDoubleClick and ClearDoubleClick; every click handler on the
    /// double-click route returns at once while it is false.
    /// </summary>
    private bool m_IsDouble;         // 是否双击
    /// <summary>
    /// Set by ChangeItem by id and cleared by ChangeItem by unit; it sends OnBtnOnClick down the
    /// tip path that shows no buttons.
    /// </summary>
    private bool m_IsSpecialClick;   // 是否点击Icon
    private SMDOldGodDiamondUnit m_ItemUnit;
    private FB_OldGodDiamondBase m_ItemBase;
    private QualityEffect m_QualityEffect;
    public bool IsShowBagItemBg
    {
        get { return m_isShowBagItemBg; }
        set { m_isShowBagItemBg = value; }
    }

    GuShenData GuShenData
    {
        get { return GameManager.gameManager.PlayerDataPool.GuShenData; }
    }

    public bool IsSelect
    {
        get { return m_IsSelect; }
    }

    public SMDOldGodDiamondUnit ItemUnit
    {
        get { return m_ItemUnit; }
    }

    public FB_OldGodDiamondBase ItemBase
    {
        get { return m_ItemBase; }
    }
    //按钮
    private UIEventListener m_Listener;
    GameObject ClickGameObject = null;
    private int ClickCount = 0;//记录点击的次数
    UIEventListener.VoidDelegate onOneClick;     //单双击按钮功能（不能二者都为null）       
    UIEventListener.VoidDelegate onDoubleClick;
    /// <summary>
    /// Must run before InitInspector, which fills the three-slot star array created here.
    /// </summary>
    private void InitAttr()
    {
        m_IsGetPath = true;
        m_StarCount = new GameObject[3];
    }

    private GameObject m_BagItemBg;//背包物品格子背景
    private bool m_isShowBagItemBg;

    /// <summary>
    /// Relies on a fixed index layout in the attribute list. Objects 0 to 6 are the atlas holder,
    /// one star, the select mark, combat arrow, bind mark, quality-effect prefab and new mark, and
    /// index 7 is an optional bag background. Sprites 0 to 2 are the icon, quality frame and type
    /// mark, and labels 0 and 1 are the step and count labels. A shorter list throws at the first
    /// missing index.
    /// </summary>
    void InitInspector()
    {
        AttributeList _AttrList = GetAttrList();
        List<GameObject> _aLstGameObj = _AttrList.m_lstGameObj;
        List<UILabel> _aLstLabel = _AttrList.m_lstLabel;
        List<UISprite> _aLstSprite = _AttrList.m_lstSprite;

        m_Atlas = _aLstGameObj[0].GetComponent<UIAtlas>();

        // 星星
        m_StarRoot = _aLstGameObj[1].transform.parent;
        // The stars are found as the children of the parent of object 1, so object 1 must be one
        // of the stars. The root must have no more than three children, the size of m_StarCount,
        // or the loop indexes past the array.
        m_StarRoot.gameObject.SetActive(true);
        for (int i = 0; i < m_StarRoot.childCount; i++)
        {
            m_StarCount[i] = m_StarRoot.transform.GetChild(i).gameObject;
            m_StarCount[i].SetActive(false);
        }

        m_Select = _aLstGameObj[2];
        m_Combat = _aLstGameObj[3];
        m_Bind = _aLstGameObj[4];
        m_QualityEffectPrefab = _aLstGameObj[5];
        m_NewTitle = _aLstGameObj[6];
        if (_aLstGameObj.Count > 7 && _aLstGameObj[7] != null)
            m_BagItemBg = _aLstGameObj[7];

        m_Icon = _aLstSprite[0];
        m_Quality = _aLstSprite[1];
        m_TypeSpr = _aLstSprite[2];

        m_JieLabel = _aLstLabel[0];
        m_ItemCount = _aLstLabel[1];

        if (m_Button == null)
        {
            m_Button = transform.GetComponent<UIButton>();
        }

        // An existing UIEventListener is reused and one is added only if none is present, so the
        // double-click handlers always have a listener to hook.
        if (m_Listener == null)
        {
            m_Listener = transform.GetComponent<UIEventListener>();
            if (m_Listener == null)
            {
                m_Listener = gameObject.AddComponent<UIEventListener>();
            }
        }

        if (m_Listener != null)
        {
            //重构单双击
            m_Listener.onClick = OnBtnOneClick;
            // Apart from the sound OnBtnOneClick plays, both handlers do nothing until
            // SetDoubleClick turns on double-click mode, so hooking them here leaves the UIButton
            // route unaffected.
            m_Listener.onDoubleClick = OnBtnDoubleClick;
        }
    }


    public override void Awake()
    {
        InitAttr();
        InitInspector();
    }

    public override void Update()
    {
        OnClickUpdate();
    }
    //单双击按钮
    void OnClickUpdate()
    {
        if (!m_IsDouble)
        {
            return;
        }

        // A single click is acted on only once 0.35 seconds pass with no double click clearing it.
        // For example, a click at time 10.0 is still pending at 10.3 and fires at the first Update
        // after 10.35. With no onOneClick callback it falls back to OnBtnOnClick.
        if (ClickTime > 0 && Time.time - ClickTime > 0.35f)
        {
            if (ClickGameObject != null)
            {
                if (onOneClick != null)
                {
                    onOneClick(ClickGameObject);
                }
                else
                {
                    //默认单击处理
                    OnDefalutOneClick(ClickGameObject);
                }
            }

            // Clearing resets ClickTime to -1, so the same click is not fired again on the next
            // frame.
            ClearItemClick();
        }
    }
    //单击
    public void OnBtnOneClick(GameObject go)
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect((int) SoundEffectType.ST_Public, 1f);

        // The sound plays on every click, but a click is recorded only when double-click mode is
        // on.
        if (!m_IsDouble)
        {
            return;
        }

        ClickTime = Time.time;
        ClickGameObject = go;
        ClickCount++;
    }

    public void OnBtnDoubleClick(GameObject go)
    {
        if (!m_IsDouble)
        {
            return;
        }

        // A double-click event seen with fewer than two recorded clicks starts a fresh pending
        // single click instead of firing onDoubleClick.
        if (ClickCount < 2)
        {
            ClearItemClick();
            OnBtnOneClick(go);
            return;
        }
        // Clearing first removes the pending single click, so Update will not also fire onOneClick
        // for the same pair of clicks.
        ClearItemClick();

        onDoubleClick(go);
    }

    public void ClearItemClick()
    {
        ClickTime = -1f;
        ClickGameObject = null;
        ClickCount = 0;
    }

    /// <summary>
    /// Shows a config entry by id rather than an owned item. A new unit is built with only Id and
    /// IsBind, marked for the buttonless tip path and never counted as equipped. An id with no
    /// config entry leaves m_ItemUnit null, so every refresh below treats the slot as empty, though
    /// the bind mark still follows nBind.
    /// </summary>
    public void ChangeItem(int nItemId, bool nBind = false)
    {
        m_IsSpecialClick = true;
        m_bIsEquiped = false;
        m_ItemUnit = null;
        m_ItemBase = FB_OldGodDiamondBaseProvider.Instance.GetDataById(nItemId);
        if (m_ItemBase != null)
        {
            m_ItemUnit = new SMDOldGodDiamondUnit();
            m_ItemUnit.Id = nItemId;
            m_ItemUnit.IsBind = nBind;
            if (m_BagItemBg != null)
            {
                m_BagItemBg.SetActive(false);
            }
        }
        else if (m_BagItemBg != null)
        {
            // An empty slot shows the bag-cell background only when IsShowBagItemBg is set; a
            // filled slot always hides it.
            if (IsShowBagItemBg)
            {
                m_BagItemBg.SetActive(true);
            }
            else
            {
                m_BagItemBg.SetActive(false);
            }
        }

        // InitQualityEffect has to run before UpdateQuality, because the effect calls there only
        // find the QualityEffect child that it creates.
        InitQualityEffect();
        UpdateIcon();
        UpdateStarLevel();
        UpdateStepUp();
        UpdateNewTitle();
        UpdateQuality();
        IsShowBtn(false);
        IsShowStarRoot(false);
        SetNewTitle(false);
        SetSelect(false);
        IsShowBind(nBind);
        UpdateTypeSpr();
    }

    /// <summary>
    /// 获得Quality
    /// </summary>
    /// <returns>The quality.</returns>
    public int GetQuality()
    {
        if (m_ItemBase != null)
            return m_ItemBase.Quality;
        return 0;
    }

    /// <summary>
    /// Shows an owned unit, whose equipped flag comes from the GuShen data by Guid. A null unit
    /// clears the slot and the bind mark. Unlike the id overload, this leaves the button flag and
    /// star root as they were.
    /// </summary>
    public void ChangeItem(SMDOldGodDiamondUnit vItem)
    {
        m_IsSpecialClick = false;
        m_bIsEquiped = false;
        m_ItemBase = null;
        m_ItemUnit = vItem;
        if (vItem != null)
        {
            m_ItemBase =
                    FB_OldGodDiamondBaseProvider.Instance.GetDataById(
                        vItem.Id);
            m_bIsEquiped = GuShenData.IsEquiped(vItem.Guid);
            IsShowBind(vItem.IsBind);
            if (m_BagItemBg != null)
            {
                m_BagItemBg.SetActive(false);
            }
        }
        else
        {
            IsShowBind(false);
            if (m_BagItemBg != null)
            {
                if (IsShowBagItemBg)
                {
                    m_BagItemBg.SetActive(true);
                }
                else
                {
                    m_BagItemBg.SetActive(false);
                }
            }
        }

        InitQualityEffect();
        UpdateIcon();
        UpdateStarLevel();
        UpdateStepUp();
        UpdateNewTitle();
        UpdateQuality();
        SetSelect(false);
        UpdateTypeSpr();
    }

    /// <summary>
    /// An empty slot can never be selected: the flag is forced to false when the unit or its config
    /// is missing.
    /// </summary>
    public void SetSelect(bool bSelect)
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            bSelect = false;
        }
        m_IsSelect = bSelect;
        if (m_Select != null)
        {
            m_Select.SetActive(m_IsSelect);
        }
    }

    public void SetNewTitle(bool active)
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            active = false;
        }
        
        if (m_NewTitle != null)
        {
            m_NewTitle.SetActive(active);
        }
    }

    /// <summary>
    /// Turns on the leading stars. With star 2, the first two of the three stars show and the third
    /// hides, and any star above three shows all three. An empty slot hides the whole star root.
    /// </summary>
    public void IsShowStarRoot(bool active, int star = 0)
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            active = false;
        }

        if (m_StarRoot != null)
        {
            m_StarRoot.gameObject.SetActive(active);
            if (active)
            {
                for (int i = 0; i < m_StarCount.Length; i++)
                {
                    m_StarCount[i].SetActive(i < star);
                }
            }
        }
    }
    
    public void SetStep(bool active)
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            active = false;
        }

        if (m_JieLabel != null)
        {
            m_JieLabel.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// 设置物品显示数量
    /// </summary>
    /// <param name="itemCount"></param>
    public void SetItemCount(int itemCount)
    {
        if (m_ItemCount != null)
        {
            // Counts above one are shown, exactly one shows blank, and zero or a negative count
            // leaves the previous text untouched.
            if (itemCount > 1)
            {
                m_ItemCount.text = itemCount.ToString();
            }
            else if (itemCount == 1)
            {
                m_ItemCount.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// 传物品ID，显示 拥有数量/需求数量
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="needCount"></param>
    public void SetItemNum(int itemId, int needCount)
    {
        // The whole text is wrapped in NGUI colour markup, and the owned count gets the shortage
        // tag when it is below the need. For example, 2 owned of 5 needed gives
        // "[FBFFFF][FF5D6B]2[-]/5[-]", while 6 of 5 gives "[FBFFFF]6/5[-]".
        int haveCount = GuShenData.GetItemCountByDiamondId(itemId);
        string countStr = haveCount < needCount
                ? string.Format("[FF5D6B]{0}[-]", haveCount)
                : haveCount.ToString();
        
        m_ItemCount.text = string.Format("[FBFFFF]{0}/{1}[-]", countStr, needCount);
    }

    void UpdateIcon()
    {
        // An empty slot clears the icon by setting its atlas to null.
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            UIManager.SetAtlas(m_Icon, null);
            return;
        }
        UIManager.SetItemIcon(m_Icon, m_ItemBase.Icon);
    }

    void UpdateStarLevel()
    {
        if (m_StarCount == null)
        {
            return;
        }

        for (int i = 0; i < m_StarCount.Length; i++)
        {
            m_StarCount[i].SetActive(false);
        }
    }

    public void UpdateStepUp()
    {
        if (m_JieLabel == null)
        {
            return;
        }

        if (m_ItemBase == null)
        {
            return;
        }

        // The step label is blanked only when config is present; with no config its text is left
        // as it was.
        m_JieLabel.text = string.Empty;
    }

    void UpdateNewTitle()
    {
        if (m_NewTitle != null)
        {
            m_NewTitle.SetActive(false);
        }
    }

    void UpdateQuality()
    {
        // An empty slot hides the quality frame and stops any quality effect.
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            m_Quality.enabled = false;
            ClearQualityEffect();
            return;
        }
        
        m_Quality.enabled = true;

        UIManager.SetItemQualityIcon(m_Quality, m_ItemBase.Quality);

        SetQualityEffect();
    }

    /// <summary>
    /// 设置物品类型（极品、神圣）
    /// </summary>
    private void UpdateTypeSpr()
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            m_TypeSpr.gameObject.SetActive(false);
            return;
        }

        m_TypeSpr.gameObject.SetActive(true);

        // Types 1 and 2 pick the two mark sprites; any other type hides the mark.
        if (m_ItemBase.Type == 1)
        {
            UIManager.SetSprite(m_TypeSpr, "sign_Diamond_01");
        }
        else if (m_ItemBase.Type == 2)
        {
            UIManager.SetSprite(m_TypeSpr, "sign_Diamond_02");
        }
        else
        {
            m_TypeSpr.gameObject.SetActive(false);
        }

        // The size is fixed at 24 by 24 after every branch that reaches here, including the hidden
        // one.
        m_TypeSpr.width = 24;
        m_TypeSpr.height = 24;
    }

    public void SetEquipTypeSpr()
    {
        // Only changes the sprite when the mark is already visible, and expects m_ItemBase to be
        // set.
        if (m_TypeSpr.gameObject.activeSelf)
        {
            if (m_ItemBase.Type == 1)
            {
                UIManager.SetSprite(m_TypeSpr, "sign_Diamond_01");
            }
            else if (m_ItemBase.Type == 2)
            {
                UIManager.SetSprite(m_TypeSpr, "sign_Diamond_02");
            }
        }
    }
    
    private void InitQualityEffect()
    {
        if (m_QualityEffectPrefab != null)
        {
            // The child is found by the name QualityEffect, so repeated ChangeItem calls reuse one
            // effect object instead of adding a new one. With no prefab assigned nothing is
            // created, and the later effect calls find no child unless one already exists.
            Transform qualityEffect = transform.Find("QualityEffect");
            if (qualityEffect == null)
            {
                GameObject effect = NGUITools.AddChild(gameObject, m_QualityEffectPrefab);
                effect.name = "QualityEffect";
                m_QualityEffect = CheckAndAddComp<QualityEffect>(effect);
                m_QualityEffect.ClearEffect();
            }
            else
            {
                m_QualityEffect = CheckAndAddComp<QualityEffect>(
                   qualityEffect.gameObject);
                m_QualityEffect.ClearEffect();
            }
        }
    }
    
    private void ClearQualityEffect()
    {
        Transform qualityEffect = transform.Find("QualityEffect");
        if (qualityEffect != null)
        {
            QualityEffect effect = CheckAndAddComp<QualityEffect>(
                   qualityEffect.gameObject);
            if(effect != null)
                effect.ClearEffect();
        }
    }
    
    private void SetQualityEffect()
    {
        Transform qualityEffect = transform.Find("QualityEffect");
        if (qualityEffect != null)
        {
            QualityEffect effect = CheckAndAddComp<QualityEffect>(
                   qualityEffect.gameObject);
            if (effect != null && m_ItemBase != null)
            {
                UIManager.SetItemQualityIcon(m_Quality, m_ItemBase.Quality);
                // The effect is drawn three depth steps above the icon; for example, an icon depth
                // of 10 gives 13.
                effect.SetQualityEffect(m_ItemBase.Quality, 0, m_Icon.depth + 3);
            }
        }
    }

    public void ShowQualityEffect(bool isShow)
    {
        Transform qualityEffect = transform.Find("QualityEffect");
        if (qualityEffect != null)
        {
            qualityEffect.gameObject.SetActive(isShow);
        }
    }

    public void IsShowBtn(bool bFlag)
    {
        m_bIsShowBtn = bFlag;
    }

    public void SetGetPath(bool bFlag)
    {
        m_IsGetPath = bFlag;
    }

    public void CanShowCombatArrow(bool bFlag)
    {
        m_Combat.SetActive(bFlag);
    }

    public void IsShowTypeSpr(bool bFlag)
    {
        if (m_TypeSpr != null)
        {
            m_TypeSpr.gameObject.SetActive(bFlag);
        }
    }

    public void IsShowBind(bool bFlag)
    {
        m_IsBind = bFlag;
        if (m_Bind != null)
        {
            m_Bind.SetActive(bFlag);
        }
    }

    /// <summary>
    /// 设置默认按钮点击事件
    /// </summary>
    public void SetDefaultButtonClick()
    {
        // Switches to the UIButton route. Double-click mode is turned off, which re-enables the
        // button, and the button's click handlers are replaced by OnBtnOnClick alone.
        ClearDoubleClick();
        if (m_Button != null)
        {
            m_Button.onClick.Clear();
            EventDelegate.Add(m_Button.onClick, OnBtnOnClick);
        }
    }

    public void SetDoubleClick(UIEventListener.VoidDelegate vDelDoubleClick, UIEventListener.VoidDelegate vOnOneClick=null)
    {
        // UIEventListener.Get returns the object's listener, adding one if needed. The UIButton is
        // disabled so its onClick does not fire alongside the listener.
        m_Listener = UIEventListener.Get(gameObject);
        m_Listener.onClick = OnBtnOneClick;
        m_Listener.onDoubleClick = OnBtnDoubleClick;
        onDoubleClick = vDelDoubleClick;
        // With no single-click callback, a resolved single click falls back to OnBtnOnClick.
        onOneClick = vOnOneClick;
        //不响应UIButton的onClick
        if (m_Button != null)
        {
            m_Button.enabled = false;
        }
        m_IsDouble = true;
    }

    public void ClearDoubleClick()
    {
        // onOneClick is kept, but with m_IsDouble false no handler on the double-click route
        // reaches it.
        onDoubleClick = null;
        //响应UIButton的onClick
        if (m_Button != null)
        {
            m_Button.enabled = true;
        }
        m_IsDouble = false;
    }

    /// <summary>
    /// 点击
    /// </summary>
    public void OnBtnOnClick()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectType.ST_Public, 1f);

        // An empty slot plays the sound but does nothing else.
        if (m_ItemBase == null)
        {
            return;
        }
        // The pool keeps one current slot: the previous one is deselected before this one takes
        // its place, and this slot's unit becomes the one the tip shows.
        if (GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl.
                    SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipOldGodDiamondItem = m_ItemUnit;

        if (m_IsSpecialClick)
        {
            bool bLeft = true;
            // The anchor is the slot's position in the first UI root's local space, moved half a
            // quality frame toward the centre and half a frame up. With an 80 by 80 frame, a slot
            // at (120, -40) gives (80, 0) and the tip opens with bLeft false, while a slot at
            // (-120, -40) gives (-80, 0) with bLeft true.
            Vector3 posOnUIRoot = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
            if (posOnUIRoot.x > 0.0f)
            {
                posOnUIRoot.x -= m_Quality.width / 2f;
                bLeft = false;
            }
            else
            {
                posOnUIRoot.x += m_Quality.width / 2f;
            }

            posOnUIRoot.y += m_Quality.height / 2f;
            // On the id path the tip opens without buttons, and only for an item with GodId above
            // zero.
            if (m_ItemBase.GodId > 0)
            {
                Singleton<TipsManager>.Instance.ToPopGuShenDiamondEquipTip(posOnUIRoot, bLeft, false);
            }
            return;
        }

        // For owned items the tip also needs GodId above zero, and its buttons follow
        // m_bIsShowBtn. Both branches below use the same anchor and flag, whether or not the
        // role-detail GuShen panel is open.
        if (m_ItemBase.GodId > 0)
        {
            bool bLeft = true;
            Vector3 posOnUIRoot = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
            if (posOnUIRoot.x > 0.0f)
            {
                posOnUIRoot.x -= m_Quality.width / 2f;
                bLeft = false;
            }
            else
            {
                posOnUIRoot.x += m_Quality.width / 2f;
            }

            posOnUIRoot.y += m_Quality.height / 2f;
            if (UIManager.GetUIByUIInfo(UIInfo.RoleDetailsGuShenUI) != null)
            {
                Singleton<TipsManager>.Instance.ToPopGuShenDiamondEquipTip(posOnUIRoot, bLeft, m_bIsShowBtn);
            }
            else
            {
                bool bLeftTemp = true;
                Vector3 posOnUIRootTemp = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
                if (posOnUIRootTemp.x > 0.0f)
                {
                    posOnUIRootTemp.x -= m_Quality.width / 2f;
                    bLeftTemp = false;
                }
                else
                {
                    posOnUIRootTemp.x += m_Quality.width / 2f;
                }

                posOnUIRootTemp.y += m_Quality.height / 2f;
                Singleton<TipsManager>.Instance.ToPopGuShenDiamondEquipTip(posOnUIRootTemp, bLeftTemp, m_bIsShowBtn);
            }
        }
    }

    public void OnDefalutOneClick(GameObject go)
    {
        OnBtnOnClick();
    }

    /// <summary>
    /// 点击什么也不显示
    /// </summary>
    public void SetNoneBtnOnClick()
    {
        // Replaces the button's handlers with NoneBtnOnClick, and expects a UIButton on the same
        // object.
        UIButton btn = gameObject.GetComponent<UIButton>();
        btn.onClick.Clear();
        btn.onClick.Add(new EventDelegate(NoneBtnOnClick));
    }

    /// <summary>
    /// 点击什么也不显示
    /// </summary>
    public void NoneBtnOnClick()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectType.ST_Public, 1f);

        if (m_ItemBase == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl != null)
        {
            GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl = this;
        GameManager.gameManager.PlayerDataPool.TipOldGodDiamondItem = m_ItemUnit;

        // Unlike OnBtnOnClick, this always opens the buttonless tip for any loaded item, without
        // checking GodId or the click path.
        bool bLeft = true;
        Vector3 posOnUIRoot = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
        if (posOnUIRoot.x > 0.0f)
        {
            posOnUIRoot.x -= m_Quality.width / 2f;
            bLeft = false;
        }
        else
        {
            posOnUIRoot.x += m_Quality.width / 2f;
        }
        posOnUIRoot.y += m_Quality.height / 2f;
        Singleton<TipsManager>.Instance.ToPopGuShenDiamondEquipTip(posOnUIRoot, bLeft,false);
    }

    public void AuctionBtnOnClick()
    {
        //播放音效
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundEffectType.ST_Public, 1f);

        if (m_ItemBase == null)
        {
            return;
        }
        if (m_ItemUnit == null)
        {
            return;
        }
        // Only registers this slot as current: it neither deselects the previous slot nor sets the
        // tip unit, and it opens no tip.
        GameManager.gameManager.PlayerDataPool.GuShenDiamondItemCtrl = this;
    }
}
