/*
 * Drives one item slot in a UI grid. An item comes in either as a config id or as an owned unit,
 * its config row is looked up, and the slot then refreshes its icon, quality frame and effect,
 * stars, step label, name and badge objects. Child references are read once in Awake, by fixed
 * index, from the attribute list; Update then polls for pending clicks. Clicks go through one of
 * three routes: the UIButton default handler, a delegate from the caller, or a double-click mode
 * that holds a single click back for 0.35 seconds. Selection is shared through
 * PlayerDataPool.GuShenItemCtrl, and a click opens an item tip, an equip tip or a compare panel.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using System;

/// <summary>
/// 古神背包Item
/// </summary>
public class GuShenItemCtrl : ComponentBase
{
    #region [Serialize To Inspect]
    private UIAtlas m_Atlas;
	private UISprite m_Icon = null;
	private UISprite m_Quality = null;
	private UILabel m_ItemCount = null;
    private UILabel m_JieLabel = null;
    private UILabel m_LevelLabel = null;
    private GameObject[] m_StarCount = null;
    private Transform m_StarRoot = null;
	private GameObject m_Select = null;
    private GameObject m_Combat = null;
	private GameObject m_Bind = null;
    private GameObject m_QualityEffectPrefab = null;
    private GameObject m_NewTitle = null;
	private GameObject m_Better = null;
	private UIButton m_Button = null;
    private GameObject m_BagItemBg = null;
    private UILabel m_ItemName = null;
    #endregion

    /// <summary>
    /// Only consulted when the slot ends up empty. True shows the empty-slot background and false
    /// hides it.
    /// </summary>
    private bool m_isShowBagItemBg = false;
    /// <summary>
    /// 是否需要显示空白物品背景
    /// </summary>
    public bool IsShowBagItemBg
	{
		get { return m_isShowBagItemBg; }
		set { m_isShowBagItemBg = value; }
	}

    /// <summary>
    /// Reads the pool on every access instead of caching, so it follows whatever GuShenData object
    /// the player data pool holds at that moment.
    /// </summary>
    private GuShenData GuShenData
	{
		get
		{
			return GameManager.gameManager.PlayerDataPool.GuShenData;
		}
	}
	/// <summary>
	/// Passed to the equip and item tips as their button flag. IsShowBtn sets it, and
	/// ChangeItem(int) resets it to false.
	/// </summary>
	private bool m_bIsShowBtn = false;
	private bool m_bIsEquiped = false;
	private bool m_IsSelect = false;
    private bool m_IsGetPath = false;
        
    public bool IsSelect
    {
        get
        { 
            return m_IsSelect;
        }
    }

    //道具基本数据
    private SMDOldGodItemUnit m_ItemUnit = null;
	//道具Base配置
	private FB_OldGodItemBase m_ItemBase = null;

    public SMDOldGodItemUnit ItemUnit
    {
        get { return m_ItemUnit; }
    }

    public FB_OldGodItemBase ItemBase
    {
        get { return m_ItemBase; }
    }
    /// <summary>
    /// 品质特效
    /// </summary>
    private QualityEffect m_QualityEffect;

    //Listener
    private UIEventListener m_Listener = null;
    /// <summary>
    /// Gate for the double-click mode. While false, OnBtnOneClick only plays the sound, and
    /// OnClickUpdate and OnBtnDoubleClick return at once.
    /// </summary>
    private bool m_IsDouble = false;
    //点击计时器
    private float ClickTime = -1;
    private GameObject ClickGameObject = null;
    /// <summary>
    /// Set by ChangeItem(int) and cleared by ChangeItem(unit). When true, OnBtnOnClick opens a
    /// plain tip and skips the SkyBookPanel and compare branches.
    /// </summary>
    private bool m_IsSpecialClick = false;
    /// <summary>
    /// Counts single clicks since the last clear. OnBtnDoubleClick needs at least two to treat the
    /// event as a real double click.
    /// </summary>
    private int ClickCount = 0;
    //双击响应委托
    private UIEventListener.VoidDelegate onOneClick = null;
    private UIEventListener.VoidDelegate onDoubleClick = null;

    void InitAttr()
    {
        m_IsGetPath = true;
    }

    /// <summary>
    /// Resolves references by fixed position: game objects 0 to 7 are atlas, star sample, select,
    /// combat, bind, effect prefab, new title and the optional background; sprites 0 and 1 are icon
    /// and quality; labels 0 and 1 are the Jie label and the count. Reordering the attribute lists
    /// breaks this mapping.
    /// </summary>
    void InitInspector()
	{
        AttributeList ui = GetAttrList();
        List<GameObject> m_lstGameObj = ui.m_lstGameObj;
        List<UILabel> m_lstLabel = ui.m_lstLabel;
        List<UISprite> m_lstSprite = ui.m_lstSprite;
        //##BEGIN##
        m_Atlas = m_lstGameObj[0].GetComponent<UIAtlas>();
        // A child named "Star" is preferred. Otherwise the parent of game object 1 serves as the
        // star root.
        m_StarRoot = transform.Find("Star");

        if (m_StarRoot == null && m_lstGameObj[1] != null)
        {
            m_StarRoot = m_lstGameObj[1].transform.parent;
        }
        if (m_StarRoot != null)
        {
            m_StarRoot.gameObject.SetActive(true);
            // One entry is kept per child of the star root, and all start hidden. Later code shows
            // the first N entries to display N stars.
            m_StarCount = new GameObject[m_StarRoot.childCount];
            for (int i = 0; i < m_StarRoot.childCount; i++)
            {
                m_StarCount[i] = m_StarRoot.GetChild(i).gameObject;
                m_StarCount[i].SetActive(false);
            }
        }
        m_Select = m_lstGameObj[2];
        m_Combat = m_lstGameObj[3];
        m_Bind = m_lstGameObj[4];
        m_QualityEffectPrefab = m_lstGameObj[5];
        m_NewTitle = m_lstGameObj[6];
        // Index 7 is optional, so the count check lets prefabs with only seven entries work.
        if (m_lstGameObj.Count > 7 && m_lstGameObj[7] != null)
        {
            m_BagItemBg = m_lstGameObj[7];
        }
        
        if (transform.Find("Better") != null)
        {
            m_Better = transform.Find("Better").gameObject;
        }

        m_Icon = m_lstSprite[0];
        m_Quality = m_lstSprite[1];

        m_JieLabel = m_lstLabel[0];
        m_ItemCount = m_lstLabel[1];

        if (transform.Find("ItemName")!=null)
        {
            m_ItemName = transform.Find("ItemName").GetComponent<UILabel>();
        }
        if (m_Button == null)
        {
            m_Button = transform.GetComponent<UIButton>();
        }

        // An existing listener is reused, or one is added. Its handlers do nothing beyond the
        // sound until SetDoubleClick turns m_IsDouble on.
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
            m_Listener.onClick = OnBtnOneClick;
            m_Listener.onDoubleClick = OnBtnDoubleClick;
        }
        //##END##
	}

    /// <summary>
    /// InitInspector must run before anything touches the cached references. The frame timer is
    /// what keeps Update polling for clicks.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        InitInspector();
        CreateUpdateTimer(UpdateTimerType.FRAME);
	}

    public override void Update()
    {
        OnClickUpdate();
    }
    /// <summary>
    /// 判断是否为单击
    /// </summary>
    private void OnClickUpdate()
    {
        if (!m_IsDouble) return;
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
                    OnDefalutOneClick(ClickGameObject);
                }
            }
            ClearItemClick();
        }
    }
    /// <summary>
    /// The sound plays in every mode. Each click restarts ClickTime, so a pending single fires 0.35
    /// s after the latest click.
    /// </summary>
    public void OnBtnOneClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundKey.UI_Button_Item);
        if (!m_IsDouble) return;
        ClickTime = Time.time;
        ClickGameObject = go;
        ClickCount++;
    }

    /// <summary>
    /// With fewer than two recorded clicks, the event is treated as a fresh single click, and
    /// ClickCount becomes 1. Otherwise the pending single is cleared first, so OnClickUpdate cannot
    /// fire it as well, and then the double-click delegate runs.
    /// </summary>
    public void OnBtnDoubleClick(GameObject go)
    {
        if (!m_IsDouble) return;
        if (ClickCount < 2)
        {
            ClearItemClick();
            OnBtnOneClick(go);
        }
        else
        {
            ClearItemClick();
            onDoubleClick(go);
        }
    }

    /// <summary>
    /// Returns the slot to the no-pending-click state that OnClickUpdate checks for.
    /// </summary>
    public void ClearItemClick()
    {
        ClickTime = -1;
        ClickGameObject = null;
        ClickCount = 0;
    }
    //通过物品Id创建一个
    public void ChangeItem(int nItemId)
    {
        m_IsSpecialClick = true;
        m_bIsEquiped = false;
        m_ItemUnit = null;
        m_ItemBase = FB_OldGodItemBaseProvider.Instance.GetDataById(nItemId);
        if (m_ItemBase != null)
        {
            m_ItemUnit = new SMDOldGodItemUnit();
            m_ItemUnit.Id = nItemId;
            if (m_BagItemBg != null)
            {
                m_BagItemBg.SetActive(false);
            }
        }
        else
        {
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

        // InitQualityEffect must come before UpdateQuality, because SetQualityEffect finds the
        // "QualityEffect" child that InitQualityEffect creates.
        InitQualityEffect();
        UpdateIcon();
        UpdateStarLevel();
        UpdateStepUp();
        IsShowNewTitle();
        UpdateQuality();
        // Resets the tip button flag and the badges, so a reused slot carries no state from its
        // previous item.
        IsShowBtn(false);

        SetNewTitle(false);
        SetSelect(false);
        UpdateBind(false);
        SetLight(false);
        // Config StarCount drives the star row here. Example: StarCount 3 with five star children
        // shows the first three.
        if (m_ItemBase!=null&&m_ItemBase.StarCount>0)
        {
            IsShowStarRoot(true, m_ItemBase.StarCount);
        }
        else
        {
            IsShowStarRoot(false);
        }
        if (m_ItemName != null && m_ItemBase != null)
        {
            m_ItemName.text = m_ItemBase.Name;
            m_ItemName.color = Utils.GetColorByString(null, true, m_ItemBase.Quality);
        }
    }

    /// <summary>
    /// Returns 0 for an empty slot, so callers can sort or compare without a null check.
    /// </summary>
    public int GetQuality()
    {
        if (m_ItemBase!=null)
        {
            return m_ItemBase.Quality;
        }
        return 0;
    }
    //修改为通过 道具的Guid来更换
    public void ChangeItem(SMDOldGodItemUnit vItem)
    {
        m_IsSpecialClick = false;
        m_bIsEquiped = false;
        m_ItemBase = null;
        m_ItemUnit = vItem;

        if (vItem != null)
        {
            // 根据道具级数判断是否有对应的Info数据，有就刷新
            m_ItemBase =
                FB_OldGodItemBaseProvider.Instance.GetDataById(vItem.Id);

            m_bIsEquiped = GuShenData.IsEquiped(vItem.Guid);
            if (m_BagItemBg != null)
            {
                m_BagItemBg.SetActive(false);
            }
        }
        else
        {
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
        IsShowNewTitle();
        UpdateQuality();
        SetSelect(false);
        UpdateBind(false);
        SetLight(false);
        if (m_ItemName != null && m_ItemBase != null)
        {
            m_ItemName.text = m_ItemBase.Name;
            m_ItemName.color = Utils.GetColorByString(null, true, m_ItemBase.Quality);
        }
    }

    /// <summary>
    /// An empty slot can never be selected. m_IsSelect records the final value that IsSelect
    /// reports.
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
    
    /// <summary>
    /// The new badge is forced off for an empty slot, whatever the caller asks.
    /// </summary>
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
    /// Example: star=2 with five children activates children 0 and 1 and hides the rest. When the
    /// slot is empty or active is false, the whole root is hidden and the loop is skipped.
    /// </summary>
    public void IsShowStarRoot(bool active, int star = 0)
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            active = false;
        }
        if (m_StarRoot!=null)
        {
            m_StarRoot.gameObject.SetActive(active);
            if (!active) return;
            for (int i = 0; i < m_StarCount.Length; i++)
            {
                m_StarCount[i].SetActive(i<star);
            }
        }
    }
    /// <summary>
    /// Toggles the Jie label, and forces it off for an empty slot.
    /// </summary>
    public void SetStep(bool active)
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            active = false;
        }
        if (m_JieLabel!=null)
        {
            m_JieLabel.gameObject.SetActive(active);
        }
    }
    /// <summary>
    /// Counts above 1 show the number and exactly 1 clears the text. Zero or a negative count
    /// leaves the previous text unchanged.
    /// </summary>
    public void SetItemCount(int itemCount)
    {
        if (m_ItemCount != null)
        {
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
    /// An empty slot clears the icon's atlas instead of loading a sprite.
    /// </summary>
    void UpdateIcon()
    {
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            UIManager.SetAtlas(m_Icon, null);
            return;
        }

        UIManager.SetItemIcon(m_Icon, m_ItemBase.Icon, 8);
    }

    /// <summary>
    /// 显示星星数
    /// </summary>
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
        if (m_ItemUnit == null || m_ItemBase == null)
        {
            return;
        }
        if (m_ItemUnit.StarCount > 0)
        {
            for (int i = 0; i < m_ItemUnit.StarCount; i++)
            {
                m_StarCount[i].SetActive(true);
            }
        }
        
    }

    /// <summary>
    /// 显示转数
    /// </summary>
    public void UpdateStepUp()
    {
        if (m_JieLabel == null)
        {
            return;
        }
        m_JieLabel.text = string.Empty;
    }

    /// <summary>
    /// Unconditionally hides the new badge during a refresh. UpdateNewTitle is the call that can
    /// turn it back on.
    /// </summary>
    void IsShowNewTitle()
    {
        if (m_NewTitle != null)
        {
            m_NewTitle.SetActive(false);
        }
    }
    //判断是否是最新的装备
    public void UpdateNewTitle()
    {
        if (m_NewTitle != null)
        {
            if (m_ItemUnit != null)
            {
                bool isShow = GuShenData.NewItemList.Contains(m_ItemUnit.Guid);
                m_NewTitle.SetActive(isShow);
                if (m_NewTitle.transform.childCount>0)
                {
                    if (m_NewTitle.transform.GetChild(0)!=null)
                    {
                        UISprite newSprite = m_NewTitle.transform.GetChild(0).GetComponent<UISprite>();
                        newSprite.spriteName = "JieYuanSymbol_03"; newSprite.transform.localPosition = new Vector3(10, 0, 0);
                        newSprite.type = UIBasicSprite.Type.Simple; newSprite.MakePixelPerfect();
                        TweenScale newScale = newSprite.GetComponent<TweenScale>();
                        if (newScale == null)
                        {
                            newScale = newSprite.gameObject.AddComponent<TweenScale>();
                        }
                        if (newScale)
                        {
                            newScale.from = Vector3.one;
                            newScale.to = Vector3.one * 0.8f;
                            newScale.updateTable = false;
                            newScale.duration = 3;
                            newScale.style = UITweener.Style.Loop;
                            newScale.delay = 0f;
                            newScale.ignoreTimeScale = true;
                            newScale.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(0.0575f, 1f, 1.000017f, 1.000017f), new Keyframe(0.115f, 0f, 0.3916025f, 0.3916025f), new Keyframe(0.1725f, 1f, 0.7933006f, 0.7933006f), new Keyframe(0.23f, 0f, -0.0974769f, float.PositiveInfinity), new Keyframe(1.047363f, 0.0375061f, 1f, 1f));
                        }
                    }
                }
            }
            else
            {
                m_NewTitle.SetActive(false);
            }
        }
        
    }
    /// <summary>
    /// An empty slot hides the quality frame and clears the effect. Otherwise the frame icon is set
    /// and the effect is refreshed.
    /// </summary>
    void UpdateQuality()
    {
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

    //显示绑定
    public void UpdateBind(bool isShow)
	{
		if (m_Bind != null)
		{
			m_Bind.SetActive(isShow);
		}
	}

    //初始化品质特效
    void InitQualityEffect()
    {
        if (m_QualityEffectPrefab != null)
        {
            Transform effect = transform.Find("QualityEffect");
            if (effect == null)
            {
                GameObject go = NGUITools.AddChild(gameObject, m_QualityEffectPrefab, false);
                go.name = "QualityEffect";
                m_QualityEffect = this.CheckAndAddComp<QualityEffect>(go);

                m_QualityEffect.ClearEffect();
            }
            else
            {
                m_QualityEffect = this.CheckAndAddComp<QualityEffect>(effect.gameObject);
                m_QualityEffect.ClearEffect();
            }
        }
    }

    //清除品质特效
    void ClearQualityEffect()
    {
        Transform effect = transform.Find("QualityEffect");
        if (effect != null)
        {
            QualityEffect qualityEffect = this.CheckAndAddComp<QualityEffect>(effect.gameObject);
            if (qualityEffect != null)
            {
                qualityEffect.ClearEffect();
            }
        }
    }

    //更新特效
    void SetQualityEffect()
    {
        Transform effect = transform.Find("QualityEffect");
        if (effect != null)
        {
            QualityEffect qualityEffect = this.CheckAndAddComp<QualityEffect>(effect.gameObject);
            if (qualityEffect != null)
            {
                if (m_ItemBase != null)
                {
                    UIManager.SetItemQualityIcon(m_Quality, m_ItemBase.Quality);
                    // The effect is drawn at icon depth plus 3, so it renders above the icon.
                    qualityEffect.SetQualityEffect(m_ItemBase.Quality, 0, m_Icon.depth + 3, 1);
                }
            }
        }
    }

    //根据品质展示Effect
    public void ShowQualityEffect(bool isShow)
    {
        Transform effect = transform.Find("QualityEffect");
        if (effect != null)
		{
			effect.gameObject.SetActive(isShow);
		}
    }

    public void IsShowBtn(bool bFlag)
	{
		m_bIsShowBtn = bFlag;
	}
	public void IsEquiped(bool bFlag)
	{
		m_bIsEquiped = bFlag;
	}
    public void SetGetPath(bool bFlag)
    {
        m_IsGetPath = bFlag;
    }

    public void CanShowCombatArrow(bool bFlag)
	{
        m_Combat.SetActive(bFlag);
	}

	public void SetLight(bool bFlag)
	{
		if (m_Better == null)
			return;
		m_Better.SetActive(bFlag);
	}

    //设置点击时的通用回调
    public void SetDefaultButtonClick()
    {
        ClearDoubleClick();
        if (m_Button != null)
        {
            m_Button.onClick.Clear();
            EventDelegate.Add(m_Button.onClick, OnBtnOnClick);
        }
    }

    /// <summary>
    /// 设置按钮的点击事件
    /// </summary>
    /// <param name="del"></param>
    public void SetBtnOnClickSelect(UIEventListener.VoidDelegate del)
    {
        ClearDoubleClick();
        if (m_Button != null)
        {
            m_Button.onClick.Clear();
            UIEventListener.Get(m_Button.gameObject).onClick = del;
        }
    }

    /// <summary>
    /// 双击系统
    /// </summary>
    /// <param name="vDelDoubleClick"></param>
    /// <param name="vOnOneClick"></param>
    public void SetDoubleClick(UIEventListener.VoidDelegate vDelDoubleClick,
        UIEventListener.VoidDelegate vOnOneClick = null)
    {
        m_Listener = UIEventListener.Get(gameObject);
        m_Listener.onClick = OnBtnOneClick;
        m_Listener.onDoubleClick = OnBtnDoubleClick;

        onDoubleClick = vDelDoubleClick;
        onOneClick = vOnOneClick;
        if (m_Button != null)
        {
            m_Button.enabled = false;
        }
        m_IsDouble = true;
    }

    /// <summary>
    /// 关闭双击
    /// </summary>
    public void ClearDoubleClick()
    {
        onDoubleClick = null;
        if (m_Button != null)
        {
            m_Button.enabled = true;
        }
        m_IsDouble = false;
    }

    /// <summary>
    /// 通用点击逻辑
    /// </summary>
    public void OnBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundKey.UI_Button_Item);
        if (m_ItemBase == null)
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.GuShenItemCtrl != null)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.SkyBookEquipListPanel) == null)
            {
                GameManager.gameManager.PlayerDataPool.GuShenItemCtrl.SetSelect(false);
            }
            else
            {
                if (GameManager.gameManager.PlayerDataPool.GuShenItemCtrl != this)
                {
                    GameManager.gameManager.PlayerDataPool.GuShenItemCtrl.SetSelect(false);
                }

                if (GameManager.gameManager.PlayerDataPool.GuShenItemCtrl != null)
                {
                    GameManager.gameManager.PlayerDataPool.GuShenItemCtrl.SetSelect(false);
                }
            }
        }
        // Tip panels read the selected item from TipOldGodItem, so it must be set before any tip
        // is popped.
        GameManager.gameManager.PlayerDataPool.GuShenItemCtrl = this;

        GameManager.gameManager.PlayerDataPool.TipOldGodItem = m_ItemUnit;
        if (m_IsSpecialClick)
        {
            // Anchors the tip at the slot's edge in root space. Example: x=200, quality width 80,
            // height 80 gives x=160, y raised by 40 and isLeft false; x=-200 gives x=-160 and
            // isLeft true.
            bool isLeft = true;
            var pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
            if (pos.x > 0) { pos.x -= m_Quality.width / 2f; isLeft = false; }
            else { pos.x += m_Quality.width / 2f; } pos.y += m_Quality.height / 2f;

            // A Component of 0 or less is treated as a plain item and gets the item tip. Any
            // positive Component gets the equip tip.
            if (m_ItemBase.Component <= 0)
            {
                Singleton<TipsManager>.Instance.ToPopGuShenItemTip(pos, isLeft, true, false);
            }
            else
            {
                Singleton<TipsManager>.Instance.ToPopGuShenEquipTip(pos, isLeft, false);
            }
        }
        else
        {
            if (m_ItemBase.Component <= 0)
            {
                bool isLeft = true;
                var pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
                if (pos.x > 0) { pos.x -= m_Quality.width / 2f; isLeft = false; }
                else { pos.x += m_Quality.width / 2f; } pos.y += m_Quality.height / 2f;
                Singleton<TipsManager>.Instance.ToPopGuShenItemTip(pos, isLeft, true, true);
            }
            else if (UIManager.GetUIByUIInfo(UIInfo.SkyBookPanel) != null)
            {
                bool isLeft = true;
                var pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
                if (pos.x > 0) { pos.x -= m_Quality.width / 2f; isLeft = false; }
                else { pos.x += m_Quality.width / 2f; } pos.y += m_Quality.height / 2f;
                Singleton<TipsManager>.Instance.ToPopGuShenEquipTip(pos, isLeft, m_bIsShowBtn);
            }
            else
            {
                // 获取已装备的同部位装备
                SMDOldGodItemUnit vSameEquip;
                if (IsEquipSame(out vSameEquip))
                {
                    if (vSameEquip != null)
                    {
                        // The compare panel is filled inside the show callback, once the UI
                        // exists. The lambda captures vSameEquip, with the equipped item on the
                        // first side and this unit on the second.
                        UIManager.ShowUI(UIInfo.SkyBookEquipCmpPanel, (bSync, vParam) =>
                        {
                            var ui = UIManager.GetUIByUIInfo(UIInfo.SkyBookEquipCmpPanel);
                            if (ui != null)
                            {
                                var ctrl = this.CheckAndAddComp<TipGuShenEquipCompare>(ui);
                                ctrl.InitCompare(vSameEquip, m_ItemUnit, true);
                            }
                        });
                    }
                }
                else
                {
                    bool isLeft = true;
                    var pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
                    if (pos.x > 0) { pos.x -= m_Quality.width / 2f; isLeft = false; }
                    else { pos.x += m_Quality.width / 2f; } pos.y += m_Quality.height / 2f;
                    Singleton<TipsManager>.Instance.ToPopGuShenEquipTip(pos, isLeft, m_bIsShowBtn);
                }
            }
        }
        
    }

    /// <summary>
    /// 通用点击逻辑
    /// </summary>
    public void OnDefalutOneClick(GameObject go)
    {
        OnBtnOnClick();
    }

    /// <summary>
    /// Same selection and positioning steps as OnBtnOnClick, but without the special-click and
    /// compare branches. It needs m_ItemBase to be set. A Component of exactly 0 picks the item
    /// tip.
    /// </summary>
    public void NoneBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundKey.UI_Button_Item);
        // 设为选中状态
        if (GameManager.gameManager.PlayerDataPool.GuShenItemCtrl != null)
        {
            // 取消上个选中状态
            GameManager.gameManager.PlayerDataPool.GuShenItemCtrl.SetSelect(false);
        }
        GameManager.gameManager.PlayerDataPool.GuShenItemCtrl = this;

        GameManager.gameManager.PlayerDataPool.TipOldGodItem = m_ItemUnit;
        bool isLeft = true;
        var pos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
        if (pos.x > 0) { pos.x -= m_Quality.width / 2f; isLeft = false; }
        else { pos.x += m_Quality.width / 2f; } pos.y += m_Quality.height / 2f;

        if (m_ItemBase.Component == 0)
        {
            Singleton<TipsManager>.Instance.ToPopGuShenItemTip(pos, isLeft, m_bIsShowBtn, true);
        }
        else
        {
            Singleton<TipsManager>.Instance.ToPopGuShenEquipTip(pos, isLeft,m_bIsShowBtn);
        }
    }

    /// <summary>
    /// 判断是否包含同套装备部位的装备
    /// </summary>
    /// <param name="vSameEquip">同部位装备，不存在返回NULL</param>
    /// <returns></returns>
    private bool IsEquipSame(out SMDOldGodItemUnit vSameEquip)
    {
        var _Result = false;
        vSameEquip = null;
        if (m_ItemBase == null)
        {
            return _Result;
        }
        var _Equips = GuShenData.GetEquipListById(m_ItemBase.GodId);
        if (_Equips == null)
        {
            return _Result;
        }
        for (var i = 0; i < _Equips.Count; i++)
        {
            var _Equip = _Equips[i];
            var _Base = FB_OldGodItemBaseProvider.Instance.GetDataById(_Equip.Id);
            if (_Base != null && _Base.Component == m_ItemBase.Component && m_ItemUnit.Guid != _Equip.Guid)
            {
                vSameEquip = _Equip;
                _Result = true;
                break;
            }
        }
        return _Result;
    }
}
