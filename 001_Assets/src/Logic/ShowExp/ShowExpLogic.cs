/*
 * Drives the experience display shown during auto combat. Per-minute experience events add into
 * nExp and nYuanShenExp, but only while auto combat is on. Update keeps the auto-combat panel
 * visible and every 60 seconds calls ShowExpPanel. ShowExpPanel either closes the display when the
 * selected counter is empty or lets UpdatePanel pick a background by comparing the counter with
 * table thresholds, write the label and clear that counter. The YuanShen counter is selected when
 * the player preference is on and the YuanShen level is above 0. Leaving auto combat hides the
 * panel and clears both counters.
 */
using Games.GlobeDefine;
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 展示经验逻辑
/// </summary>
public class ShowExpLogic : ComponentBase
{
    private GameObject m_ShowExp;               //显示经验UI
    public UILabel m_ExpLabel;                  //经验值
    public List<GameObject> m_ExpBgList;        //经验背景图
    private GameObject m_AutoCombatPanel;       //自动战斗Panel

    /// <summary>
    /// Time.time at the start of the current 60-second window.
    /// </summary>
    private float fTime;            //计时器
    /// <summary>
    /// Experience summed since the last display, cleared after each shown minute.
    /// </summary>
    private long nExp;              //经验
    private long nYuanShenExp;              //元神经验
    /// <summary>
    /// Index into m_ExpBgList of the background UpdatePanel shows, with every other background
    /// hidden.
    /// </summary>
    private int nNum;               //背景图下标
    /// <summary>
    /// Row for the player's level, refreshed every auto-combat frame. Params 33, 32 and 31 are
    /// checked in that order as thresholds.
    /// </summary>
    private FB_ActivityBonus vBonus;    //活跃度获得经验
    /// <summary>
    /// Row for the YuanShen level. Params 5, 4 and 3 are its thresholds, checked in that order.
    /// </summary>
    private FB_YuanShenShowExp vYuanShen; //元神经验


