/*
 * Entry panel for a copy scene with two actions: Btn2 starts a sweep and Btn3 enters the scene,
 * while Btn1 is hidden. Both handlers and the attempts label read m_CopySceneData and m_Data,
 * inherited fields this class never assigns, and share the packed daily counters: a refresh stamp
 * in value / 100 and a count in value % 100. When no attempts remain, both routes open purchase
 * window 228 instead.
 */
using Shark;
using System.Text;
using UnityEngine;
using Games.Item;
using Games.Mission;

public class XuLingXianZhenEnter : EnterModelPanelLogic
{
    #region Inspector Variables
    private int m_CDTime = 0;               //倒计时时间
    private bool m_bIsCD = false;
    private bool m_bIsEnougth = false;
    private bool m_bCanJoin = false;
    private bool m_IsCD = false;
    private int m_BitNum = 0;               // 每个道具的显示比特 

    private int nTimeId;
    FB_ActivityBase vActivityBase = null;
    private string m_LengQue;
    #endregion


    /// <summary>
    /// Sets every field to its start value; nTimeId starts at -1 and m_LengQue is loaded from the
    /// string dictionary.
    /// </summary>
    private void InitVariables()
    {
        m_CDTime = 0;
        m_bIsCD = false;
        m_bIsEnougth = false;
        m_bCanJoin = false;
        m_IsCD = false;
        m_BitNum = 0;
        nTimeId = -1;
        m_LengQue = StrDictionary.GetClientDictionaryString("#{1662068}");
    }

