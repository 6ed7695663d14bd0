/*
 * Hosts the star-soul window's four tabs (cultivate, illusion, specialization, trait) and their
 * red dots. InitInspector wires panels, tab buttons and dots from the AttributeList by index and
 * attaches the cultivate and illusion components. Awake then evaluates every red dot, registers
 * the event handlers and selects the tab remembered in the UI cache. A tab switch hides all
 * panels, shows the one mapped to the clicked button and writes its index back to the cache, so
 * the next opening returns to that tab. Events from other panels re-run single red-dot checks or
 * jump to the specialization tab.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;//FB表相关

public class NewStarSoulUIControl : ComponentBase
{
    //培养
    GameObject m_PeiYangPanel;
    //幻化
    GameObject m_HuanHuaPanel;
    //专精
    GameObject m_ZhuanJingPanel;
    //特质
    GameObject m_TeZhiPanel;

    //星魂面板
    GameObject m_RightTabBtnRoot;

    //培养btns
    GameObject m_PeiYangBtn;
    //幻化btns
    GameObject m_HuanHuaBtn;
    //专精btns
    GameObject m_ZhuanJingBtn;
    //特质btns
    GameObject m_TeZhiBtn;

    //红点
    GameObject m_PeiYangRedPoint;
    GameObject m_HuanHuaRedPoint;
    GameObject m_ZhuanJingRedPoint;
    GameObject m_TeZhiRedPoint;

    /// <summary>
    /// CheckPeiYangRedPoint counts this backpack item; holding more than one lights the cultivate
    /// dot.
    /// </summary>
    private const int ExpItemId = 103053000;

    void InitInspector()
    {
        // Objects are read by fixed index: 0-3 are panels, 4-7 tab buttons, 8-11 red dots, 12-15
        // click targets and 16 the tab root. The list therefore needs at least 17 entries.
        AttributeList list = gameObject.GetComponent<AttributeList>();
        List<GameObject> obj = list.m_lstGameObj;
        List<UIButton> uiBtn = list.m_lstUIButton;

        m_PeiYangPanel = obj[0];
        m_HuanHuaPanel = obj[1];
        m_ZhuanJingPanel = obj[2];
        m_TeZhiPanel = obj[3];

        //星魂类型按钮
        m_PeiYangBtn = obj[4];
        m_HuanHuaBtn = obj[5];
        m_ZhuanJingBtn = obj[6];
        m_TeZhiBtn = obj[7];

        //星魂类型按钮红点坐标
        m_PeiYangRedPoint = obj[8];
        m_HuanHuaRedPoint = obj[9];
        m_ZhuanJingRedPoint = obj[10];
        m_TeZhiRedPoint = obj[11];

        m_RightTabBtnRoot = obj[16];
        CheckAndAddComp<FunctionOpen>(m_RightTabBtnRoot);

        //关闭当前界面
        UIButton btn = uiBtn[0];
        //引导可能无法触发
        EventDelegate eventDelegate = new EventDelegate(CloseUIBtnOnClick);
        // Clearing first leaves the close handler as the button's only onClick delegate.
        btn.onClick.Clear();
        btn.onClick.Add(eventDelegate);

        //星魂按钮
        UIEventListener.Get(obj[12].GetComponent<ProUIButton>().gameObject).onClick = BtnOnClick;
        UIEventListener.Get(obj[13].GetComponent<ProUIButton>().gameObject).onClick = BtnOnClick;
        UIEventListener.Get(obj[14].GetComponent<ProUIButton>().gameObject).onClick = BtnOnClick;
        UIEventListener.Get(obj[15].GetComponent<ProUIButton>().gameObject).onClick = BtnOnClick;

        InitLevelUpPanel();
        InitHuanHuaPanel();
    }

    //初始化培养
    void InitLevelUpPanel()
    {
        CheckAndAddComp<NewStarSoulCultivate>(m_PeiYangPanel);
    }

    //初始化幻化
    void InitHuanHuaPanel()
    {
        CheckAndAddComp<StartSoulIllusion>(m_HuanHuaPanel);
    }

    public override void Awake()
    {
        // InitInspector must run before the checks, because they write to the red-dot fields it
        // fills.
        InitInspector();

        CheckTeZhiRedPoint();
        CheckZhuanJingRedPoint();
        CheckPeiYangRedPoint();
        CheckHuanHuaRedPoint();

        // Registers the handlers itself, paired with OnDisable in OnDestroy, then calls Start
        // directly to pick the opening tab.
        OnEnable();
        Start();
    }

    //当摧死的时候调用
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }
    //start
    void Start()
    {
        // The last decimal digit of the cached UI value is the tab index; for example, 12 selects
        // tab 2, specialization. SwitchTab ignores a digit outside 0 to 3.
        int type = UIManager.GetCacheUIInfo() % 10;
        SwitchTab(type);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnItemZhuanJingClick, SwitchTab);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckTeZhiRedPoint, CheckTeZhiRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckZhuanJingRedPoint, CheckZhuanJingRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckPeiYangRedPoint, CheckPeiYangRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckHuanHuaRedPoint, CheckHuanHuaRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitchToZhuanJingPanel, SwitchToZhuanJingPage);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnItemZhuanJingClick, SwitchTab);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckTeZhiRedPoint, CheckTeZhiRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckZhuanJingRedPoint, CheckZhuanJingRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckPeiYangRedPoint, CheckPeiYangRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckHuanHuaRedPoint, CheckHuanHuaRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitchToZhuanJingPanel, SwitchToZhuanJingPage);
    }

    //计算当前是否有可以点击的培养道具还有刷新次数
    void CheckPeiYangRedPoint()
    {
        // Hides the dot when there is no level row or the level is step 20, sublevel 9.
        int nlvl = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl;
        FB_XingHunLevelUp data = FB_XingHunLevelUpProvider.Instance.GetDataById(nlvl);
        if (null == data)
        {
            m_PeiYangRedPoint.SetActive(false);
            return;
        }
        if (data.Step == 20 && data.SubLevel == 9)
        {
            m_PeiYangRedPoint.SetActive(false);
            return;
        }

        // Same key * 100 + count decode as the divination panel; a stale day resets both the used
        // and the purchased count to 0.
        int TodayCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RollDays);
        TodayCount = TodayCount % 100;
        int nrefreshTypeTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_RollDays);
        //是否为当天
        if (TimeCheckHelp.CheckRefreshTime(nrefreshTypeTime / 100, ERefreshType.ERT_Day) != nrefreshTypeTime / 100)
        {
            TodayCount = 0;
        }

        int buyRollDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
        int rollDays = buyRollDays % 100;
        int buyRefrshTypeTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_BuyRollDays);
        //是否为当天
        if (TimeCheckHelp.CheckRefreshTime(buyRefrshTypeTime / 100, ERefreshType.ERT_Day) != buyRefrshTypeTime / 100)
        {
            rollDays = 0;
        }

        // Rolls remain while 3 plus purchases is greater than today's use. For example, 1 bought
        // and 3 used leaves 1.
        bool JugleIsCount;
        //判断占卜次数
        if ((3 + rollDays - TodayCount) > 0)
        {
            JugleIsCount = true;
        }
        else
        {
            JugleIsCount = false;
        }

        bool JugleIsItem;
        int ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ExpItemId);
        // At least two of the item are needed; a single one does not light the dot.
        if (ItemCount > 1)
        {
            JugleIsItem = true;
        }
        else
        {
            JugleIsItem = false;
        }

        // Either remaining rolls or enough items shows the dot.
        m_PeiYangRedPoint.SetActive(JugleIsCount | JugleIsItem);
    }

    //计算是否可以幻化
    void CheckHuanHuaRedPoint()
    {
        // Scans every star-soul row and lights the dot at the first one that is in the same
        // faction (MenPai / 10 matches), not yet active and has all unlock conditions met.
        List<FB_XingHunUnitBase> ListXingHunUnitBase = FB_XingHunUnitBaseProvider.Instance.ListData;

        for (int i = 0; i < ListXingHunUnitBase.Count; i++)
        {
            FB_XingHunUnitBase tempData = ListXingHunUnitBase[i];
            //是否为同一门派
            if (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 != tempData.MenPai / 10)
            {
                continue;
            }
            //判断星魂是否已经激活
            if (GameManager.gameManager.PlayerDataPool.XingHunData.IsActivityStarSoul(tempData.ID) == true)
            {
                continue;
            }
            //遍历数据判断是否满足条件
            bool bCanHuanHua = true;
            // A row with no conditions counts as unlockable, and unknown condition types are
            // skipped. The loop stops at the first condition that is not met.
            for (int j = 0; j < tempData.UnLockTypeListLength; j++)
            {
                EXingHunUnLockType unlockType = (EXingHunUnLockType)tempData.GetUnLockTypeList(j);
                switch (unlockType)
                {
                    case EXingHunUnLockType.EXHT_Level:
                        {
                            //判断是否满足等级需求
                            bool bEnough = GameManager.gameManager.PlayerDataPool.XingHunData.XingHunLvl >= tempData.GetUnLockParamList(j);
                            if (bEnough == false)
                            {
                                bCanHuanHua = false;
                            }
                        }
                        break;
                    case EXingHunUnLockType.EXHT_ZhuanJing:
                        {
                            //判断是否满足专精需求
                            bool bEnough = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnit(tempData.GetUnLockParamList(j)) != null;
                            if (bEnough == false)
                            {
                                bCanHuanHua = false;
                            }
                        }
                        break;
                    // The item condition reads parameter 0 as the item id and parameter 1 as the
                    // required count.
                    case EXingHunUnLockType.EXHT_Item:
                        {
                            //判断是否满足道具需求
                            bool bEnough = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tempData.GetUnLockParamList(0)) >= tempData.GetUnLockParamList(1);
                            if (bEnough == false)
                            {
                                bCanHuanHua = false;
                            }
                        }
                        break;
                    default:
                        break;
                }
                if (bCanHuanHua == false)
                {
                    break;
                }
            }
            if (bCanHuanHua == true)
            {
                m_HuanHuaRedPoint.SetActive(true);
                return;
            }
        }

        // Reached only when no row qualified.
        m_HuanHuaRedPoint.SetActive(false);
    }

    void CheckZhuanJingRedPoint()
    {
        bool bResult = GameManager.gameManager.PlayerDataPool.XingHunData.CheckZhuanJingRedPoint();
        m_ZhuanJingRedPoint.SetActive(bResult);
        // Illusion conditions can require owned specializations, so a specialization change also
        // rechecks the illusion dot.
        CheckHuanHuaRedPoint();
    }

    void CheckTeZhiRedPoint()
    {
        bool bResult = GameManager.gameManager.PlayerDataPool.XingHunData.CheckTeZhiRedPoint();
        m_TeZhiRedPoint.SetActive(bResult);
    }
    //跳到专精
    void SwitchToZhuanJingPage(int nAchvId)
    {
        // The id is stored in player data before the switch to tab 2.
        GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId = nAchvId;
        SwitchTab(2);
    }

    //switch切换
    public void SwitchTab(int info)
    {
        GameObject[] btnObjects =
        {
            m_PeiYangBtn, m_HuanHuaBtn, m_ZhuanJingBtn,m_TeZhiBtn
        };

        // Any index outside 0 to 3 is ignored, so the current tab stays as it is.
        if (info >= 0 && info < btnObjects.Length)
        {
            BtnOnClick(btnObjects[info]);
        }
    }

    //隐藏所有面板
    void SetAllPanelFalse()
    {
        m_PeiYangPanel.SetActive(false);
        m_HuanHuaPanel.SetActive(false);
        m_ZhuanJingPanel.SetActive(false);
        m_TeZhiPanel.SetActive(false);

        SetRightBtnFalse(m_PeiYangBtn);
        SetRightBtnFalse(m_HuanHuaBtn);
        SetRightBtnFalse(m_ZhuanJingBtn);
        SetRightBtnFalse(m_TeZhiBtn);
    }

    //隐藏左上角按钮
    void SetRightBtnFalse(GameObject vObj)
    {
        // Each tab button needs children named ActivityBtn and InactiveBtn. Transform.Find returns
        // null when one is missing, and the call then throws.
        vObj.transform.Find("ActivityBtn").gameObject.SetActive(false);
        vObj.transform.Find("InactiveBtn").gameObject.SetActive(true);
    }

    //显示左上角按钮
    void SetRightBtnTrue(GameObject vObj)
    {
        vObj.transform.Find("ActivityBtn").gameObject.SetActive(true);
        vObj.transform.Find("InactiveBtn").gameObject.SetActive(false);
    }

    //左上角按钮响应
    public void BtnOnClick(GameObject vObj)
    {
        // Hiding everything first leaves exactly one panel and one highlighted button after a
        // valid click.
        SetAllPanelFalse();

        // Both maps are rebuilt on each call from the current fields; their indices 0 to 3 match
        // SwitchTab's.
        Dictionary<GameObject, int> vList = new Dictionary<GameObject, int>()
        {
            {m_PeiYangBtn,0},{m_HuanHuaBtn,1},{m_ZhuanJingBtn,2},{m_TeZhiBtn,3}
        };

        Dictionary<GameObject, GameObject> vList2 = new Dictionary<GameObject, GameObject>()
        {
            {m_PeiYangBtn,m_PeiYangPanel}, {m_HuanHuaBtn,m_HuanHuaPanel}, {m_ZhuanJingBtn,m_ZhuanJingPanel},{m_TeZhiBtn,m_TeZhiPanel}
        };

        if (vList.ContainsKey(vObj))
        {
            // Caching the index lets Start restore this tab the next time the window opens.
            UIManager.AddCacheUIInfo(vList[vObj]);
            vList2[vObj].SetActive(true);
            SetRightBtnTrue(vObj);
        }
    }


    //进入回首面板
    public void CloseUIBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        UIManager.CloseUI(UIInfo.StarSoulUI);
    }
}