    public override void Awake()
    {
        m_ExpBgList = new List<GameObject>();
        m_ShowExp = transform.Find("AutoCombat/ShowExp").gameObject;
        m_AutoCombatPanel = transform.Find("AutoCombat").gameObject;


        AttributeList tempAttr = GetAttrList();

        List<GameObject> vBgList = tempAttr.m_lstGameObj;
        m_ExpLabel = tempAttr.m_lstLabel[(int)ESLabel.ESLabel_ExpLabel];

        // Takes the first EExpBg_Max objects so the list can be indexed by EExpBg values. The
        // attribute list must therefore hold at least that many.
        for (int i = 0; i < (int)EExpBg.EExpBg_Max; i++)
        {
            m_ExpBgList.Add(vBgList[i]);
        }

        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);

        
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_ShowExpByMinute, ShowExpByMinute);
        CEventManager.Instance.RegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeExpBar, CloseShowExpPanel);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_ShowYuanShenExpByMinute, ShowYuanShenExpByMinute);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_ShowExpByMinute, ShowExpByMinute);
        CEventManager.Instance.UnRegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeExpBar, CloseShowExpPanel);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_ShowYuanShenExpByMinute, ShowYuanShenExpByMinute);
    }

    public override void OnDestroy()
    {
        // Unregisters all four event handlers.
        OnDisable();
    }

    /// <summary>
    /// 主界面聊天按鈕操作
    /// </summary>
    /// <param name="bIsOpen">true表示展開 false表示關閉</param>
    /// <param name="eType"></param>
    private void MainChatBtnOpt(bool bIsOpen, EMainChatBtnOpt eType)
    {
        switch (eType)
        {
            //點擊主聊天框箭頭
            case EMainChatBtnOpt.EMainChatBtnOpt_ClickArrowBtn:
                // Opening the chat arrow raises the panel 110 units, and closing it lowers the
                // panel by the same amount.
                if (bIsOpen)
                {
                    m_AutoCombatPanel.transform.localPosition += new Vector3(0, 110, 0);
                }
                else
                {
                    m_AutoCombatPanel.transform.localPosition -= new Vector3(0, 110, 0);
                }
                break;
            //主界面兑换按钮
            case EMainChatBtnOpt.EMainChatBtnOpt_ProtoShow:
            case EMainChatBtnOpt.EMainChatBtnOpt_CommonActivit:
                if (bIsOpen)
                {
                    m_AutoCombatPanel.transform.localPosition += new Vector3(0, 110, 0);
                }
                else if (m_AutoCombatPanel.transform.localPosition.y != 0)
                {
                    m_AutoCombatPanel.transform.localPosition -= new Vector3(0, 110, 0);
                }
                break;
            default:
                break;
        }
        
        
    }


    /// <summary>
    /// 一分钟得到经验
    /// </summary>
    /// <param name="fExp"></param>
    public void ShowExpByMinute(long fExp)
    {
        // Minutes reported outside auto combat are dropped.
        if (GameManager.gameManager.IsAutoCombat)
        {
            nExp = nExp + fExp;
        }
        
    }

    public void ShowYuanShenExpByMinute(long fExp)
    {
        if (GameManager.gameManager.IsAutoCombat)
        {
            nYuanShenExp += fExp;
        }

    }

    /// <summary>
    /// 刷新信息
    /// </summary>
    public override void Update()
    {
        if (GameManager.gameManager.IsAutoCombat)
        {
            
            // The panel is activated once per auto-combat session, when it is found inactive.
            if (!m_AutoCombatPanel.activeSelf)
            {

                m_AutoCombatPanel.SetActive(true);
                // 有自动打坐图标出现时要将左下角提示框关闭
                CEventManager.Instance.FireEvent(EEventType.Event_CloseAutoFindWay);
            }

            // Both rows are looked up every frame, and UpdatePanel reads these same rows.
            vBonus = FB_ActivityBonusProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.Level);
            vYuanShen = FB_YuanShenShowExpProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel);

            // YuanShen experience is used when the preference is on and the YuanShen level is
            // above 0. Otherwise normal experience is used.
            if (PlayerPreferenceData.IsShowYuanShenExp && GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0)
            {
                // A zero top threshold turns the display off for this level. Every frame the
                // counter is cleared, the panel closed and the 60-second window restarted.
                if (vYuanShen != null && vYuanShen.GetParamList(5) == 0)
                {
                    nYuanShenExp = 0;
                    CloseShowExpPanel();
                    fTime = Time.time;
                    return;
                }
            }
            else
            {
                if (vBonus != null && vBonus.GetParamList(33) == 0)
                {
                    nExp = 0;
                    CloseShowExpPanel();
                    fTime = Time.time;
                    return;
                }
            }


            // The accumulated total is shown once per 60 seconds. For example, a window starting
            // at Time.time 100 is shown on the first frame at or after 160.
            if (Time.time - fTime >= 60f)
            {
                ShowExpPanel();
                fTime = Time.time;
            }
        }
        else
        {
            // Outside auto combat the window start follows the clock, so the first display comes
            // 60 seconds after auto combat begins.
            fTime = Time.time;
            if (m_AutoCombatPanel.activeSelf)
            {
                m_AutoCombatPanel.SetActive(false);
                CloseShowExpPanel();
                nExp = 0;
                nYuanShenExp = 0;
            }
        }
    }

    /// <summary>
    /// 展示信息面板
    /// </summary>
    private void ShowExpPanel()
    {
        int yuanShenLevel = GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel;
        // There is no display for a player without YuanShen and no normal experience, or for one
        // with YuanShen whose selected counter is 0.
        if (yuanShenLevel == 0 && nExp == 0)
        {
            CloseShowExpPanel();
            return;
        }
        else if (yuanShenLevel > 0 && (PlayerPreferenceData.IsShowYuanShenExp && nYuanShenExp == 0
            || !PlayerPreferenceData.IsShowYuanShenExp && nExp == 0))
        {
            CloseShowExpPanel();
            return;
        }

        UpdatePanel();
    }

    /// <summary>
    /// 关闭信息面板
    /// </summary>
    private void CloseShowExpPanel()
    {
        if (m_ShowExp.activeSelf)
        {
            m_ShowExp.SetActive(false);
        }
        // Closing also hides every background, so the next UpdatePanel starts from none shown.
        ReSetSprite();
    }

    /// <summary>
    /// 初始化背景图
    /// </summary>
    private void ReSetSprite()
    {
        for (int i = 0; i < m_ExpBgList.Count; i++)
        {
            if (m_ExpBgList[i].activeSelf)
            {
                m_ExpBgList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Starts at -1 so that the first comparison in UpdatePanel differs.
    /// </summary>
    private long m_lastExp=-1;
    /// <summary>
    /// 刷新面板
    /// </summary>
    private void UpdatePanel()
    {
        if (PlayerPreferenceData.IsShowYuanShenExp && GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0)
        {
            if (vYuanShen != null)
            {
                // Tiers are tried from param 5 down to param 3, and the first one the counter
                // reaches wins. With params 3, 4 and 5 at 100, 200 and 300, a counter of 250 picks
                // YuanShen1Data and 50 picks YuanShen0.
                if (nYuanShenExp >= vYuanShen.GetParamList(5))
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_YuanShen2Data].gameObject.activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_YuanShen2Data].gameObject.SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_YuanShen2Data;
                }
                else if (nYuanShenExp >= vYuanShen.GetParamList(4))
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_YuanShen1Data].gameObject.activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_YuanShen1Data].gameObject.SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_YuanShen1Data;
                }
                else if (nYuanShenExp >= vYuanShen.GetParamList(3))
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_GongNiuData].gameObject.activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_GongNiuData].gameObject.SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_GongNiuData;
                }
                else
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_YuanShen0].gameObject.activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_YuanShen0].gameObject.SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_YuanShen0;
                }

                // Every background except the chosen one is hidden.
                for (int i = 0; i < m_ExpBgList.Count; i++)
                {
                    if (i == nNum)
                    {
                        continue;
                    }
                    else
                    {
                        if (m_ExpBgList[i].gameObject.activeSelf)
                        {
                            m_ExpBgList[i].gameObject.SetActive(false);
                        }
                    }
                }

                if (!m_ShowExp.activeSelf)
                {
                    m_ShowExp.SetActive(true);
                }

                // The builder from MyStrBuilder.Get is handed back through Recycle once its text
                // is copied out. [1bfffc] and [-] are NGUI colour tags around the amount.
                StringBuilder str = MyStrBuilder.Get();
                str.Append("[1bfffc]");
                str.Append(Utils.GetExpString(nYuanShenExp));
                str.Append("[-]");
                str.Append(" ");
                str.Append(StrDictionary.GetClientDictionaryString(650004));
                string tempStr = str.ToString();
                MyStrBuilder.Recycle(str);
                m_ExpLabel.text = tempStr;

                // Cleared so the next display shows only the experience gained since this one.
                nYuanShenExp = 0;
            }
        }
        else
        {
            if (vBonus != null)
            {
                // Same tier selection for normal experience, using params 33, 32 and 31.
                if (nExp >= vBonus.GetParamList(33))
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_ShowExpData].activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_ShowExpData].SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_ShowExpData;
                }
                else if (nExp >= vBonus.GetParamList(32))
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_DragonBlueData].activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_DragonBlueData].SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_DragonBlueData;
                }
                else if (nExp >= vBonus.GetParamList(31))
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_DragonGoldData].activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_DragonGoldData].SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_DragonGoldData;
                }
                else
                {
                    if (!m_ExpBgList[(int)EExpBg.EExpBg_DragonBreadData].activeSelf)
                    {
                        m_ExpBgList[(int)EExpBg.EExpBg_DragonBreadData].SetActive(true);
                    }
                    nNum = (int)EExpBg.EExpBg_DragonBreadData;
                }
                for (int i = 0; i < m_ExpBgList.Count; i++)
                {
                    if (i == nNum)
                    {
                        continue;
                    }
                    else
                    {
                        if (m_ExpBgList[i].activeSelf)
                        {
                            m_ExpBgList[i].SetActive(false);
                        }
                    }
                }

                if (!m_ShowExp.activeSelf)
                {
                    m_ShowExp.SetActive(true);
                }

                if (m_lastExp != nExp)
                {
                    // The amount and the dictionary text are wrapped in separate NGUI colour tags.
                    m_ExpLabel.text = "[5FFFB9]" + Utils.GetExpString(nExp) + "[-] [FBFFFF]" + StrDictionary.GetClientDictionaryString(1662011);
                    nExp = 0;
                    m_lastExp = nExp;
                }
            }
        }
    }

}