    private void InitInspector()
    {
        InitAttr();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ShowType.Xuling150);
    }

    /// <summary>
    /// InitVariables must run before InitInspector, or the m_BitNum read from the show-type list
    /// would be reset to 0. Calling OnEnable here registers the purchase handler that OnDestroy
    /// removes through OnDisable.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnEnable();
        Start();
    }

    void Start()
    {

    }

    #region Methods
    #region Unity Callback
    public override void OnEnable()
    {
        // The only event this panel listens to; OnDisable removes the same handler.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);

    }

    public override void Update()
    {
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAfterBuyCopySceneCount, UpdateAfterBuyCopySceneCount);
    }

    private void Dispose()
    {
    }

    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }
    #endregion

    #region OnShow And OnHide
    public void OnShow()
    {
    }


    public void OnHide()
    {
    }
    #endregion

    public override void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        // Kept so Btn2 can look up the activity's sweep level.
        vActivityBase = vData;
        base.InitEnterPanel(vData, bIsCanBuyCount, bIsNeedMenPiao);

        m_Btn1.SetActive(false);
        m_Btn2.SetActive(true);
        m_Btn3.SetActive(true);
        m_Btn2.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{2010610}");
        m_Btn3.transform.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString("#{2010611}");
    }

    #region 倒计时
    /// <summary>
    /// Handler for Event_UpdateAfterBuyCopySceneCount: writes "used/total" to m_CountLimit. A stale
    /// use stamp counts as 0 uses and a stale purchase stamp adds nothing; with Rounds 2, one use
    /// and one purchase, both current, it shows "1/3".
    /// </summary>
    private void UpdateAfterBuyCopySceneCount()
    {
        int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyMDId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(count / 100, ERefreshType.Day);

        if (count / 100 != refreshTime)
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("0/");

            if (buyMDId / 100 != refreshTime)
            {
                sb.Append(m_Data.Rounds);
            }
            else
            {
                sb.Append(m_Data.Rounds + buyMDId % 100);
            }
            string a = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_CountLimit.text = a;
        }
        else
        {
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(count % 100);
            sb.Append("/");

            if (buyMDId / 100 != refreshTime)
            {
                sb.Append(m_Data.Rounds);
            }
            else
            {
                sb.Append(m_Data.Rounds + buyMDId % 100);
            }
            string a = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_CountLimit.text = a;
        }
    }
    #endregion
    #endregion

    #region Button CallBack

    /// <summary>
    /// Blocked inside copy scenes and the MetaVerse scene, below the activity's sweep level (-1
    /// when no row is found), or while function bit 126 is off. With no attempts left it opens
    /// window 228, or shows a tip when nothing was bought today and VIPLimitID is -1. Otherwise
    /// panel 225 gets the scene row, m_Data and 0 as the level argument.
    /// </summary>
    public override void Btn2OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        base.Btn2OnClick();
        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sceneClass == null)
        {
            return;
        }
        if (sceneClass.Type == (int)ESceneType.Copy || sceneClass.SceneID == (int)ESceneID.MetaVerse)
        {
            MessageTipManager.ShowTips(24018);
            return;
        }

        int m_LimitLevel = -1;
        if (vActivityBase != null)
        {
            FB_MopUpBase m_MopUp = FB_MopUpBaseProvider.Instance.GetDataById(vActivityBase.MopUpID);
            if (m_MopUp != null)
            {
                m_LimitLevel = m_MopUp.LimitLvl;
            }
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < m_LimitLevel)
        {
            MessageTipManager.ShowTips(24042, m_LimitLevel);
            return;
        }

        // 功能开启判断。
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 126))
        {
            MessageTipManager.ShowTips(24043);
            return;
        }

        int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyMDId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(count / 100, ERefreshType.Day);

        if (count / 100 == refreshTime)
        {
            if (buyMDId / 100 != refreshTime)
            {
                if (m_Data.Rounds - count % 100 == 0)
                {
                    if (m_CopySceneData.VIPLimitID == -1)
                    {
                        MessageTipManager.ShowTips(24052);
                        return;
                    }

                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
            else
            {
                if (m_Data.Rounds + buyMDId % 100 - count % 100 == 0)
                {
                    UIManager.ShowUI(228, (bSync, vParams) =>
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                    });
                    return;
                }
            }
        }

        UIManager.ShowUI(225, (bSync, vParam) =>
        {
            // 1. 打开扫荡系统，传入副本数据显示
            CEventManager.Instance.FireEvent(EEventType.Event_InitMopUpNeedUI, m_CopySceneData, m_Data, 0);
        });
    }

    /// <summary>
    /// After JugleGotoCopyScene it checks MinLvl, the current scene's CanEnterCopyScene flag and
    /// that the current scene is neither a copy scene nor MetaVerse, before the attempt check.
    /// </summary>
    public override void Btn3OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

        base.Btn3OnClick();

        if (!JugleGotoCopyScene())
        {
            return;
        }

        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (sceneClass == null)
        {
            return;
        }

        if (m_CopySceneData.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, ""));
            return;
        }

        if (!sceneClass.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(2003188);
            return;
        }

        if (sceneClass.Type == (int)ESceneType.Copy || sceneClass.SceneID == (int)ESceneID.MetaVerse)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }

        bool isGo = false;

        int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        int buyMDId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int refreshTime = TimeCheckHelp.CheckRefreshTime(count / 100, ERefreshType.Day);

        // A use stamp from an earlier refresh means attempts are free. Otherwise, with Rounds 3, 3
        // uses and no purchase today, 3 - 3 = 0 sends the player to the purchase window; with one
        // purchase, 3 + 1 - 3 = 1 and the request is sent.
        if (count / 100 != refreshTime)
        {
            isGo = true;
        }
        else if (buyMDId / 100 != refreshTime)
        {
            if (m_Data.Rounds - count % 100 != 0)
            {
                isGo = true;
            }
            else
            {
                if (m_CopySceneData.VIPLimitID == -1)
                {
                    MessageTipManager.ShowTips(24052);
                    return;
                }

                UIManager.ShowUI(228, (bSync, vParams) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                });
                return;
            }
        }
        else
        {
            if (m_Data.Rounds + buyMDId % 100 - count % 100 != 0)
            {
                isGo = true;
            }
            else
            {
                UIManager.ShowUI(228, (bSync, vParams) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_InitBuyCopySceneCountUI, m_CopySceneData);
                });
                return;
            }
        }

        // Every branch that reaches here has set isGo; the request uses m_CopySceneData.Id, and
        // panels 142 and 314 are closed afterwards.
        if (isGo)
        {
            CG_RequestGoToCopyScene request = new CG_RequestGoToCopyScene();
            request.CopySceneId = m_CopySceneData.Id;
            NetworkSystem.Instance.SendMessage(request);
        }

        UIManager.CloseUI(142);
        UIManager.CloseUI(314);
    }
    #endregion
}
