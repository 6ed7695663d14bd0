/*
 * Shows a main-city banner for a world boss's first kill and lets the player send a like for the
 * boss on display. Boss ids arrive through the open event and are kept in m_ListBossId, but only
 * one is shown at a time. Init fills the icon, name, first-killer text and optional countdown from
 * the boss, role-attribute, char-model and like tables. When the countdown in Update runs out, or
 * the timeout event fires, the shown id is dropped and the next queued id is displayed, or the
 * banner hides if none remain. The banner also shifts up or down as the chat button or
 * limit-activity area opens and closes.
 */
using System.Collections.Generic;
using System.Text;
using Games.GlobeDefine;
using Shark;
using Shark.FB_Table;
using UnityEngine;

class BossFirstKillLike : ComponentBase
{
    #region 内部成员变量

    private GameObject m_ActivityObj;
    private GrayUITexture m_BossTex;
    private UILabel m_NameLabel;
    private UILabel m_DescLabel;
    private UILabel m_TimeLabel;
    private List<int> m_ListBossId;
    /// <summary>
    /// Id of the boss on the banner and the id sent by the like button; -1 when no boss is current.
    /// </summary>
    private int m_CurId = -1;
    /// <summary>
    /// Seconds left on the shown countdown; -1 means no countdown, and Update then does nothing.
    /// </summary>
    private int m_CountDownSeconds = -1;
    /// <summary>
    /// Last server second seen, so the countdown drops by one only when the server clock's second
    /// changes, however often Update is called.
    /// </summary>
    private int m_nLastSecond = -1;
    
    /// <summary>
    /// Server time read in Update.
    /// </summary>
    System.DateTime vNowTime;
    int nNowTime;
    
    private WorldBossData BossData
    {
        // Read from the player data pool on every access, so it always reflects the pool's current
        // world boss data.
        get { return GameManager.gameManager.PlayerDataPool.WorldBossData; }
    }

    #endregion

    #region 初始化

