/*
 * Drives the LingGang training panel, which shows the player's level, experience bar, three
 * attributes and next-level gains, and lets the player spend one of three cost items to gain
 * experience, either once per click or repeatedly in auto mode. Awake binds every widget by fixed
 * index from the prefab's attribute lists, registers three event handlers and fills the view from
 * PlayerLingGangData. Clicks send CG_LingGangLevelUp_Ask with the selected item's ID. The
 * experience and level-up event handlers set IsShowExpEffect, and Update then animates the bar
 * toward the stored experience at a rate set by the selected item. OldLevel and OldExp hold the
 * state last drawn, while UpdateOldExp and UpdateOldLevel track the animation's progress.
 */
using System;
using Games.Item;
using Shark;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LingGangTrainPanel : ComponentBase
{
    #region 字段

    /// <summary>
    /// Level last drawn, or -1 until UpdateLingGangData runs; it is the key into
    /// FB_LingGangBaseProvider for the current row, and OldLevel + 1 for the next row.
    /// </summary>
    private int OldLevel;
    /// <summary>
    /// Experience units per second that the bar animation advances; OnSelectItemOnClick sets 100,
    /// 400 or 1000 by slot index.
    /// </summary>
    private float Speed;
    /// <summary>
    /// Level row used by UpdateExpEffect as the bar's denominator; it stays null until the first
    /// item-cost or level-up event, and the animation does nothing while it is null.
    /// </summary>
    private FB_LingGangBase m_LingGangTable;

    private UILabel LingGangLevel;
    private UIProgressBar ExpBar;
    private UISprite LingGangCurExp;
    private UILabel LingGangExpLabel;

    private UILabel LingYuZhi;
    private UILabel LingYuZhiNextValue;
    private GameObject LingYuZhiNextEffectRoot;

    private UILabel Percentage;

    private UILabel[] LingGangCurAttrList;
    private UILabel[] LingGangCurAttrValueList;
    private UILabel[] LingGangNextAttrValueList;
    private GameObject LingGangNextAttrQuality;
    private GameObject MaxLevelSprite;
    private GameObject LevelUpButton;
    private GameObject QuickLevelUpBtn;

    private GameObject LingGangExpEffect;
    private GameObject LingGangExpEffectPrefab;
    private Transform LingGangExpEffectRoot;

    private GameObject LingGangExpLevelUpEffect;
    private GameObject LingGangExpLevelUpEffectPrefab;
    private Transform LingGangExpLevelUpEffectParent;

    private GameObject[] AttrEffect;
    private Transform[] AttrEffectParent;
    private GameObject AttrEffectPrefab;

    private GameObject LevelUpRedPoint;
    private GameObject QuickLevelUpRedPoint;

    /// <summary>
    /// Computed once in Awake and passed to every ChangeItem call on the cost slots.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// Three cost-item slots; slot i shows ItemIDList[i].
    /// </summary>
    private List<ShengBingCostItem> m_ItemList;
    private GameObject m_itemDelEffectRoot;
    private GameObject m_itemDelEffectPrefab;
    private GameObject m_cancleAutoBtn;

    /// <summary>
    /// Three item IDs from client config entries 5700-5702; the array index is the slot index held
    /// by NQuaityID and nCurIndex.
    /// </summary>
    private int[] ItemIDList;

    /// <summary>
    /// While true, the next PlayCostItemEffect hides the consume effect and clears the flag instead
    /// of playing it, so refreshes that are not an item use don't flash the effect.
    /// </summary>
    public bool isInit;

    /// <summary>
    /// True while the repeating timer keeps calling OnLevelUpBtnOnClick.
    /// </summary>
    private bool isAuto;

    private UIButton m_levelUpButton;

    #endregion

    #region 私有方法

    /// <summary>
    /// 初始化变量
    /// </summary>
    private void InitVariables()
    {
        isInit = true;
        LingGangLevel = null;
        ExpBar = null;
        LingGangCurExp = null;
        LingGangExpLabel = null;
        LingYuZhi = null;
        LingYuZhiNextValue = null;
        IsCostItem = false;
        Percentage = null;
        // Entries 5700-5702 must exist, because their Param is read without a null check.
        ItemIDList = new int[3] {
            FB_ClientConfigProvider.Instance.GetDataById(5700).Param,
            FB_ClientConfigProvider.Instance.GetDataById(5701).Param,
            FB_ClientConfigProvider.Instance.GetDataById(5702).Param
        };

        LingGangCurAttrList = new UILabel[3];
        LingGangCurAttrValueList = new UILabel[3];
        LingGangNextAttrValueList = new UILabel[3];
        LingGangNextAttrQuality = null;
        MaxLevelSprite = null;
        LevelUpButton = null;
        OldLevel = -1;
        Speed = 1000;
        m_LingGangTable = null;
        LingGangExpEffect = null;
        LingGangExpEffectPrefab = null;
        LingGangExpEffectRoot = null;
        LingGangExpLevelUpEffect = null;
        LingGangExpLevelUpEffectPrefab = null;
        LingGangExpLevelUpEffectParent = null;
        // These arrays must be allocated here before InitInspector fills them, so InitVariables
        // has to run first.
        AttrEffect = new GameObject[3];
        AttrEffectParent = new Transform[3];
        AttrEffectPrefab = null;
        LevelUpRedPoint = null;
        IsShowExpEffect = false;
        UpdateOldExp = 0;
        // -1 is below any real level, so the first animated frame counts as a level-up in
        // UpdateExpEffect.
        UpdateOldLevel = -1;
    }

    /// <summary>
    /// 初始化组件引用
    /// </summary>
    private void InitInspector()
    {
        // Every widget below comes from a fixed position in the prefab's lists, so reordering
        // those lists on the prefab breaks this mapping.
        AttributeList attributeList = GetAttrList();
        List<GameObject> goList = attributeList.m_lstGameObj;
        List<UILabel> labelList = attributeList.m_lstLabel;
        List<UIButton> btnList = attributeList.m_lstUIButton;

        ExpBar = goList[0].GetComponent<UIProgressBar>();
        LingGangNextAttrQuality = goList[1];
        MaxLevelSprite = goList[2];
        QuickLevelUpBtn = goList[3];
        LevelUpButton = goList[4];

        LingGangExpEffectPrefab = goList[21];
        LingGangExpEffectRoot = goList[5].transform;
        LingGangCurExp = goList[0].GetComponent<UISprite>();

        LingGangExpLevelUpEffectPrefab = goList[20];
        LingGangExpLevelUpEffectParent = goList[6].transform;

        AttrEffectParent[0] = goList[7].transform;
        AttrEffectParent[1] = goList[8].transform;
        AttrEffectParent[2] = goList[9].transform;
        AttrEffectPrefab = goList[12];
        QuickLevelUpRedPoint = goList[10];
        LevelUpRedPoint = goList[11];

        m_ItemList = new List<ShengBingCostItem>();
        m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(goList[13], true));
        m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(goList[14], true));
        m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(goList[15], true));

        m_itemDelEffectPrefab = goList[16];
        m_cancleAutoBtn = goList[17];
        m_itemDelEffectRoot = goList[18];
        // One consume-effect instance is placed under its root; it is replayed later by
        // deactivating and reactivating the root.
        NGUITools.AddChild(m_itemDelEffectRoot, m_itemDelEffectPrefab, false);
        m_itemDelEffectRoot.SetActive(false);
        m_petSoulStoneUILogic = CheckAndAddComp<PetSoulStoneUILogic>(goList[19], true);

        LingYuZhiNextEffectRoot = goList[22];
        LingYuZhiNextEffectRoot.SetActive(false);
        m_levelPanel = goList[23];
        m_lingGangZhiYuanRedPoint = goList[24];
        RightPanel = goList[25];

        LingGangLevel = labelList[0];
        LingGangExpLabel = labelList[1];
        LingYuZhi = labelList[2];

        Percentage = labelList[3];

        LingGangCurAttrList[0] = labelList[4];
        LingGangCurAttrValueList[0] = labelList[5];

        LingGangCurAttrList[1] = labelList[6];
        LingGangCurAttrValueList[1] = labelList[7];

        LingGangCurAttrList[2] = labelList[8];
        LingGangCurAttrValueList[2] = labelList[9];

        LingGangNextAttrValueList[0] = labelList[10];
        LingGangNextAttrValueList[1] = labelList[11];
        LingGangNextAttrValueList[2] = labelList[12];
        LingYuZhiNextValue = labelList[13];

        btnList[0].onClick.Add(new EventDelegate(OnQuickLevelUpBtnClick));
        m_levelUpButton = btnList[1];
        m_levelUpButton.onClick.Add(new EventDelegate(OnLevelUpBtnOnClick));
        btnList[2].onClick.Add(new EventDelegate(OnClickAutoCancel));
        btnList[3].onClick.Add(new EventDelegate(OnClickLingGangZhiYuanBtn));
        btnList[4].onClick.Add(new EventDelegate(CloseLingGangZhiYuan));

        // All effects are instantiated once here, and later code only switches them on and off.
        LingGangExpEffect = UnityEngine.Object.Instantiate(LingGangExpEffectPrefab, LingGangExpEffectRoot);

        for (int i = 0; i < AttrEffect.Length; i++)
        {
            AttrEffect[i] = UnityEngine.Object.Instantiate(AttrEffectPrefab, AttrEffectParent[i]);
            AttrEffect[i].SetActive(false);
        }

        // This instance is not stored; it is shown by toggling LingYuZhiNextEffectRoot.
        UnityEngine.Object.Instantiate(AttrEffectPrefab, LingYuZhiNextEffectRoot.transform);

        LingGangExpLevelUpEffect = UnityEngine.Object.Instantiate(LingGangExpLevelUpEffectPrefab, LingGangExpLevelUpEffectParent);
        LingGangExpLevelUpEffect.SetActive(false);
    }

    #endregion

    #region UI回调

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(10401);
        // InitVariables must precede InitInspector, and HandleOnEnable registers the handlers
        // before Start draws the first state.
        InitVariables();
        InitInspector();
        HandleOnEnable();
        Start();
        UIAnimationUtil.Animation_6(RightPanel, 280, 0.3f);
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void Start()
    {
        UpdateLingGangData();
        // OnClickLingGangZhiYuanBtn stores 10, and 10 / 10 == 1, so any cached value from 10 to 19
        // reopens that sub-panel.
        if (UIManager.GetCacheUIInfo() / 10 == 1)
        {
            OnClickLingGangZhiYuanBtn();
        }
    }

    public override void OnEnable()
    {
        // Redraws from current data so anything that changed while the panel was hidden shows on
        // return.
        UpdateLingGangData();
    }

    public override void Update()
    {
        UpdateExpEffect();
    }

    /// <summary>
    /// These handlers are registered in Awake and removed only in OnDestroy, so they still run
    /// while the panel is disabled.
    /// </summary>
    public void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddLingGangExp, OnLingGangItemCost);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LingGangLevelUp, OnLingGangLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLingGangZhiYuanRedPoint, UpdateRedPoint);
    }

    public void HandleOnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddLingGangExp, OnLingGangItemCost);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LingGangLevelUp, OnLingGangLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLingGangZhiYuanRedPoint, UpdateRedPoint);
    }

    public override void OnDisable()
    {
        // Cancelling stops the timer, so no more level-up requests go out while the panel is
        // hidden.
        if (isAuto)
        {
            OnClickAutoCancel();
        }
        if (LingGangExpLevelUpEffect != null)
        {
            LingGangExpLevelUpEffect.SetActive(false);
        }
        for (int i = 0; i < AttrEffect.Length; i++)
        {
            AttrEffect[i].SetActive(false);
        }
        m_itemDelEffectRoot.SetActive(false);
        LingYuZhiNextEffectRoot.SetActive(false);
    }

    public override void OnDestroy()
    {
        HandleOnDisable();
        LingGangLevel = null;
        ExpBar = null;
        LingGangCurExp = null;
        LingGangExpLabel = null;

        LingYuZhi = null;
        LingYuZhiNextValue = null;
        Percentage = null;
        ItemIDList = null;

        LingGangCurAttrList = null;
        LingGangCurAttrValueList = null;
        LingGangNextAttrValueList = null;
        LingGangNextAttrQuality = null;
        MaxLevelSprite = null;
        LevelUpButton = null;
        LingGangExpEffect = null;
        LingGangExpEffectPrefab = null;
        LingGangExpEffectRoot = null;
        LingGangExpLevelUpEffect = null;
        LingGangExpLevelUpEffectPrefab = null;
        LingGangExpLevelUpEffectParent = null;
        AttrEffect = null;
        AttrEffectParent = null;
        AttrEffectPrefab = null;
        LingYuZhiNextEffectRoot = null;
        LevelUpRedPoint = null;

        m_LingGangTable = null;
    }

    #endregion

    #region 界面组件更新

    /// <summary>
    /// Full resync: it records the current level and experience, stops any running animation, then
    /// rebuilds the attributes, the bar, the cost slots and the red points. It returns early when
    /// there is no data or no table row for the level.
    /// </summary>
    private void UpdateLingGangData()
    {
        if (PlayerLingGangData == null)
        {
            return;
        }

        OldLevel = PlayerLingGangData.LingGangLevel;
        OldExp = PlayerLingGangData.LingGangExp;
        IsShowExpEffect = false;
        IsCostItem = false;
        if (FB_LingGangBaseProvider.Instance.GetDataById(OldLevel) == null)
        {
            return;
        }
        UpdateLingGangAttr();
        UpdateLingGangCurExp();
        InitCostItem();
        UpdateRedPoint();
    }

    /// <summary>
    /// 设置当前灵刚等阶属性
    /// </summary>
    private void UpdateLingGangAttr()
    {
        FB_LingGangBase currLevelDesc = FB_LingGangBaseProvider.Instance.GetDataById(OldLevel);
        if (currLevelDesc == null)
        {
            return;
        }

        float allPower = 0f;
        for (int i = 0; i < LingGangCurAttrValueList.Length; ++i)
        {
            // Index i selects the i-th attribute ID and value column of the level row, in step
            // with the three label rows.
            string str = UITool.GetFormatAttrName(currLevelDesc.GetAttrIdList(i));
            UIManager.SetLabel(LingGangCurAttrList[i], str + "：");

            string ss = UIManager.GetAttrValueTxt(currLevelDesc.GetAttrValueList(i), (EPropertyType)currLevelDesc.GetAttrIdList(i));
            UIManager.SetLabel(LingGangCurAttrValueList[i], ss);
            int attrValue = currLevelDesc.GetAttrValueList(i);
            // Power is the sum of value × Ratio, for example 120 × 2.5 + 80 × 1.0 = 380. Every
            // attribute ID must have a FB_AttrPowerBase row.
            allPower += attrValue * FB_AttrPowerBaseProvider.Instance.GetDataById(currLevelDesc.GetAttrIdList(i)).Ratio;
        }

        // The fractional part is dropped by the cast before the event is fired.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLingGangCombat, (long)allPower);

        // The stored value is divided by 100 for display, so 1500 shows as "15%".
        UIManager.SetLabel(Percentage, (currLevelDesc.DamageDelPercent / 100).ToString() + "%");

        FB_LingGangBase nextLevelDesc = FB_LingGangBaseProvider.Instance.GetDataById(OldLevel + 1);
        if (nextLevelDesc != null)
        {
            // Only the increase from this level to the next is shown, and the label is hidden when
            // the increase is zero or negative.
            long nextZhenYuanValue = nextLevelDesc.MaxLingGangPoint - currLevelDesc.MaxLingGangPoint;
            LingYuZhiNextValue.gameObject.SetActive(nextZhenYuanValue > 0);
            if (nextZhenYuanValue > 0)
            {
                string str = UIManager.GetAttrValueTxt(nextZhenYuanValue, EPropertyType.eMaxLingGangPoint);
                UIManager.SetLabel(LingYuZhiNextValue, "+" + str);
            }

            for (int i = 0; i < LingGangNextAttrValueList.Length; i++)
            {
                int delValue = nextLevelDesc.GetAttrValueList(i) - currLevelDesc.GetAttrValueList(i);
                LingGangNextAttrValueList[i].gameObject.SetActive(delValue > 0);
                if (delValue > 0)
                {
                    string str = UIManager.GetAttrValueTxt(delValue, (EPropertyType)nextLevelDesc.GetAttrIdList(i));
                    UIManager.SetLabel(LingGangNextAttrValueList[i], "+" + str);
                }
            }
        }
        else
        {
            // No next row means max level: auto mode stops and the next-level widgets give way to
            // the max-level sprite.
            if (isAuto)
            {
                OnClickAutoCancel();
            }

            LingGangNextAttrQuality.SetActive(false);
            m_levelPanel.SetActive(false);
            MaxLevelSprite.SetActive(true);
            LingYuZhiNextValue.gameObject.SetActive(false);
        }
    }

    private void UpdateLingGangCurExp()
    {
        if (PlayerLingGangData == null)
        {
            return;
        }

        FB_LingGangBase currLevelDesc = FB_LingGangBaseProvider.Instance.GetDataById(OldLevel);
        if (currLevelDesc == null)
        {
            return;
        }
        // Set so that UpdateSelectCostItem below refreshes the slot without playing the consume
        // effect.
        isInit = true;

        UpdateSelectCostItem();
        long next = currLevelDesc.Exp;
        long curExp = OldExp;
        UpdateOldExp = OldExp;
        // For example, 350 / 1000 = 0.35; the clamp keeps the result in 0-1 when the experience
        // exceeds the row's Exp.
        float percent = (float)(curExp * 1.0f) / (float)(next * 1.0f);
        percent = Mathf.Clamp01(percent);

        ExpBar.Set(percent);

        UIManager.SetLabel(LingGangExpLabel, "[FBFFFF]" + Utils.GetHpString(curExp) + "/[B8D7FF]" + Utils.GetHpString(next));

        // The glow sits at the fill edge: with minWidth 20, width 420 and percent 0.35, x = 20 +
        // 400 × 0.35 = 160.
        LingGangExpEffect.transform.localPosition = new Vector3((float)(LingGangCurExp.minWidth + (LingGangCurExp.width - LingGangCurExp.minWidth) * percent), 0, 0);
        LingGangExpEffect.SetActive(percent > float.Epsilon);

        UIManager.SetLabel(LingGangLevel, "Lv." + PlayerLingGangData.LingGangLevel.ToString());
        UIManager.SetLabel(LingYuZhi, GameManager.gameManager.PlayerDataPool.AttrData.MaxLingGangValue.ToString());

        FB_LingGangBase nextLevelDesc = FB_LingGangBaseProvider.Instance.GetDataById(OldLevel + 1);
        if (nextLevelDesc == null)
        {
            // At max level the bar is drawn full and the experience text and glow are hidden.
            ExpBar.Set(1);
            LingGangExpEffect.transform.localPosition = new Vector3((float)LingGangCurExp.width, 0, 0);
            LingGangExpEffect.SetActive(false);
            LingGangExpLabel.gameObject.SetActive(false);
            LingYuZhiNextValue.gameObject.SetActive(false);
        }
        else
        {
            long nextZhenYuanValue = nextLevelDesc.MaxLingGangPoint - currLevelDesc.MaxLingGangPoint;
            LingYuZhiNextValue.gameObject.SetActive(nextZhenYuanValue > 0);
            if (nextZhenYuanValue > 0)
            {
                string str = UIManager.GetAttrValueTxt(nextZhenYuanValue, EPropertyType.eMaxLingGangPoint);
                UIManager.SetLabel(LingYuZhiNextValue, "+" + str);
            }
        }
    }

    /// <summary>
    /// 提升经验
    /// </summary>
    private void OnLingGangItemCost()
    {
        // Starts the bar animation from UpdateOldExp. IsCostItem marks a plain gain, so
        // UpdateExpEffect syncs UpdateOldLevel without treating the gain as a level-up. OldLevel
        // is left unchanged.
        IsShowExpEffect = true;
        IsCostItem = true;
        UpdateSelectCostItem();
        m_LingGangTable = FB_LingGangBaseProvider.Instance.GetDataById(OldLevel);
        UpdateLingGangAttr();
        UpdateRedPoint();
        // The text jumps straight to the new total while the bar catches up frame by frame.
        UIManager.SetLabel(LingGangExpLabel, "[FBFFFF]" + Utils.GetHpString(PlayerLingGangData.LingGangExp) + "/[B8D7FF]" + Utils.GetHpString(m_LingGangTable.Exp));
    }

    private void UpdateRedPoint()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);
        LevelUpRedPoint.SetActive(PlayerLingGangData.CanShowLevelUpRedPoint());
        m_lingGangZhiYuanRedPoint.SetActive(PlayerLingGangData.CanShowLingGangZhiYuanRedPoint());
    }

    #endregion

    #region 界面特效更新

    /// <summary>
    /// 设置灵刚经验特效
    /// </summary>
    private void UpdateExpEffect()
    {
        // Runs every frame. It advances UpdateOldExp by Speed × deltaTime until it reaches the
        // player's stored experience, then redraws the bar and the glow from it.
        if (!IsShowExpEffect)
        {
            return;
        }

        if (m_LingGangTable == null)
        {
            return;
        }

        // The sound is requested on every animated frame, not once per gain.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22023);
        // This is computed before UpdateOldLevel is synced below, so it reflects whether the level
        // changed since the last animated frame.
        bool isLevelUp = UpdateOldLevel < PlayerLingGangData.LingGangLevel;
        // The cast truncates: at Speed 100 and a 0.016 s frame, 1.6 becomes 1 unit per frame.
        UpdateOldExp += (long)(Speed * Time.deltaTime);
        // Once the target is reached, the value is snapped to it and the animation stops after
        // this frame's redraw.
        if (UpdateOldExp >= PlayerLingGangData.LingGangExp)
        {
            UpdateOldExp = PlayerLingGangData.LingGangExp;
            OldExp = PlayerLingGangData.LingGangExp;
            IsShowExpEffect = false;
        }
        long next = m_LingGangTable.Exp;
        // On a level-up the old value is usually far above the new level's small experience, so
        // the step above snaps it down. For example, 916 ≥ 100 gives 100, and the bar restarts
        // near empty.
        if (isLevelUp)
        {
            UpdateOldLevel = PlayerLingGangData.LingGangLevel;
        }
        else
        {
            if (IsCostItem)
            {
                IsCostItem = false;
                UpdateOldLevel = PlayerLingGangData.LingGangLevel;
            }
        }

        if (m_LingGangTable == null)
        {
            UpdateLingGangData();
            return;
        }

        float percent = (float)UpdateOldExp / (float)next;
        percent = Mathf.Clamp01(percent);

        ExpBar.Set(percent);
        LingGangExpEffect.transform.localPosition = new Vector3((float)(LingGangCurExp.minWidth + (LingGangCurExp.width - LingGangCurExp.minWidth) * percent), 0, 0);
        LingGangExpEffect.SetActive(percent > float.Epsilon);

        // Without a level-up, reaching the row's cap ends the animation: overshooting, such as
        // 1010 against 1000, resets the bar to 0, while an exact hit stays full.
        if (!isLevelUp && UpdateOldExp >= next)
        {
            if (UpdateOldExp > next)
            {
                UpdateOldExp = 0;
            }
            else
            {
                UpdateOldExp = next;
            }
            IsShowExpEffect = false;
            if (FB_LingGangBaseProvider.Instance.GetDataById(OldLevel + 1) == null)
            {
                LingGangExpEffect.transform.localPosition = new Vector3((float)LingGangCurExp.width, 0, 0);
                LingGangExpEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 灵刚升阶时候播放特效
    /// </summary>
    private void ShowExpEffect()
    {
        // OldLevel still holds the previous level here, because OnLingGangLevelUp calls this
        // method before updating it. Deactivating and then activating each effect restarts it even
        // if it was already showing.
        int newLevel = PlayerLingGangData.LingGangLevel;
        if (newLevel > OldLevel)
        {
            LingGangExpLevelUpEffect.SetActive(false);
            LingGangExpLevelUpEffect.SetActive(true);
            FB_LingGangBase newLevelDesc = FB_LingGangBaseProvider.Instance.GetDataById(newLevel);
            FB_LingGangBase oldLevelDesc = FB_LingGangBaseProvider.Instance.GetDataById(OldLevel);
            if (newLevelDesc != null && oldLevelDesc != null)
            {
                for (int i = 0; i < AttrEffect.Length; i++)
                {
                    int oldAttrValue = oldLevelDesc.GetAttrValueList(i);
                    if (newLevelDesc.GetAttrValueList(i) - oldAttrValue > 0)
                    {
                        AttrEffect[i].SetActive(false);
                        AttrEffect[i].SetActive(true);
                    }
                }

                if (newLevelDesc.MaxLingGangPoint - oldLevelDesc.MaxLingGangPoint > 0)
                {
                    LingYuZhiNextEffectRoot.SetActive(false);
                    LingYuZhiNextEffectRoot.SetActive(true);
                }
            }
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22022);
    }

    #endregion

    #region 界面组件回调

    /// <summary>
    /// 是否能提升
    /// </summary>
    private bool CanLevelUp()
    {
        return true;
    }

    private void OnLingGangLevelUp()
    {
        if (!isAuto)
        {
            // A 0.5 s combat-power delay is set only for manual level-ups, not in auto mode.
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        }
        IsShowExpEffect = true;
        // This must run before OldLevel is reassigned below, or the old-versus-new comparison
        // inside finds no change.
        ShowExpEffect();
        if (PlayerLingGangData == null)
        {
            return;
        }
        UpdateSelectCostItem();
        OldLevel = PlayerLingGangData.LingGangLevel;
        OldExp = PlayerLingGangData.LingGangExp;
        // The new level's row becomes the animation's denominator.
        m_LingGangTable = FB_LingGangBaseProvider.Instance.GetDataById(OldLevel);
        UpdateLingGangAttr();
        UpdateRedPoint();

        UIManager.SetLabel(LingGangExpLabel, "[FBFFFF]" + Utils.GetHpString(PlayerLingGangData.LingGangExp) + "/[B8D7FF]" + Utils.GetHpString(m_LingGangTable.Exp));
        UIManager.SetLabel(LingGangLevel, "Lv." + PlayerLingGangData.LingGangLevel.ToString());
        UIManager.SetLabel(LingYuZhi, GameManager.gameManager.PlayerDataPool.AttrData.MaxLingGangValue.ToString());

        // Once no next row exists, the experience text is hidden for good.
        if (FB_LingGangBaseProvider.Instance.GetDataById(OldLevel + 1) == null)
        {
            LingGangExpLabel.gameObject.SetActive(false);
        }
    }

    private void OnClickLingGangZhiYuanBtn()
    {
        // Stores the value that Start checks to reopen this sub-panel.
        UIManager.AddCacheUIInfo(10);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int curPointSlot = GameManager.gameManager.PlayerDataPool.PetSoulStoneData.GetFirstCanLevelUp(3);
        m_petSoulStoneUILogic.ShowPanel(3, curPointSlot);
    }

    private void CloseLingGangZhiYuan()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        m_petSoulStoneUILogic.ClosePanel();
    }

    private void OnQuickLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Auto mode starts only if the selected slot's item is in the backpack; otherwise tip 2108
        // is shown.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemIDList[NQuaityID]) == 0)
        {
            MessageTipManager.ShowTips(2108);
        }
        else
        {
            isAuto = true;
            QuickLevelUpBtn.SetActive(false);
            m_cancleAutoBtn.SetActive(true);
            m_levelUpButton.isEnabled = false;
            isInit = false;
            // The coroutine waits one frame before creating the repeating timer.
            StartCoroutineManager.inst.StartCoroutine(StartAuto());
        }
    }

    public IEnumerator StartAuto()
    {
        yield return null;
        // The timer ID is kept so that OnClickAutoCancel can remove this repeating call to
        // OnLevelUpBtnOnClick.
        nTimeId = CreateAndAddTimer(0f, 0.2f, -1, false, OnLevelUpBtnOnClick);
    }

    public void OnClickAutoCancel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        isAuto = false;
        QuickLevelUpBtn.SetActive(true);
        m_cancleAutoBtn.SetActive(false);
        m_levelUpButton.isEnabled = true;
        RemoveTimer(nTimeId);
    }

    /// <summary>
    /// Matches the timer's callback signature and forwards to the parameterless handler.
    /// </summary>
    public void OnLevelUpBtnOnClick(object obj)
    {
        OnLevelUpBtnOnClick();
    }

    /// <summary>
    /// Sends one level-up request with the current slot's item. nCurIndex == -1 means the previous
    /// attempt found no stock in any slot, so it stops auto mode and shows the tip. If the selected
    /// slot is empty, it switches the selection to another stocked slot and returns without
    /// sending, so the next click or timer tick sends with the new slot.
    /// </summary>
    public void OnLevelUpBtnOnClick()
    {
        if (gameObject == null)
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (nCurIndex == -1)
        {
            if (isAuto)
            {
                OnClickAutoCancel();
            }

            MessageTipManager.ShowTips(2108);
            return;
        }
        else
        {
            nCurIndex = NQuaityID;
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemIDList[nCurIndex]) == 0)
            {
                nCurIndex = -1;
                int havingItemQuality;
                int itemCount = -1;
                int index = -1;
                // Searches from the highest index down and skips the selected slot. For example,
                // with slot 2 selected and empty, slot 1 holding 5 and slot 0 holding 3, slot 1 is
                // chosen.
                for (int i = ItemIDList.Length - 1; i >= 0; i--)
                {
                    if (i != NQuaityID)
                    {
                        itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemIDList[i]);
                        if (itemCount > 0)
                        {
                            havingItemQuality = i;
                            index = havingItemQuality;
                            nCurIndex = index;
                            break;
                        }
                    }
                }

                // If no slot has stock, nCurIndex stays -1, and the next call takes the tip path.
                if (itemCount > 0)
                {
                    // Refreshes the old selection's count before ChangeSelectItem moves NQuaityID
                    // to the new slot.
                    UpdateSelectCostItem();
                    ChangeSelectItem(index);
                }
                return;
            }
        }

        if (!CanLevelUp())
        {
            if (isAuto)
            {
                OnClickAutoCancel();
            }
            return;
        }

        // Cleared so that the count refresh after this request plays the consume effect.
        isInit = false;
        CG_LingGangLevelUp_Ask sendMsg = new CG_LingGangLevelUp_Ask();
        sendMsg.Itemid = ItemIDList[nCurIndex];
        NetworkSystem.Instance.SendMessage(sendMsg);
    }

    private void InitCostItem()
    {
        // Defaults to the highest stocked slot. A pending CurLingGangItemQuality overrides it and
        // is reset to -1, so it applies only once.
        NQuaityID = UpdateCostItem();
        nCurIndex = NQuaityID;
        int tempQuilty = GameManager.gameManager.PlayerDataPool.CurLingGangItemQuality;
        if (tempQuilty != -1)
        {
            NQuaityID = tempQuilty;
            GameManager.gameManager.PlayerDataPool.CurLingGangItemQuality = -1;
        }
        SelectItem = m_ItemList[NQuaityID];

        // Places the consume effect over the selected slot.
        m_itemDelEffectRoot.transform.localPosition = SelectItem.transform.localPosition;
        GameManager.gameManager.PlayerDataPool.ItemCtrl = SelectItem.m_Item;
        SelectItem.SetSelect(true);
    }

    public void ChangeSelectItem(int nQuilty)
    {
        ShengBingCostItem tempSBItem = m_ItemList[nQuilty];
        OnSelectItemOnClick(tempSBItem.m_Item.gameObject);
    }

    /// <summary>
    /// Redraws all three slots with their backpack counts, where red means none. It rebinds each
    /// slot's click to OnSelectItemOnClick and returns the last index with stock. For example,
    /// counts [3,0,5] give 2, and [0,0,0] give 0.
    /// </summary>
    private int UpdateCostItem()
    {
        int returnIndex = 0;
        for (int i = 0; i < m_ItemList.Count; ++i)
        {
            CItem item = new CItem();
            ShengBingCostItem target = m_ItemList[i];
            int itemId = ItemIDList[i];
            int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
            if (count > 0)
            {
                returnIndex = i;
            }
            item.ItemId = itemId;
            item.ItemCount = count;

            target.m_Item.ChangeItem(item, m_BitNum);
            string tempCount = string.Empty;
            if (count == 0)
            {
                tempCount = "[ff5d6b]";
            }
            else
            {
                tempCount = "[FBFFFF]";
            }
            tempCount += count;
            target.m_Item.SetCountLabel(tempCount);
            target.SetSelect(false);
            UIEventListener lsner = UIEventListener.Get(target.m_Item.gameObject);
            lsner.onClick = OnSelectItemOnClick;
            target.m_Item.ClearButtonClick();
        }
        return returnIndex;
    }

    /// <summary>
    /// Redraws only the selected slot's count, at index NQuaityID, then plays or suppresses the
    /// consume effect depending on isInit.
    /// </summary>
    public void UpdateSelectCostItem()
    {
        if (SelectItem != null)
        {
            int itemId = ItemIDList[NQuaityID];
            int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
            CItem item = new CItem();
            item.ItemId = itemId;
            item.ItemCount = count;

            SelectItem.m_Item.ChangeItem(item, m_BitNum);
            string tempCount = string.Empty;
            if (count == 0)
            {
                tempCount = "[ff5d6b]";
            }
            else
            {
                tempCount = "[FBFFFF]";
            }
            tempCount += count;
            SelectItem.m_Item.SetCountLabel(tempCount);

            PlayCostItemEffect();
        }
    }

    /// <summary>
    /// Deactivating and reactivating the root restarts the effect; when isInit is set, it only
    /// hides the effect and clears the flag.
    /// </summary>
    private void PlayCostItemEffect()
    {
        if (isInit)
        {
            m_itemDelEffectRoot.SetActive(false);
            isInit = false;
            return;
        }

        m_itemDelEffectRoot.SetActive(false);
        m_itemDelEffectRoot.SetActive(true);
    }

    private void OnSelectItemOnClick(GameObject child)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The listener is on the item widget, and the slot component sits on its parent.
        GameObject go = child.transform.parent.gameObject;
        if (go == null)
        {
            return;
        }
        ShengBingCostItem temp = CheckAndAddComp<ShengBingCostItem>(go, true);
        // Clicking the already-selected slot calls BtnOnClickNoneBtn on its item and does not
        // change the selection.
        if (temp == SelectItem)
        {
            SelectItem.m_Item.BtnOnClickNoneBtn();
            return;
        }

        if (SelectItem != null)
        {
            SelectItem.SetSelect(false);
        }
        SelectItem = temp;
        SelectItem.SetSelect(true);

        m_itemDelEffectRoot.transform.localPosition = SelectItem.transform.localPosition;
        // The new slot index is found by matching item IDs against ItemIDList. If nothing matches,
        // NQuaityID keeps its previous value.
        for (int i = 0; i < ItemIDList.Length; i++)
        {
            if (ItemIDList[i] == SelectItem.m_Item.Item.ItemId)
            {
                NQuaityID = i;
                break;
            }
        }

        // A higher slot gives a faster bar: 100, 400 or 1000 units per second.
        switch (NQuaityID)
        {
            case 0:
                Speed = 100;
                break;
            case 1:
                Speed = 400;
                break;
            case 2:
                Speed = 1000;
                break;
            default:
                Speed = 1000;
                break;
        }
    }

    #endregion

    #region 字段
    /// <summary>
    /// NQuaityID is the selected slot. nCurIndex is the slot the next request uses, or -1 after no
    /// slot had stock. nTimeId is the auto-mode timer.
    /// </summary>
    private int NQuaityID = -1;
    private int nCurIndex = -1;
    private int nTimeId = -1;
    #endregion 字段

    #region 属性
    /// <summary>
    /// Read live from the data pool on every access, so it always reflects the latest stored
    /// values.
    /// </summary>
    private LingGangData PlayerLingGangData
    {
        get { return GameManager.gameManager.PlayerDataPool.LingGangData; }
    }
    #endregion 属性

    #region 数据更新
    /// <summary>
    /// True while UpdateExpEffect is animating the bar.
    /// </summary>
    private bool IsShowExpEffect;

    /// <summary>
    /// UpdateOldExp is the experience currently drawn by the animation, and UpdateOldLevel is the
    /// level it last synced to.
    /// </summary>
    private long UpdateOldExp;
    private long OldExp;
    private int UpdateOldLevel;

    private PetSoulStoneUILogic m_petSoulStoneUILogic;

    /// <summary>
    /// Set by the item-cost handler and cleared by the first animated frame that has no level-up.
    /// </summary>
    private bool IsCostItem;

    private GameObject m_levelPanel;
    private GameObject m_lingGangZhiYuanRedPoint;
    private GameObject RightPanel;

    /// <summary>
    /// Slot currently highlighted; it stays null until InitCostItem runs.
    /// </summary>
    private ShengBingCostItem SelectItem;
    #endregion

}
