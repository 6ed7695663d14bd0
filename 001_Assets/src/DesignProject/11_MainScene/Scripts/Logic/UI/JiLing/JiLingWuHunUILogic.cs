/*
 * Drives a two-tab upgrade screen: a level-up tab that shows the current level and base attributes
 * with their next-level gains, and a second tab with five special attribute slots that unlock in
 * order and fill toward 100%. Awake allocates the widget arrays, binds them to fixed indices of
 * the prefab's AttributeList, then calls InitPanel. InitPanel is the single refresh path: it
 * re-reads JiLingData and redraws the tab toggle, cost lines, level label, fire icons and
 * attribute rows. The action buttons send CG_JiLingWuHunLevelUp with type 1 or 2 and change
 * nothing locally. When Event_JiLingWuHunLevelUpSuccess is raised, the handler plays effects for
 * the selected tab and calls InitPanel again. The affordability flags set during InitExpend decide
 * whether a click sends at once, shows a tip, or asks for confirmation first.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class JiLingWuHunUILogic : ComponentBase
{
    /// <summary>
    /// Read through to the player data pool on every access, so it always gives the current data
    /// rather than a value cached when the panel opened.
    /// </summary>
    private JiLingData JiLingData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.JiLingData;
        }
    }
    private UILabel m_lblLeftLevelLabel;

    private GameObject[] m_arrUnlockFireRoot;

    private GameObject[] m_arrLockFireRoot;

    private UISprite m_Centre;

    private GameObject m_StepUpPanel;

    private GameObject m_StepUpOpen;

    private GameObject m_StepUpClose;

    private GameObject[] m_arrArrows;

    private UILabel[] m_arrCurBaseAttrName;

    private UILabel[] m_arrCurBaseAttrValue;

    private UILabel[] m_arrBaseAttrAddValue;

    private GameObject[] m_arrEffectRoot;

    private GameObject m_NingHunPanel;

    private GameObject m_NingHunOpen;

    private GameObject m_NingHunClose;

    private UILabel[] m_arrSpecialAttrName;

    private UILabel[] m_arrSpecialAttrValue;

    private UILabel[] m_arrSpecialAttrPersent;

    private GameObject[] m_arrSpecialEffectRoot;

    private GameObject m_LvUpRedPoint;

    private GameObject m_NingHunRedPoint;

    private GameObject m_LvUpPanelRedPoint;

    private GameObject m_NingHunPanelRedPoint;

    private UILabel m_lblFenShenCost;

    private UILabel m_lblBenTiCost;

    private UISprite m_sptMoneyIcon;

    private UISprite m_sptMoneyIcon_BenTi;

    private GameObject m_IsMax;

    private GameObject m_Expend;

    private UILabel m_attrTitle;

    private UIButton m_btnStepUp;

    private UIButton m_btnNingHun;

    private UIButton m_btnStepUpAdd;

    private UIButton m_btnNingHunAdd;

    private UIButton m_btnOpenStepUp;

    private UIButton m_btnOpenNingHun;

    /// <summary>
    /// False shows the level-up tab and true shows the special-attribute tab; InitRightPanel and
    /// InitExpend both branch on it.
    /// </summary>
    private bool m_IsNingHunPanelShow = false;

    /// <summary>
    /// One entry per unlocked special slot, in hundredths of a percent: 10000 is shown as 100% and
    /// 4550 as 45.5%. InitPanel points it at the data pool's list.
    /// </summary>
    private List<int> m_WuHunAttrList;

    /// <summary>
    /// 1 for the level-up tab, 2 for the special tab; it is set only by tab clicks and picks which
    /// success handler runs.
    /// </summary>
    private int m_curSelectPanelIndex = 1;

    /// <summary>
    /// Set only in InitProperties, then compared with the live level in OnStepUpSuccess to decide
    /// whether the level-up effects play.
    /// </summary>
    private int m_OldLevel;

    private int m_OldUnlockCount;

    /// <summary>
    /// Hex colour strings, assigned in InitProperties and turned into colours by
    /// Utils.GetColorByString in SetAttrColor.
    /// </summary>
    private string COLOR_LOCK;

    private string COLOR_WHITE;

    private string COLOR_BLUE;

    private string COLOR_PURPLE;

    private string COLOR_ORANGE;

    private string COLOR_RED;

    /// <summary>
    /// True when the first currency alone covers the current cost. InitExpend sets it, and the
    /// button handlers read it first.
    /// </summary>
    private bool m_IsCostEnough;

    /// <summary>
    /// True when the second currency covers what the first one lacks. It is only consulted when
    /// m_IsCostEnough is false.
    /// </summary>
    private bool m_IsBenTiCostEnough;

    /// <summary>
    /// Level-up table row for the current level, or row 1 while the level is still 0 (see
    /// InitPanel).
    /// </summary>
    private FB_JiLingWuHunLevelUp m_LevelData;

    private FB_JiLingWuHunNingHun m_NingHunData;

    private UICommonTitle m_title;

    private GameObject m_shengJiEffectRoot;

    /// <summary>
    /// The order is required: InitProperties creates the arrays that InitAttrbutes fills, and
    /// InitPanel reads those bound widgets. OnEnable is called directly so the success listener is
    /// registered from Awake.
    /// </summary>
    public override void Awake()
    {
        InitProperties();

        InitAttrbutes();

        InitPanel();

        OnEnable();
    }

    public override void OnEnable()
    {
        // Paired with the UnRegisterEvent in OnDisable, so the panel only reacts to upgrade
        // results while it is enabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_JiLingWuHunLevelUpSuccess, OnWuHunTrainSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JiLingWuHunLevelUpSuccess, OnWuHunTrainSuccess);
        // Clears every effect spawned by FireEffectNingHun and FireEffectStepUp, since both use
        // this group name.
        EffectManager.Instance.RemoveByGroupName("uieffect_jilingwuhun");
    }

    private void InitProperties()
    {
        m_IsNingHunPanelShow = false;

        // Reuses the existing list on a second run instead of allocating a new one.
        if (m_WuHunAttrList == null)
        {
            m_WuHunAttrList = new List<int>();
        }
        else
        {
            m_WuHunAttrList.Clear();
        }
        COLOR_LOCK = "949BA7";
        COLOR_WHITE = "FFFFFF";
        COLOR_BLUE = "53C7FF";
        COLOR_PURPLE = "FC70FF";
        COLOR_ORANGE = "FAB76A";
        COLOR_RED = "FF5D6B";

        m_OldLevel = JiLingData.WuHunLevel;

        // Both flags start as affordable; InitExpend, which runs inside InitPanel during Awake,
        // replaces them with real values.
        m_IsCostEnough = true;

        m_IsBenTiCostEnough = true;

        // Five fire slots, one per special attribute slot. The four base rows are row 0 for the
        // level plus up to three attributes.
        m_arrUnlockFireRoot = new GameObject[5];
        m_arrLockFireRoot = new GameObject[5];

        m_arrArrows = new GameObject[4];

        m_arrCurBaseAttrName = new UILabel[4];
        m_arrCurBaseAttrValue = new UILabel[4];
        m_arrBaseAttrAddValue = new UILabel[4];

        m_arrEffectRoot = new GameObject[4];

        m_arrSpecialAttrName = new UILabel[5];
        m_arrSpecialAttrValue = new UILabel[5];
        m_arrSpecialAttrPersent = new UILabel[5];

        m_arrSpecialEffectRoot = new GameObject[5];
    }


    private void InitAttrbutes()
    {
        // Binds widgets by fixed positions in the AttributeList; indices 4 and 5 are skipped. If
        // the list is missing, the method returns and leaves every widget unbound.
        AttributeList attrbuteList = GetAttrList();
        if (attrbuteList == null)
        {
            return;
        }

        List<GameObject> attriData = attrbuteList.m_lstGameObj;

        m_lblLeftLevelLabel = attriData[0].GetComponent<UILabel>();
        // The loop count comes from the children of entry 1, but entry 2 is indexed with the same
        // i. Both parents need the same child count, and no more than five.
        for (int i = 0; i < attriData[1].transform.childCount; i++)
        {
            m_arrUnlockFireRoot[i] = attriData[1].transform.GetChild(i).gameObject;
            m_arrLockFireRoot[i] = attriData[2].transform.GetChild(i).gameObject;

        }
        m_Centre = attriData[3].GetComponent<UISprite>();

        m_StepUpPanel = attriData[6];
        m_StepUpOpen = attriData[7];
        m_StepUpClose = attriData[8];
        // Each name label's first child is its value label, and each gain label's first child is
        // its arrow. Entries 10 and 11 must have at least as many children as entry 9, which has
        // at most four.
        for (int i = 0; i < attriData[9].transform.childCount; i++)
        {
            m_arrCurBaseAttrName[i] = attriData[9].transform.GetChild(i).GetComponent<UILabel>();
            m_arrCurBaseAttrValue[i] = m_arrCurBaseAttrName[i].transform.GetChild(0).GetComponent<UILabel>();
            m_arrBaseAttrAddValue[i] = attriData[10].transform.GetChild(i).GetComponent<UILabel>();
            m_arrArrows[i] = m_arrBaseAttrAddValue[i].transform.GetChild(0).gameObject;
            m_arrEffectRoot[i] = attriData[11].transform.GetChild(i).gameObject;
        }

        m_NingHunPanel = attriData[12];
        m_NingHunOpen = attriData[13];
        m_NingHunClose = attriData[14];
        for (int i = 0; i < attriData[15].transform.childCount; i++)
        {
            m_arrSpecialAttrName[i] = attriData[15].transform.GetChild(i).GetComponent<UILabel>();
            m_arrSpecialAttrValue[i] = attriData[16].transform.GetChild(i).GetComponent<UILabel>();
            m_arrSpecialAttrPersent[i] = attriData[17].transform.GetChild(i).GetComponent<UILabel>();
            m_arrSpecialEffectRoot[i] = attriData[18].transform.GetChild(i).gameObject;
        }

        m_lblFenShenCost = attriData[19].GetComponent<UILabel>();

        m_lblBenTiCost = attriData[20].GetComponent<UILabel>();

        m_sptMoneyIcon = attriData[21].GetComponent<UISprite>();

        m_sptMoneyIcon_BenTi = attriData[22].GetComponent<UISprite>();

        m_title = CheckAndAddComp<UICommonTitle>(attriData[23]);
        m_title.Init(616, true, false, (MONEYTYPE)2, (MONEYTYPE)21, (MONEYTYPE)1, (MONEYTYPE)(-1));

        m_shengJiEffectRoot = attriData[24];

        m_IsMax = attriData[25];

        m_LvUpRedPoint = attriData[26];
        m_NingHunRedPoint = attriData[27];

        m_LvUpPanelRedPoint = attriData[28];
        m_NingHunPanelRedPoint = attriData[29];

        m_Expend = attriData[30];

        // The attribute list title label, rewritten by OnChangePanelBtnClick when the tab changes.
        m_attrTitle = attrbuteList.m_lstLabel[0];

        // Button slots 0 and 2 to 5 are used: 0 opens the attribute tips, 2 and 3 are the tabs,
        // and 4 and 5 are the level-up and special-upgrade actions.
        List<UIButton> btnData = attrbuteList.m_lstUIButton;
        m_btnStepUp = btnData[2];
        m_btnNingHun = btnData[3];
        m_btnStepUpAdd = btnData[4];
        m_btnNingHunAdd = btnData[5];
        btnData[0].onClick.Add(new EventDelegate(OnAttrShowBtnClick));
        // UIEventListener passes the clicked GameObject, which OnChangePanelBtnClick compares with
        // m_StepUpClose and m_NingHunClose; any other object does nothing.
        UIEventListener.Get(m_btnStepUp.gameObject).onClick = OnChangePanelBtnClick;
        UIEventListener.Get(m_btnNingHun.gameObject).onClick = OnChangePanelBtnClick;

        m_btnStepUpAdd.onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        m_btnNingHunAdd.onClick.Add(new EventDelegate(OnNingHunBtnClick));
    }



    private void InitPanel()
    {
        // Level 0 has no row of its own, so row 1 is used. InitStepUp and InitExpend read
        // m_LevelData without a null check.
        m_LevelData = FB_JiLingWuHunLevelUpProvider.Instance.GetDataById(JiLingData.WuHunLevel == 0 ? 1 : JiLingData.WuHunLevel);
        m_WuHunAttrList = JiLingData.WuHunAttrList;


        // InitRightPanel runs InitExpend, so the cost labels and affordability flags are current
        // before any button click reads them.
        InitRightPanel();

        InitLeft();

        InitAttr();

        // The same two checks light a red point on each tab and again inside each panel.
        m_LvUpRedPoint.SetActive(JiLingData.CheckWuHunLvUpRedPoint());
        m_NingHunRedPoint.SetActive(JiLingData.CheckWuHunNingHunRedPoint());

        m_LvUpPanelRedPoint.SetActive(JiLingData.CheckWuHunLvUpRedPoint());
        m_NingHunPanelRedPoint.SetActive(JiLingData.CheckWuHunNingHunRedPoint());
    }


    private void InitRightPanel()
    {
        // Each tab has an Open look, shown while it is selected, and a Close look that acts as its
        // clickable tab. For example, with the flag false the level-up panel, its Open look and
        // its action button are shown, and only the special tab's Close look is active.
        m_StepUpPanel.SetActive(!m_IsNingHunPanelShow);
        m_StepUpOpen.SetActive(!m_IsNingHunPanelShow);
        m_StepUpClose.SetActive(m_IsNingHunPanelShow);
        m_btnStepUpAdd.gameObject.SetActive(!m_IsNingHunPanelShow);

        m_NingHunPanel.SetActive(m_IsNingHunPanelShow);
        m_NingHunOpen.SetActive(m_IsNingHunPanelShow);
        m_NingHunClose.SetActive(!m_IsNingHunPanelShow);
        m_btnNingHunAdd.gameObject.SetActive(m_IsNingHunPanelShow);
        InitExpend();
    }


    /// <summary>
    /// Shows "Lv." followed by the raw level, so a new character reads "Lv.0".
    /// </summary>
    private void InitLeft()
    {
        int level = JiLingData.WuHunLevel;

        UIManager.SetLabel(m_lblLeftLevelLabel, "Lv." + level.ToString());

        SetFireActive();
    }

    /// <summary>
    /// Turns every lock fire on. InitLeft runs before InitAttr, and InitFireLight inside InitAttr
    /// then sets the final lit or locked state.
    /// </summary>
    private void SetFireActive()
    {
        for (int i = 0; i < m_arrLockFireRoot.Length; i++)
        {
            m_arrLockFireRoot[i].SetActive(true);
        }
    }

    private void InitAttr()
    {
        InitNingHun();
        InitStepUp();
    }

    /// <summary>
    /// Fills the locked slots (index from the unlocked count up to 4) with a preview from table row
    /// i+1. The value is DefaultVaule * AttrValue / 10000, so 2000 and 500 give 100. The unlocked
    /// slots are filled afterwards.
    /// </summary>
    private void InitNingHun()
    {
        int unLockCount = m_WuHunAttrList.Count;

        FB_JiLingWuHunNingHun data;
        var lockStr = StrDictionary.GetClientDictionaryString(2040203);
        for (int i = unLockCount; i < m_arrSpecialAttrName.Length; i++)
        {
            data = FB_JiLingWuHunNingHunProvider.Instance.GetDataById(i + 1);
            if (data != null)
            {
                UIManager.SetLabel(m_arrSpecialAttrName[i], UIManager.GetAttrNameById(data.AttrId));
                UIManager.SetLabel(m_arrSpecialAttrValue[i], UIManager.GetAttrValueTxt(data.DefaultVaule * data.AttrValue / 10000, (EPropertyType)data.AttrId));
                // Locked rows show the localized lock text in brackets where unlocked rows show a
                // percentage.
                UIManager.SetLabel(m_arrSpecialAttrPersent[i], string.Format("({0})", lockStr));

                SetAttrColor(i, COLOR_LOCK);
            }
        }

        InitUnLockAttr();
    }

    /// <summary>
    /// For each unlocked slot i, row i+1 supplies the attribute. The value shown is AttrValue
    /// scaled by the slot's share, so AttrValue 500 at 5000 (50%) shows 250.
    /// </summary>
    private void InitUnLockAttr()
    {
        int floatValue;
        FB_JiLingWuHunNingHun data;
        for (int i = 0; i < m_WuHunAttrList.Count; i++)
        {
            data = FB_JiLingWuHunNingHunProvider.Instance.GetDataById(i + 1);
            if (data != null)
            {
                // Whole-percent value from integer division, used only to pick the colour band:
                // 4550 gives 45.
                floatValue = m_WuHunAttrList[i] / 100;
                UIManager.SetLabel(m_arrSpecialAttrName[i], UIManager.GetAttrNameById(data.AttrId));
                UIManager.SetLabel(m_arrSpecialAttrValue[i], UIManager.GetAttrValueTxt(data.AttrValue * m_WuHunAttrList[i] / 10000, (EPropertyType)data.AttrId));
                // Float division keeps the fraction for the text, so 4550 shows "(45.5%)".
                UIManager.SetLabel(m_arrSpecialAttrPersent[i], string.Format("({0}%)", m_WuHunAttrList[i] / 100f));

                // Bands: above 0 and below 20 white, 20–39 blue, 40–59 purple, 60–79 orange,
                // 80–100 red. A value below 100 gives 0 and matches no band, so that row keeps
                // whatever colour it had before.
                if (floatValue < 20 && floatValue > 0)
                {
                    SetAttrColor(i, this.COLOR_WHITE);
                }

                if (floatValue < 40 && floatValue >= 20)
                {
                    SetAttrColor(i, COLOR_BLUE);
                }

                if (floatValue < 60 && floatValue >= 40)
                {
                    SetAttrColor(i, COLOR_PURPLE);
                }

                if (floatValue < 80 && floatValue >= 60)
                {
                    SetAttrColor(i, COLOR_ORANGE);
                }

                if (floatValue <= 100 && floatValue >= 80)
                {
                    SetAttrColor(i, COLOR_RED);
                }
            }
        }

        InitFireLight();
    }

    /// <summary>
    /// Slots below the unlocked count show the lit fire and the rest show the lock fire; the two
    /// objects of each slot are always set opposite to each other.
    /// </summary>
    private void InitFireLight()
    {
        for (int i = 0; i < m_arrUnlockFireRoot.Length; i++)
        {
            if (i < m_WuHunAttrList.Count)
            {
                m_arrLockFireRoot[i].SetActive(false);
                m_arrUnlockFireRoot[i].SetActive(true);
            }
            else
            {
                m_arrLockFireRoot[i].SetActive(true);
                m_arrUnlockFireRoot[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Name, value and percent labels of one slot always share a colour.
    /// </summary>
    private void SetAttrColor(int index, string color)
    {
        m_arrSpecialAttrName[index].color = Utils.GetColorByString(color);
        m_arrSpecialAttrValue[index].color = Utils.GetColorByString(color);
        m_arrSpecialAttrPersent[index].color = Utils.GetColorByString(color);
    }

    /// <summary>
    /// Row 0 of the base list shows the level and rows 1 onward show m_LevelData's attributes. The
    /// gain column is shown only when there is a next row and the level is above 0.
    /// </summary>
    private void InitStepUp()
    {
        UIManager.SetLabel(m_arrCurBaseAttrValue[0], JiLingData.WuHunLevel.ToString());

        // The next row is looked up by Id + 1. A null result is treated as max level, and the gain
        // column is hidden.
        FB_JiLingWuHunLevelUp nextData = FB_JiLingWuHunLevelUpProvider.Instance.GetDataById(m_LevelData.Id + 1);

        if (nextData == null || JiLingData.WuHunLevel == 0)
        {
            // In that case row 0 shows the row Id rather than the level, so at level 0 it reads
            // row 1's Id.
            UIManager.SetLabel(m_arrCurBaseAttrValue[0], m_LevelData.Id.ToString());
            for (int i = 0; i < m_arrBaseAttrAddValue.Length; i++)
            {
                m_arrBaseAttrAddValue[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < m_arrBaseAttrAddValue.Length; i++)
            {
                m_arrBaseAttrAddValue[i].gameObject.SetActive(true);
            }
            UIManager.SetLabel(m_arrBaseAttrAddValue[0], nextData.Id.ToString());
        }

        // The row index i is one ahead of the table index i-1 because row 0 holds the level. The
        // arrays have length 4, so at most three table attributes fit.
        for (int i = 1; i <= m_LevelData.AttrIDListLength; i++)
        {
            UIManager.SetLabel(m_arrCurBaseAttrName[i], UIManager.GetAttrNameById(m_LevelData.GetAttrIDList(i - 1)) + ":");

            UIManager.SetLabel(m_arrCurBaseAttrValue[i], UIManager.GetAttrValueTxt(m_LevelData.GetAttrValueList(i - 1), (EPropertyType)m_LevelData.GetAttrIDList(i - 1)));

            if (nextData == null || JiLingData.WuHunLevel == 0)
            {
                UIManager.SetLabel(m_arrBaseAttrAddValue[i], string.Empty);
            }
            else
            {
                // The gain is the next row's value minus the current one: 120 then 150 shows
                // "+30".
                UIManager.SetLabel(m_arrBaseAttrAddValue[i], "+" + (nextData.GetAttrValueList(i - 1) - m_LevelData.GetAttrValueList(i - 1)));
            }

        }
    }

    /// <summary>
    /// Fills the two cost lines and sets the affordability flags for whichever tab is shown. When
    /// the first currency is short, the second line shows the shortfall the second currency must
    /// cover.
    /// </summary>
    private void InitExpend()
    {
        long haveValue;
        //先扣分神模式数据，然后再扣本体
        long benTiValue;
        // The special-tab cost uses the row numbered by the unlocked count, or row 1 when nothing
        // is unlocked yet.
        int dataId = JiLingData.WuHunAttrList.Count == 0 ? 1 : JiLingData.WuHunAttrList.Count;
        FB_JiLingWuHunNingHun ningHunData = FB_JiLingWuHunNingHunProvider.Instance.GetDataById(dataId);
        bool iSLack;
        string haveValueColorStr;
        string benTiValueColorStr;

        if (m_IsNingHunPanelShow)
        {
            haveValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(ningHunData.CostType);
            benTiValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(ningHunData.RealityCostType);

            UIManager.SetSprite(m_sptMoneyIcon, Utils.GetMoneyIcon((MONEYTYPE)ningHunData.RealityCostType));
            UIManager.SetSprite(m_sptMoneyIcon_BenTi, Utils.GetMoneyIcon((MONEYTYPE)ningHunData.RealityCostType));

            // Example: cost 1000 with 600 of the first currency leaves 400. With 300 of the second
            // currency both flags are false; with 500, m_IsBenTiCostEnough is true.
            iSLack = haveValue < ningHunData.CostValue;
            if (iSLack)
            {
                m_IsCostEnough = false;

                // Quality colour 5 marks an amount that falls short and colour 1 one that is
                // enough. The trailing [-] in the format closes the NGUI colour tag.
                haveValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], Utils.GetExpString(haveValue));
                if (benTiValue < (ningHunData.CostValue - haveValue))
                {
                    m_IsBenTiCostEnough = false;
                    benTiValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], Utils.GetExpString(benTiValue));
                }
                else
                {
                    m_IsBenTiCostEnough = true;
                    benTiValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], Utils.GetExpString(benTiValue));
                }

                UIManager.SetLabel(m_lblBenTiCost, string.Format("{0}{1}/{2}[-]", benTiValueColorStr, "[FBFFFF]", Utils.GetExpString(ningHunData.CostValue - haveValue)));

            }
            else
            {
                m_IsCostEnough = true;
                haveValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], Utils.GetExpString(haveValue));
            }

            // The second-currency line is visible only when the first currency falls short.
            m_lblBenTiCost.transform.parent.gameObject.SetActive(iSLack);

            UIManager.SetLabel(m_lblFenShenCost, string.Format("{0}{1}/{2}[-]", haveValueColorStr, "[FBFFFF]", Utils.GetExpString(ningHunData.CostValue)));

            // The special tab counts as maxed only when all five slots are unlocked and the fifth
            // holds 10000 (100%).
            if (JiLingData.WuHunAttrList.Count == 5 && JiLingData.WuHunAttrList[4] == 10000)
            {
                m_Expend.SetActive(false);
                m_IsMax.SetActive(true);
            }
            else
            {
                m_Expend.SetActive(true);
                m_IsMax.SetActive(false);
            }
        }
        else
        {
            // Level 0 prices row 1 and any other level prices Id + 1. A missing row means max
            // level; the costs are then not redrawn and both flags keep their previous values.
            FB_JiLingWuHunLevelUp nextData = FB_JiLingWuHunLevelUpProvider.Instance.GetDataById(JiLingData.WuHunLevel == 0 ? 1 : m_LevelData.Id + 1);

            if (nextData == null)
            {
                m_Expend.SetActive(false);
                m_IsMax.SetActive(true);
            }
            else
            {
                m_Expend.SetActive(true);
                m_IsMax.SetActive(false);

                haveValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(nextData.CostType);
                benTiValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(nextData.RealityCostType);

                UIManager.SetSprite(m_sptMoneyIcon, Utils.GetMoneyIcon((MONEYTYPE)nextData.RealityCostType));
                UIManager.SetSprite(m_sptMoneyIcon_BenTi, Utils.GetMoneyIcon((MONEYTYPE)nextData.RealityCostType));

                iSLack = haveValue < nextData.CostValue;
                if (iSLack)
                {
                    m_IsCostEnough = false;

                    haveValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], Utils.GetExpString(haveValue));
                    if (benTiValue < (nextData.CostValue - haveValue))
                    {
                        m_IsBenTiCostEnough = false;
                        benTiValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], Utils.GetExpString(benTiValue));
                    }
                    else
                    {
                        m_IsBenTiCostEnough = true;
                        benTiValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], Utils.GetExpString(benTiValue));
                    }

                    UIManager.SetLabel(m_lblBenTiCost, string.Format("{0}{1}/{2}[-]", benTiValueColorStr, "[FBFFFF]", Utils.GetExpString(nextData.CostValue - haveValue)));

                }
                else
                {
                    m_IsCostEnough = true;
                    haveValueColorStr = ChatTool.SetTextColor(ColorManager.ItemQualityColor[1], Utils.GetExpString(haveValue));
                }

                m_lblBenTiCost.transform.parent.gameObject.SetActive(iSLack);

                UIManager.SetLabel(m_lblFenShenCost, string.Format("{0}{1}/{2}[-]", haveValueColorStr, "[FBFFFF]", Utils.GetExpString(nextData.CostValue)));
            }
        }
        
    }

    /// <summary>
    /// Dispatches on the last clicked tab index, not on m_IsNingHunPanelShow.
    /// </summary>
    private void OnWuHunTrainSuccess()
    {
        if (m_curSelectPanelIndex == 1)
        {
            OnStepUpSuccess();
        }
        else if (m_curSelectPanelIndex == 2)
        {
            OnNingHunUpSuccess();
        }

    }

    private void OnNingHunUpSuccess()
    {

        // A count change between the stored list and the live list means a slot was unlocked, and
        // the newest slot is Count - 1, whose fire is lit at once.
        if (m_WuHunAttrList.Count != JiLingData.WuHunAttrList.Count)
        {
            m_arrUnlockFireRoot[JiLingData.WuHunAttrList.Count - 1].gameObject.SetActive(true);
            m_arrLockFireRoot[JiLingData.WuHunAttrList.Count - 1].gameObject.SetActive(false);

        }

        // Effects are spawned before InitPanel redraws the rows.
        FireEffectNingHun();

        // Forces the special tab to stay selected after the redraw; OnStepUpSuccess does the same
        // for the level-up tab.
        m_IsNingHunPanelShow = true;

        m_WuHunAttrList = JiLingData.WuHunAttrList;

        InitPanel();

    }

    private void OnStepUpSuccess()
    {
        // The level-up effects play only when the level is above the one captured in
        // InitProperties.
        if (m_OldLevel < JiLingData.WuHunLevel)
        {
            FireEffectStepUp();
        }

        m_IsNingHunPanelShow = false;

        InitPanel();

    }

    /// <summary>
    /// Spawns the rising-attribute effect on every unlocked slot that has not reached 100%. The
    /// integer check means 9950 (99) gets the effect and 10000 does not.
    /// </summary>
    private void FireEffectNingHun()
    {
        for (int i = 0; i < JiLingData.WuHunAttrList.Count; i++)
        {
            if (JiLingData.WuHunAttrList[i]/ 100 != 100)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01_tip",
                m_arrSpecialEffectRoot[i], 0, "uieffect_jilingwuhun");
            }
        }
    }

    /// <summary>
    /// Each of the four base rows gets the attribute effect, and one level-up effect spawns on its
    /// own root; all share the group cleared in OnDisable.
    /// </summary>
    private void FireEffectStepUp()
    {
        for (int i = 0; i < m_arrEffectRoot.Length; i++)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01_tip",
                m_arrEffectRoot[i], 0, "uieffect_jilingwuhun");
        }
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZC_zfshengji_01_tip",
            m_shengJiEffectRoot, -1, "uieffect_jilingwuhun");
    }

    private void OnChangePanelBtnClick(GameObject go)
    {

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Only the hidden tab's Close object can match here. The index and title are set before
        // SwitchPanel checks whether that object is active.
        if (go == m_StepUpClose)
        {
            m_curSelectPanelIndex = 1;
            SwitchPanel(m_StepUpClose);
            m_attrTitle.text = StrDictionary.GetClientDictionaryString(30050040);
        }

        if (go == m_NingHunClose)
        {
            m_curSelectPanelIndex = 2;
            SwitchPanel(m_NingHunClose);
            m_attrTitle.text = StrDictionary.GetClientDictionaryString(30050041);
        }
    }

    /// <summary>
    /// Ignores inactive objects, then flips the tab flag and redraws. While the level-up tab is
    /// shown (flag false), only m_NingHunClose is active, so the flip always lands on the other
    /// tab.
    /// </summary>
    private void SwitchPanel(GameObject go)
    {
        if (!go.activeSelf)
        {
            return;
        }
        m_IsNingHunPanelShow = !m_IsNingHunPanelShow;
        InitPanel();
    }

    /// <summary>
    /// Builds the total attribute tip: the current level row's attributes plus every unlocked
    /// special slot scaled by its share, with values summed per attribute ID. For example, 100 from
    /// the level plus 500 × 5000 / 10000 = 250 from a slot gives 350.
    /// </summary>
    private void OnAttrShowBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        Dictionary<int, int> totalAttrDic = new Dictionary<int, int>();

        // The raw level is used here, with no 0-to-1 mapping; if no row is found, only the special
        // slots are counted.
        FB_JiLingWuHunLevelUp stepUpData = FB_JiLingWuHunLevelUpProvider.Instance.GetDataById(JiLingData.WuHunLevel);

        if (stepUpData != null)
        {
            for (int i = 0; i < stepUpData.AttrIDListLength; i++)
            {
                // Negative attribute IDs are skipped as empty entries.
                if (stepUpData.GetAttrIDList(i) >= 0 )
                {
                    if (!totalAttrDic.ContainsKey(stepUpData.GetAttrIDList(i)))
                    {
                        totalAttrDic.Add(stepUpData.GetAttrIDList(i), stepUpData.GetAttrValueList(i));
                    }
                    else
                    {
                        totalAttrDic[stepUpData.GetAttrIDList(i)] += stepUpData.GetAttrValueList(i);
                    }
                }
            }
        }

        for (int i = 0; i < m_WuHunAttrList.Count; i++)
        {
            FB_JiLingWuHunNingHun ningHunData = FB_JiLingWuHunNingHunProvider.Instance.GetDataById(i + 1);

            if (ningHunData != null)
            {
                if (!totalAttrDic.ContainsKey(ningHunData.AttrId))
                {
                    totalAttrDic.Add(ningHunData.AttrId, ningHunData.AttrValue * m_WuHunAttrList[i] / 10000);
                }
                else
                {
                    totalAttrDic[ningHunData.AttrId] += ningHunData.AttrValue * m_WuHunAttrList[i] / 10000;
                }
            }
        }

        // Keys and values are copied into parallel lists in the dictionary's enumeration order,
        // which is the form ShowAttrTips takes.
        List<int> typeList = new List<int>();
        typeList.AddRange(totalAttrDic.Keys);
        List<long> valueList = new List<long>();
        for (int i = 0; i < typeList.Count; i++)
        {
            valueList.Add(totalAttrDic[typeList[i]]);
        }

        var attrTips = StrDictionary.GetClientDictionaryString(2030153);
        Singleton<TipsManager>.Instance.ShowAttrTips(new Vector3(-275, -130, 0), typeList, valueList, attrTips);
    }

    /// <summary>
    /// Three outcomes: the first currency is enough, so it sends; the second currency also falls
    /// short, so it shows a tip and sends nothing; otherwise it asks for confirmation unless the
    /// stored skip flag is set.
    /// </summary>
    private void OnLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        bool isCustomed = GameManager.gameManager.PlayerDataPool.JilLingWuHunLevelUpIsCheck;
        if (m_IsCostEnough)
        {
            SendLevelUpMessage();
        }
        else if (!m_IsBenTiCostEnough)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(30050101));
        }else
        {
            if (isCustomed)
            {
                SendLevelUpMessage();
            }
            else
            {
                string strCotent = StrDictionary.GetClientDictionaryString(30050201);
                string strCancel = StrDictionary.GetClientDictionaryString(11415);

                // Only OK has a callback; cancelling closes the box without sending.
                MessageBoxLogic.OpenOptionOkCancelBox(strCotent,
                    StrDictionary.GetClientDictionaryString(2010013), SetIsLevelUpEnough, null, strCancel, alignment: NGUIText.Alignment.Center, customOk: StrDictionary.GetClientDictionaryString(2010014));
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

            }
        }
    }

    /// <summary>
    /// The dialog's option state, when given, is stored as the skip flag that OnLevelUpBtnClick and
    /// OnNingHunBtnClick read. The request is sent whether or not a value came back.
    /// </summary>
    void SetIsLevelUpEnough(object vObj)
    {
        if (vObj != null)
        {
            bool customed = System.Convert.ToBoolean(vObj);
            GameManager.gameManager.PlayerDataPool.JilLingWuHunLevelUpIsCheck = customed;
        }
        SendLevelUpMessage();
    }

    /// <summary>
    /// Type 1 asks for a level-up. The panel refreshes only when the success event arrives, not
    /// here.
    /// </summary>
    private void SendLevelUpMessage()
    {
        CG_JiLingWuHunLevelUp levelUpData = new CG_JiLingWuHunLevelUp();
        levelUpData.type = 1;
        NetWorkHelper.Instance.SendMessage(levelUpData);

    }

    /// <summary>
    /// Same three-way decision as OnLevelUpBtnClick, with its own tip and dialog strings but the
    /// same skip flag.
    /// </summary>
    private void OnNingHunBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        bool isCustomed = GameManager.gameManager.PlayerDataPool.JilLingWuHunLevelUpIsCheck;
        if (m_IsCostEnough)
        {
            SendNingHunMessage();
        }
        else if (!m_IsBenTiCostEnough)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(30050102));
        }
        else
        {
            if (isCustomed)
            {
                SendNingHunMessage();
            }
            else
            {
                string strCotent = StrDictionary.GetClientDictionaryString(30050202);
                string strCancel = StrDictionary.GetClientDictionaryString(11415);

                MessageBoxLogic.OpenOptionOkCancelBox(strCotent,
                    StrDictionary.GetClientDictionaryString(2010013), SetIsNingHunEnough, null, strCancel, alignment: NGUIText.Alignment.Center, customOk: StrDictionary.GetClientDictionaryString(2010014));
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            }
        }
    }

    void SetIsNingHunEnough(object vObj)
    {
        if (vObj != null)
        {
            bool customed = System.Convert.ToBoolean(vObj);
            GameManager.gameManager.PlayerDataPool.JilLingWuHunLevelUpIsCheck = customed;
        }
        SendNingHunMessage();
    }

    /// <summary>
    /// Same message class as the level-up request, with type 2 for the special upgrade.
    /// </summary>
    private void SendNingHunMessage()
    {
        CG_JiLingWuHunLevelUp levelUpData = new CG_JiLingWuHunLevelUp();
        levelUpData.type = 2;
        NetWorkHelper.Instance.SendMessage(levelUpData);
    }
}