    public override void Awake()
    {
        // The list and widgets must exist before OnEnable registers the handlers, because
        // InitLimitActivityOpen uses both.
        m_ListBossId = new List<int>();
        InitAttr();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    void InitAttr()
    {
        AttributeList CommonAttrList = GetAttrList();
        var lstGameObj = CommonAttrList.m_lstGameObj;
        // Indices refer to fixed slots in the prefab's attribute list.
        m_BossTex = lstGameObj[4].GetComponent<GrayUITexture>();

        var lstLabel = CommonAttrList.m_lstLabel;
        m_NameLabel = lstLabel[0];
        m_DescLabel = lstLabel[1];
        m_TimeLabel = lstLabel[2];

        var lstUIButton = CommonAttrList.m_lstUIButton;
        //点赞
        lstUIButton[5].onClick.Add(new EventDelegate(LikeBtnOnClick));

        // This child is the object that is shown, hidden and moved.
        m_ActivityObj = transform.Find("BossFirstKill").gameObject;
    }

    #endregion

    public override void Update()
    {

        if (m_CountDownSeconds >= 0)
        {
            vNowTime = Shark.TimeCheckHelp.GetCurServerDateTime();
            // Example: with 3 seconds left, the label shows "(3s)", "(2s)", "(1s)" and "(0s)" on
            // four successive server seconds. The value then goes to -1 and the timeout reset
            // runs.
            if (m_nLastSecond != vNowTime.Second)
            {
                m_nLastSecond = vNowTime.Second;
                StringBuilder temp = MyStrBuilder.Get();
                temp.Append("(");
                temp.Append(m_CountDownSeconds);
                temp.Append("s)");

                string strTime = temp.ToString();
                MyStrBuilder.Recycle(temp);

                m_TimeLabel.text = strTime;

                m_CountDownSeconds--;
                if (m_CountDownSeconds < 0)
                {
                    LimitActivityTimeOutReset();
                }
            }
        }
    }

    #region override

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_InitBossFirstKillLikeOpen, InitLimitActivityOpen);
        CEventManager.Instance.RegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitBossFirstKillLikeTimeOut, LimitActivityTimeOutReset);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_InitBossFirstKillLikeOpen, InitLimitActivityOpen);
        CEventManager.Instance.UnRegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitBossFirstKillLikeTimeOut,
            LimitActivityTimeOutReset);
    }

    public override void OnDestroy()
    {
        OnDisable();
        m_ActivityObj = null;
    }
    
    /// <summary>
    /// Offsets add to the current localPosition, so each open must be matched by a close or the
    /// banner drifts. The chat button moves it 120 units and the limit-activity area 105; other
    /// option types are ignored.
    /// </summary>
    private void MainChatBtnOpt(bool bIsOpen, EMainChatBtnOpt eType)
    {
        switch (eType)
        {
            case EMainChatBtnOpt.Opt_MainChatBtn:
                if (bIsOpen)
                {
                    m_ActivityObj.transform.localPosition +=
                        new Vector3(0f, 120f, 0f);
                }
                else
                {
                    m_ActivityObj.transform.localPosition -=
                        new Vector3(0f, 120f, 0f);
                }
                break;
            case EMainChatBtnOpt.Pot_LimitActivity:
                if (bIsOpen)
                {
                    m_ActivityObj.transform.localPosition +=
                        new Vector3(0f, 105f, 0f);
                }
                else
                {
                    m_ActivityObj.transform.localPosition -=
                        new Vector3(0f, 105f, 0f);
                }
                break;
        }
    }
    #endregion

    #region 逻辑

    public void InitLimitActivityOpen(int nId)
    {
        // Ids are kept once each, in arrival order.
        if (m_ListBossId != null && !m_ListBossId.Contains(nId))
        {
            m_ListBossId.Add(nId);
        }

        // While a boss is already showing, the new id only waits in the list until the current one
        // times out.
        if (m_ActivityObj.activeSelf)
        {
            return;
        }
        Init(nId);
    }
    
    private void Init(int nId)
    {
        m_CurId = nId;
        FB_WorldBoss boss = FB_WorldBossProvider.Instance.GetDataById(nId);
        // A missing boss or role row returns with m_CurId already changed but the banner left as
        // it was.
        if (boss == null)
        {
            return;
        }

        FB_RoleBaseAttr attr = FB_RoleBaseAttrProvider.Instance.GetDataById(boss.Param);
        if (attr == null)
        {
            return;
        }
        FB_CharModel charModel = FB_CharModelProvider.Instance.GetDataById(attr.CharModelID);
        if (charModel != null)
        {
            // A head picture name containing "Nil" counts as unset and is logged instead of
            // loaded.
            if (!string.IsNullOrEmpty(charModel.HeadPic) && !charModel.HeadPic.Contains("Nil"))
            {
                GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/BossIcon/" + charModel.HeadPic, m_BossTex));
            }
            else
            {
                LogModule.ErrorLog("表 FB_CharModel ID 為 " + attr.CharModelID + " 的數據沒有給BOSS配置頭像！請找相關策劃！");
            }
        }

        m_NameLabel.text = StrDictionary.GetClientDictionaryString(30001502, attr.Name, attr.Level);

        SMDBossFirstKillInfo info = BossData.GetBossFirstKillInfo(nId);

        // With no kill users the description keeps its previous text.
        if (info.KillUsers != null && info.KillUsers.Count >= 1)
        {
            m_DescLabel.text = StrDictionary.GetClientDictionaryString(30001501, info.KillUsers[0].UserName);
        }

        FB_WorldBossLike WoldLikeInfo = FB_WorldBossLikeProvider.Instance.GetDataById(nId);
        // A table value of -1 means no countdown, so the time label is hidden.
        if (WoldLikeInfo.CountDownSeconds != -1)
        {
            m_CountDownSeconds = WoldLikeInfo.CountDownSeconds;
            m_TimeLabel.gameObject.SetActive(true);
        }
        else
        {
            m_CountDownSeconds = -1;
            m_TimeLabel.gameObject.SetActive(false);
        }

        m_ActivityObj.SetActive(true);
    }

    /// <summary>
    /// Does nothing while the banner is hidden. Example: list [5, 8] with 5 showing; the reset
    /// removes 5 and calls Init(8). A later reset removes 8 and hides the banner.
    /// </summary>
    public void LimitActivityTimeOutReset()
    {
        if (m_ActivityObj.activeSelf)
        {
            if (m_ListBossId != null && m_ListBossId.Contains(m_CurId))
            {
                m_ListBossId.Remove(m_CurId);
                m_CurId = -1;
                m_CountDownSeconds = -1;
            }
            if (m_ListBossId != null && m_ListBossId.Count > 0)
            {
                Init(m_ListBossId[0]);
            }
            else
            {
                m_CurId = -1;
                m_CountDownSeconds = -1;
                m_ActivityObj.SetActive(false);
            }
        }
    }

    #endregion

    #region 事件响应

    /// <summary>
    /// Sends a like request for whichever boss id is current when clicked.
    /// </summary>
    public void LikeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int) ESoundDefine.ClickBtnDefault);
        CG_BossFirstKillLike_Ask msg = new CG_BossFirstKillLike_Ask();
        msg.BossId = m_CurId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    #endregion
}
