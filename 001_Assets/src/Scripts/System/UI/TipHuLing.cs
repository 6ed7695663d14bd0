/*
 * Drives a two-sided level-up panel: the left side follows HuLingGongLevel and LINGGONG money, the
 * right follows HuLingYuLevel and LINGYU money. Each side shows a level row plus up to two
 * attribute rows with current and next values from FB_HuLingBaseProvider. Awake binds the
 * AttributeList slots and buttons, draws both sides and registers for money and level-up events. A
 * button press checks the affordability flag set by the last money refresh and, if enough, sends a
 * CG_EquipGhost_Ask; the level-up event redraws only the side named by its bool and plays effects
 * under one group name, so OnDisable can remove them together.
 */
using UnityEngine;
using System.Text;
using Shark;

public class TipHuLing : ComponentBase
{
    //特效Group
    private string EFFECT_UP_WS = "EFFECT_TIPHULING";
    //左侧三行属性的Name
    private UILabel[] m_LeftNames;
    //左侧三行属性的当前值
    private UILabel[] m_LeftCurAttrs;
    //左侧三行属性的提升值
    private UILabel[] m_LeftNextAttrs;
    //左侧三行属性的Icon
    private GameObject[] m_LeftArrows;
    //左侧三行属性的PraticalRoot 
    private GameObject[] m_LeftEffectRoots;
    //灵宫升级特效挂点
    private GameObject m_LingGongEffectRoot;
    //灵宫升级所需消耗
    private UILabel m_LeftCost;
    //灵宫现有灵宫值
    private UILabel m_LingGongMoney;
    //升级按钮
    private GameObject m_LeftLevelUpBtn;
    //满级字体
    private GameObject m_LeftFullLevel;
    //左侧三个属性行
    private GameObject[] m_LeftAttrs;

    //右侧三行属性的name
    private UILabel[] m_RightNames;
    //右侧三行属性的当前值
    private UILabel[] m_RightCurAttrs;
    //右侧三行属性的提升值
    private UILabel[] m_RightNextAttrs;
    //右侧三行属性的Icon
    private GameObject[] m_RightArrows;
    //右侧三行属性的PraticalRoot 
    private GameObject[] m_RightEffectRoots;
    //灵宫升级特效挂点
    private GameObject m_LingYuEffectRoot;
    //灵宫升级所需消耗
    private UILabel m_RightCost;
    //灵宫现有灵宫值
    private UILabel m_LingYuMoney;
    //升级按钮
    private GameObject m_RightLevelUpBtn;
    //满级字体
    private GameObject m_RightFullLevel;
    //右侧三个属性行
    private GameObject[] m_RightAttrs;
    //左侧是否消耗足够 
    private bool m_bLeft = false;
    //右侧是否消耗足够
    private bool m_bRight = false;
    /// <summary>
    /// Binds fixed AttributeList object slots. Slots 0 to 19 are the left side: names, current
    /// values, next values, arrows and effect roots in threes, then the effect root, cost, money,
    /// button and full-level mark. Slots 20 to 39 repeat that layout for the right side, 40 is the
    /// common title, 41 to 43 are the left row roots and 45 is read for the right. Buttons 0 and 1
    /// are the left and right level-up buttons, so a prefab change must keep this order.
    /// </summary>
    private void InitInspector()
    {
        var attrList = GetAttrList();
        var gameObjs = attrList.m_lstGameObj;

        m_LeftNames = new UILabel[3];
        m_LeftNames[0] = gameObjs[0].GetComponent<UILabel>();
        m_LeftNames[1] = gameObjs[1].GetComponent<UILabel>();
        m_LeftNames[2] = gameObjs[2].GetComponent<UILabel>();

        m_LeftCurAttrs = new UILabel[3];
        m_LeftCurAttrs[0] = gameObjs[3].GetComponent<UILabel>();
        m_LeftCurAttrs[1] = gameObjs[4].GetComponent<UILabel>();
        m_LeftCurAttrs[2] = gameObjs[5].GetComponent<UILabel>();

        m_LeftNextAttrs = new UILabel[3];
        m_LeftNextAttrs[0] = gameObjs[6].GetComponent<UILabel>();
        m_LeftNextAttrs[1] = gameObjs[7].GetComponent<UILabel>();
        m_LeftNextAttrs[2] = gameObjs[8].GetComponent<UILabel>();

        m_LeftArrows = new GameObject[3];
        m_LeftArrows[0] = gameObjs[9];
        m_LeftArrows[1] = gameObjs[10];
        m_LeftArrows[2] = gameObjs[11];

        m_LeftEffectRoots = new GameObject[3];
        m_LeftEffectRoots[0] = gameObjs[12];
        m_LeftEffectRoots[1] = gameObjs[13];
        m_LeftEffectRoots[2] = gameObjs[14];

        m_LingGongEffectRoot = gameObjs[15];

        m_LeftCost = gameObjs[16].GetComponent<UILabel>();

        m_LingGongMoney = gameObjs[17].GetComponent<UILabel>();

        m_LeftLevelUpBtn = gameObjs[18];

        m_LeftFullLevel = gameObjs[19];

        m_RightNames = new UILabel[3];
        m_RightNames[0] = gameObjs[20].GetComponent<UILabel>();
        m_RightNames[1] = gameObjs[21].GetComponent<UILabel>();
        m_RightNames[2] = gameObjs[22].GetComponent<UILabel>();

        m_RightCurAttrs = new UILabel[3];
        m_RightCurAttrs[0] = gameObjs[23].GetComponent<UILabel>();
        m_RightCurAttrs[1] = gameObjs[24].GetComponent<UILabel>();
        m_RightCurAttrs[2] = gameObjs[25].GetComponent<UILabel>();

        m_RightNextAttrs = new UILabel[3];
        m_RightNextAttrs[0] = gameObjs[26].GetComponent<UILabel>();
        m_RightNextAttrs[1] = gameObjs[27].GetComponent<UILabel>();
        m_RightNextAttrs[2] = gameObjs[28].GetComponent<UILabel>();

        m_RightArrows = new GameObject[3];
        m_RightArrows[0] = gameObjs[29];
        m_RightArrows[1] = gameObjs[30];
        m_RightArrows[2] = gameObjs[31];

        m_RightEffectRoots = new GameObject[3];
        m_RightEffectRoots[0] = gameObjs[32];
        m_RightEffectRoots[1] = gameObjs[33];
        m_RightEffectRoots[2] = gameObjs[34];

        m_LingYuEffectRoot = gameObjs[35];

        m_RightCost = gameObjs[36].GetComponent<UILabel>();

        m_LingYuMoney = gameObjs[37].GetComponent<UILabel>();

        m_RightLevelUpBtn = gameObjs[38];

        m_RightFullLevel = gameObjs[39];

        this.CheckAndAddComp<UICommonTitle>(gameObjs[40]).Init(366, true, false, MONEYTYPE.MONEYTYPE_YUANBAO_BIND, MONEYTYPE.MONEYTYPE_SUPERLING, MONEYTYPE.MONEYTYPE_YUANBAO);

        m_LeftAttrs = new GameObject[3];
        m_RightAttrs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            m_RightAttrs[i] = gameObjs[45];
            m_LeftAttrs[i] = gameObjs[41 + i];
        }

        var btn = attrList.m_lstUIButton;
        btn[0].onClick.Add(new EventDelegate(LingGongBtnOnClick));
        btn[1].onClick.Add(new EventDelegate(LingYuBtnOnClick));
    }

    /// <summary>
    /// InitInspector must run first, since the redraw in Start and the event handlers use the
    /// fields it binds.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        Start();
        OnEnable();
    }

    private void Start()
    {
        InitHuLingPanel();
    }

    public override void OnEnable()
    {
        // Both handlers are removed again in OnDisable, which also clears this panel's effect
        // group.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFuLingMoney, UpdateFuLingMoney);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_OnHuLingLevelUp, OnHuLingLevelUp);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFuLingMoney, UpdateFuLingMoney);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_OnHuLingLevelUp, OnHuLingLevelUp);
        EffectManager.Instance.RemoveByGroupName(EFFECT_UP_WS);
    }

    public override void OnDestroy()
    {
    }

    private void InitHuLingPanel()
    {
        UpdateLeftAttr();
        UpdateRightAttr();
        UpdateFuLingMoney();
    }

    /// <summary>
    /// Recomputes the affordability flags, so this refresh decides whether the next button press
    /// sends a request.
    /// </summary>
    private void UpdateFuLingMoney()
    {
        UpdateLeftMoney();
        UpdateRightMoney();
    }

    //更新左侧信息  灵宫
    private void UpdateLeftAttr()
    {
        // Left rows come from table id 10000 + level, e.g. level 5 reads 10005; a missing row
        // leaves the side untouched.
        int curLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingGongLevel;
        int curId = 10000 + curLevel;
        var huLingData = FB_HuLingBaseProvider.Instance.GetDataById(curId);

        if (huLingData == null)
        {
            return;
        }

        bool isFull = false;
        // The side counts as full when the next id, e.g. 10006, has no table row.
        if (FB_HuLingBaseProvider.Instance.GetDataById(curId + 1) == null)
            isFull = true;

        for (int i = 0; i < m_LeftCurAttrs.Length; i++)
        {
            // Row 0 is always the level row; rows 1 and 2 show attribute slots 0 and 1 of the
            // table row.
            if (i == 0)
            {
                m_LeftNames[i].text = StrDictionary.GetClientDictionaryString(1663117);
                m_LeftCurAttrs[i].text = curLevel.ToString();
            }
            else
            {
                // A negative attribute id marks an unused slot, so that row is hidden and skipped.
                if (huLingData.GetAttrIdList(i - 1) < 0)
                {
                    if (m_LeftAttrs[i].activeSelf)
                        m_LeftAttrs[i].SetActive(false);
                    continue;
                }

                m_LeftNames[i].text = StrDictionary.GetClientDictionaryString(huLingData.GetAttrIdList(i - 1));
                m_LeftCurAttrs[i].text = UIManager.GetAttrValueTxt(huLingData.GetAttrValueList(i - 1), (EPropertyType)huLingData.GetAttrIdList(i - 1));

                if (!m_LeftAttrs[i].activeSelf)
                    m_LeftAttrs[i].SetActive(true);
            }
        }

        // At full level, the arrows and next-value labels are hidden and the button is swapped for
        // the full-level mark.
        if (isFull == true)
        {
            for (int i = 0; i < m_LeftArrows.Length; i++)
            {
                m_LeftArrows[i].SetActive(false);
            }
            for (int i = 0; i < m_LeftNextAttrs.Length; i++)
            {
                m_LeftNextAttrs[i].gameObject.SetActive(false);
            }
            m_LeftLevelUpBtn.SetActive(false);
            m_LeftFullLevel.SetActive(true);
        }
        else
        {
            // Next values read the level+1 row; row 0 shows curLevel + 1, e.g. 6 at level 5.
            var data = FB_HuLingBaseProvider.Instance.GetDataById(curId + 1);
            for (int i = 0; i < m_LeftNextAttrs.Length; i++)
            {
                if (i == 0)
                {
                    m_LeftNextAttrs[i].text = (curLevel + 1).ToString();
                }
                else
                {
                    m_LeftNextAttrs[i].text = UIManager.GetAttrValueTxt(data.GetAttrValueList(i - 1), (EPropertyType)data.GetAttrIdList(i - 1));
                }
            }
        }
    }

    //更新右侧信息  灵域
    private void UpdateRightAttr()
    {
        // Mirror of UpdateLeftAttr for the right side, using ids 20000 + HuLingYuLevel, e.g. level
        // 5 reads 20005 and is full if 20006 is absent.
        int curLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingYuLevel;
        int curId = 20000 + curLevel;
        var huLingData = FB_HuLingBaseProvider.Instance.GetDataById(curId);

        if (huLingData == null)
        {
            return;
        }

        bool isFull = false;
        if (FB_HuLingBaseProvider.Instance.GetDataById(curId + 1) == null)
            isFull = true;

        for (int i = 0; i < m_RightCurAttrs.Length; i++)
        {
            if (i == 0)
            {
                m_RightNames[i].text = StrDictionary.GetClientDictionaryString(1663117);
                m_RightCurAttrs[i].text = curLevel.ToString();
            }
            else
            {
                if (huLingData.GetAttrIdList(i - 1) < 0)
                {
                    if (m_RightAttrs[i].activeSelf)
                        m_RightAttrs[i].SetActive(false);
                    continue;
                }

                m_RightNames[i].text = StrDictionary.GetClientDictionaryString(huLingData.GetAttrIdList(i - 1));
                m_RightCurAttrs[i].text = UIManager.GetAttrValueTxt(huLingData.GetAttrValueList(i - 1), (EPropertyType)huLingData.GetAttrIdList(i - 1));

                if (!m_RightAttrs[i].activeSelf)
                    m_RightAttrs[i].SetActive(true);
            }
        }

        if (isFull == true)
        {
            for (int i = 0; i < m_RightArrows.Length; i++)
            {
                m_RightArrows[i].SetActive(false);
            }
            for (int i = 0; i < m_RightNextAttrs.Length; i++)
            {
                m_RightNextAttrs[i].gameObject.SetActive(false);
            }
            m_RightLevelUpBtn.SetActive(false);
            m_RightFullLevel.SetActive(true);
        }
        else
        {
            var data = FB_HuLingBaseProvider.Instance.GetDataById(curId + 1);
            for (int i = 0; i < m_RightNextAttrs.Length; i++)
            {
                if (i == 0)
                {
                    m_RightNextAttrs[i].text = (curLevel + 1).ToString();
                }
                else
                {
                    m_RightNextAttrs[i].text = UIManager.GetAttrValueTxt(data.GetAttrValueList(i - 1), (EPropertyType)data.GetAttrIdList(i - 1));
                }
            }
        }
    }

    //更新左侧灵宫数值
    private void UpdateLeftMoney()
    {
        // Current LINGGONG money, as a long, is compared with the MoneyNum of the current level's
        // row.
        long curLingGongNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_LINGGONG);
        int curLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingGongLevel;
        int curId = 10000 + curLevel;

        var huLingData = FB_HuLingBaseProvider.Instance.GetDataById(curId);

        // Without a table row for the level, m_bLeft keeps its previous value.
        if (huLingData == null)
        {
            return;
        }

        // The shown money comes from Utils.GetMoneyBigCount, while the cost is the plain number.
        m_LingGongMoney.text = Utils.GetMoneyBigCount(MONEYTYPE.MONEYTYPE_LINGGONG);
        m_LeftCost.text = huLingData.MoneyNum.ToString();

        // Sets m_bLeft, read by LingGongBtnOnClick, and colours the cost by the two fixed hex
        // strings; e.g. 500 owned against a cost of 800 gives false.
        if (curLingGongNum >= huLingData.MoneyNum)
        {
            m_bLeft = true;
            m_LeftCost.color = Utils.GetColorByString("DCE3EC");
        }
        else
        {
            m_bLeft = false;
            m_LeftCost.color = Utils.GetColorByString("FF5D6B");
        }
    }

    //更新右侧灵域数值
    private void UpdateRightMoney()
    {
        // Mirror of UpdateLeftMoney for LINGYU money and the 20000-range row, setting m_bRight.
        long curLingYuNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_LINGYU);
        int curLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.HuLingYuLevel;
        int curId = 20000 + curLevel;

        var huLingData = FB_HuLingBaseProvider.Instance.GetDataById(curId);

        if (huLingData == null)
        {
            return;
        }

        m_LingYuMoney.text = Utils.GetMoneyBigCount(MONEYTYPE.MONEYTYPE_LINGYU);
        m_RightCost.text = huLingData.MoneyNum.ToString();

        if (curLingYuNum >= huLingData.MoneyNum)
        {
            m_bRight = true;
            m_RightCost.color = Utils.GetColorByString("DCE3EC");
        }
        else
        {
            m_bRight = false;
            m_RightCost.color = Utils.GetColorByString("FF5D6B");
        }

    }

    //升级回调  左边一定是灵宫 右边一定是灵域
    private void OnHuLingLevelUp(bool bIsLingGong)
    {
        // True means the left side; only that side's rows and effects are redrawn.
        if (bIsLingGong)
        {
            UpdateLeftAttr();
            PlayLeftEffect();
        }
        else
        {
            UpdateRightAttr();
            PlayRightEffect();
        }
    }

    //播放左侧特效
    private void PlayLeftEffect()
    {
        // Plays the attribute tip effect on all three roots with time 1000, then the side's own
        // effect with the default time 2000.
        for (int i = 0; i < m_LeftEffectRoots.Length; i++)
        {
            DoUpEffect(m_LeftEffectRoots[i], "WS_UI_shuxingtisheng_01_tip", 1000);
        }

        DoUpEffect(m_LingGongEffectRoot, "WS_ui_fuling_04");
    }

    //播放右侧特效
    private void PlayRightEffect()
    {
        for (int i = 0; i < m_RightEffectRoots.Length; i++)
        {
            DoUpEffect(m_RightEffectRoots[i], "WS_UI_shuxingtisheng_01_tip", 1000);
        }

        DoUpEffect(m_LingYuEffectRoot, "WS_ui_fuling_05");
    }

    //使用组管理Effect
    private void DoUpEffect(GameObject go, string name, int time = 2000)
    {
        // Builds "WSUIeffect/" + name; every effect joins EFFECT_UP_WS with the given time, 2000
        // by default.
        StringBuilder builder = new StringBuilder();
        builder.Remove(0, builder.Length);
        builder.Append("WSUIeffect/").Append(name);
        EffectManager.Instance.CreateEffect(builder.ToString(), go, 0, EFFECT_UP_WS, time);
    }
    //灵宫升级
    public void LingGongBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        // Uses the flag from the last UpdateLeftMoney instead of rereading money; when it is
        // false, only a tip is shown and no request is sent.
        if (m_bLeft == false)
        {
            MessageTipManager.ShowTips(1662424);
            return;
        }
            
        // Param 1 here and 2 in LingYuBtnOnClick are the only difference between the two requests;
        // OptType 2 is shared.
        CG_EquipGhost_Ask ask = new CG_EquipGhost_Ask();
        ask.OptType = 2;
        ask.Param = 1;
        NetworkSystem.Instance.SendMessage(ask);
    }
    //灵域升级
    public void LingYuBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        // Same gate as the left button, using m_bRight and its own tip id.
        if (m_bRight == false)
        {
            MessageTipManager.ShowTips(1662425);
            return;
        }

        CG_EquipGhost_Ask ask = new CG_EquipGhost_Ask();
        ask.OptType = 2;
        ask.Param = 2;
        NetworkSystem.Instance.SendMessage(ask);
    }
}
