/*
 * A team prompt that asks each member to agree to enter a copy scene within a 30 second countdown.
 * OnOpenUI forwards the scene id as an event to InitPanel, which fills in the scene name, level
 * range, three member slots and bonus rates, then restarts the countdown. Every frame, Update
 * advances the countdown bar and label through UpdateCoolDown. At zero it agrees automatically and
 * closes the UI. The UI also closes when the player refuses or leaves the team, or when
 * OnChangeScene finds that no listed member is still waiting. AutoRefuseGotoCopyScene is set true
 * on Awake and cleared when the countdown ends or everyone has agreed.
 */
using System.Text;
using Framework;
using Games;
using Games.LogicObj;
using Shark;
using UnityEngine;

internal class GoToCopySceneUILogic : ComponentBase
{
    private TeamManager TeamManager
    {
        get { return GameManager.gameManager.TeamManager; }
    }

    private Obj_MainPlayer vMainPlayer { get { return ObjManager.Instance.MainPlayer; } }

    private UILabel Target;
    private UILabel Limit;

    private Transform[] MemberList;
    private UILabel Desc;
    private UIProgressBar CoolDownSprite;
    private bool bUpdate = true;
    private UILabel CoolDownLabel;

    private UIButton AgreeBtn;
    private UIButton RefuseBtn;
    private UILabel ExpAddRate;
    private UILabel MonsterHpRate;
    private UILabel ExpAddDesc;


    /// <summary>
    /// The countdown length in seconds; UpdateCoolDown adds one second so the label starts at 30
    /// rather than 29.
    /// </summary>
    private const float Duration = 30f;
    private float StartTime;
    /// <summary>
    /// Starts at Duration + 1, so the first UpdateCoolDown always writes the label; afterwards the
    /// label is only rewritten when the whole second drops.
    /// </summary>
    private int LastSecond;
    private string DianFengLvl = "DianFengLvl_00";
    private string NormalLvl = "DianFengLvl_01";

    private void InitAttr()
    {
        AttributeList attribute = GetAttrList();

        // The prompt has exactly three member slots; InitPanel and OnChangeScene loop over indices
        // 0 to 2 to match.
        MemberList = new Transform[3];

        MemberList[0] = attribute.m_lstGameObj[0].transform;
        MemberList[1] = attribute.m_lstGameObj[1].transform;
        MemberList[2] = attribute.m_lstGameObj[2].transform;
        CoolDownSprite = attribute.m_lstGameObj[3].GetComponent<UIProgressBar>();

        Target = attribute.m_lstLabel[0];
        Limit = attribute.m_lstLabel[1];
        Desc = attribute.m_lstLabel[2];
        CoolDownLabel = attribute.m_lstLabel[3];
        ExpAddRate = attribute.m_lstLabel[4];
        MonsterHpRate = attribute.m_lstLabel[5];
        ExpAddDesc = attribute.m_lstLabel[6];


        AgreeBtn = attribute.m_lstUIButton[0];
        AgreeBtn.onClick.Add(new EventDelegate(OnAgreeBtnClick));
        RefuseBtn = attribute.m_lstUIButton[1];
        RefuseBtn.onClick.Add(new EventDelegate(onRefuseBtnClick));
    }

    public override void Awake()
    {
        InitAttr();
        TeamManager.AutoRefuseGotoCopyScene = true;
        UIManager.CloseUI(142, true);
        UIManager.CloseUI(314, true);

        // OnEnable is called here by hand so the event handlers are registered before Start checks
        // team membership; the frame timer created afterwards is what drives Update.
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void Start()
    {
        OnTeamChange();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenGoToCopyScene, InitPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_AgreeGoToCopyScene, UpdateMemberInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GoToCopySceneChangeScene, OnChangeScene);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GoToCopySceneTeamChange, OnTeamChange);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenGoToCopyScene, InitPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_AgreeGoToCopyScene, UpdateMemberInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GoToCopySceneChangeScene, OnChangeScene);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GoToCopySceneTeamChange, OnTeamChange);
    }

    public override void Update()
    {
        UpdateCoolDown();
    }

    public void OnAgreeBtnClick()
    {
        // The team leader cannot send a response, so the countdown's automatic agree does nothing
        // for the leader.
        if (vMainPlayer.IsTeamLeader()) return;
        TeamManager.ReturnGoToCopyScene(true);

        // Both buttons are disabled after answering, so the member cannot send a second response.
        AgreeBtn.isEnabled = false;
        RefuseBtn.isEnabled = false;
    }

    public void onRefuseBtnClick()
    {
        TeamManager.ReturnGoToCopyScene(false);
        UIManager.CloseUI(220, true);
    }

    private void InitPanel(int nCopySceneId)
    {
        FB_CopySceneLimit limit = FB_CopySceneLimitProvider.Instance.GetDataById(nCopySceneId);
        if (limit != null)
        {
            UIManager.SetLabel(Target, limit.Name);

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append("(");
            sb.Append(Utils.GetLvlString(limit.MinLvl));
            sb.Append(Utils.Ji);
            sb.Append("-");
            sb.Append(Utils.GetLvlString(limit.MaxLvl));
            sb.Append(Utils.Ji);
            sb.Append(")");
            string lvlLimit = sb.ToString();
            // The builder is recycled only after ToString has copied out its contents.
            MyStrBuilder.Recycle(sb);

            UIManager.SetLabel(Limit, lvlLimit);
        }

        for (int i = 0; i < 3; i++)
        {
            UpdateMemberInfo(i);
        }

        StartTime = Time.time;
        // Resetting StartTime, LastSecond and bUpdate together restarts the countdown when the
        // prompt is opened again.
        LastSecond = (int)Duration + 1;
        bUpdate = true;
        UpdateCoolDown();

        if (vMainPlayer.IsTeamLeader())
        {
            AgreeBtn.isEnabled = false;
        }

        if (nCopySceneId != 702)
        {
            UIManager.SetLabel(ExpAddDesc, StrDictionary.GetClientDictionaryString(2000091));
            // The experience bonus is 15 percent per member beyond the first, for example 3
            // members give 30%.
            UIManager.SetLabel(ExpAddRate, ((TeamManager.MemberCount - 1) * 15) + "%");

            FB_TeamPlatform data = FB_TeamPlatformProvider.Instance.GetDataById(TeamManager.AutoMatchTargetId);
            MonsterHpRate.transform.parent.gameObject.SetActive(data != null && data.IsShowAddHp);

            if (data != null && data.IsShowAddHp)
            {
                LogModule.DebugLog("SetHp");
                int rate = 100;
                // The monster HP rate is 100% for one member, 160% for two and 220% for three or
                // more, and is shown only when the team platform entry has IsShowAddHp set.
                if (TeamManager.MemberCount > 2)
                {
                    rate =  220;
                }
                else if (TeamManager.MemberCount > 1)
                {
                    rate = 160;
                }

                UIManager.SetLabel(MonsterHpRate, rate + "%");
            }
        }

        else
        {
            UIManager.SetLabel(ExpAddDesc, "");
            UIManager.SetLabel(ExpAddRate, "");
            MonsterHpRate.transform.parent.gameObject.SetActive(true);
            // Scene 702 hides the experience texts, always shows the HP rate and uses a steeper
            // scale: 100%, 180% or 260% for one, two, or three or more members.
            int rate = 100;
            if (TeamManager.MemberCount > 2)
            {
                rate = 260;
            }
            else if (TeamManager.MemberCount > 1)
            {
                rate = 180;
            }
            UIManager.SetLabel(MonsterHpRate, rate + "%");
        }
    }

    private void UpdateMemberInfo(int nIndex)
    {
        TeamMemberUnit unit = TeamManager.GetMemberByIndex(nIndex);
        // The member is fetched before the slot index is range-checked, so an index outside the
        // three slots returns at one of the two checks.
        if (unit == null) return;

        if (nIndex < 0 || nIndex >= MemberList.Length)
        {
            return;
        }
        // A slot counts as occupied only when its CharGuid is positive; empty slots hide their
        // name, realm, level and title.
        bool bValid = (unit.CharGuid > 0);

        Transform trans = MemberList[nIndex];

        //要更新的
        UISprite sp = null;
        int menPai = unit.MenPai;
        int sex = unit.Sex;
        Transform t = trans.Find("HeadBg");
        if (t != null)
        {
            Transform t1 = t.Find("HeadIcon");
            if (t1 != null)
            {
                sp = t1.GetComponent<UISprite>();
                SetHeadIcon(sp, menPai, sex);
            }
        }

        t = trans.Find("Agree");
        if (t != null)
        {
            sp = t.GetComponent<UISprite>();
            SetHeadIcon(sp, menPai, sex);
            // The agree icon shows for an occupied slot that has accepted, is the team leader or
            // is a robot, since leaders and robots never send a response.
            t.gameObject.SetActive(bValid && (unit.AcceptGoToCopyScene || unit.CharGuid == TeamManager.GuidTeamLeader || unit.IsRobot));
        }

        t = trans.Find("UnAgree");
        if (t != null)
        {
            sp = t.GetComponent<UISprite>();
            sp.enabled = bValid;
            GameManager.Instance.SetHeadIconHui(sp, menPai, sex);
            // Robots never show the grey not-agreed icon; other members show it while the slot is
            // empty or they have not accepted.
            if (unit.IsRobot)
            {
                t.gameObject.SetActive(false);
            }
            else
            {
                t.gameObject.SetActive(!bValid || !unit.AcceptGoToCopyScene);
            }
        }

        t = trans.Find("Realm");
        if (t != null)
        {
            sp = t.GetComponent<UISprite>();
            UIManager.SetSprite(sp, UITool.GetJingJieSprite(unit.Realm));
            t.gameObject.SetActive(bValid);
        }

        t = trans.Find("Name");
        if (t != null)
        {
            UILabel label = t.GetComponent<UILabel>();
            UIManager.SetLabel(label, unit.Name);
            t.gameObject.SetActive(bValid);
        }

        t = trans.Find("Level");
        if (t != null)
        {
            // Levels above 350 are shown minus 350 with the DianFeng sprite, for example 372 shows
            // "22"; lower levels show unchanged with the normal sprite.
            bool bDianFeng = unit.Level > 350;

            UILabel label = t.GetComponent<UILabel>();
            UIManager.SetLabel(label, (bDianFeng ? unit.Level - 350 : unit.Level).ToString());
            t.gameObject.SetActive(bValid);

            Transform dianFeng = t.Find("Sprite");
            if (dianFeng != null)
            {
                sp = dianFeng.GetComponent<UISprite>();
                UIManager.SetSprite(sp, bDianFeng ? DianFengLvl : NormalLvl);
            }

        }

        t = trans.Find("Mine");
        if (t != null)
        {
            t.gameObject.SetActive(unit.CharGuid == vMainPlayer.GUID);
        }

        t = trans.Find("Title");
        if (t != null)
        {
            t.gameObject.SetActive(bValid);
        }
    }

    private void SetHeadIcon(UISprite sp, int menPai, int sex)
    {
        GameManager.Instance.SetHeadIcon(sp, menPai, sex);
    }

    private void OnTeamChange()
    {
        if (!vMainPlayer.IsInTeam())
        {
            onRefuseBtnClick();
        }
    }

    private void UpdateCoolDown()
    {
        if (!bUpdate) return;

        // Remaining time is Duration minus elapsed plus one, clamped to 0 to 30. For example, at
        // 10.5 seconds elapsed it is 20.5, so the label shows 20; it falls below one, and so
        // truncates to 0, once more than 30 seconds have elapsed.
        float secondsLeft = Mathf.Max(0, Mathf.Min(Duration, Duration - (Time.time - StartTime) + 1));
        float during = secondsLeft / Duration;
        int second = (int)secondsLeft;

        CoolDownSprite.Set(during);
        if (LastSecond > second)
        {
            UIManager.SetLabel(CoolDownLabel, second + Utils.Ji);
            LastSecond = second;
        }

        // When the countdown reaches zero the prompt agrees on the player's behalf, stops
        // updating, clears the auto-refuse flag and closes the UI.
        if (second <= 0)
        {
            OnAgreeBtnClick();
            bUpdate = false;
            TeamManager.AutoRefuseGotoCopyScene = false;
            UIManager.CloseUI(220, true);
        }
    }

    private void OnChangeScene()
    {
        bool bAllAgree = true;
        for (int i = 0; i < 3; i++)
        {
            TeamMemberUnit unit = TeamManager.GetMemberByIndex(i);
            // The prompt closes only when none of the three slots with a non-negative CharGuid is
            // still missing an acceptance.
            if (unit != null && unit.CharGuid >= 0 && !unit.AcceptGoToCopyScene)
            {
                bAllAgree = false;
                break;
            }
        }

        if (bAllAgree)
        {
            TeamManager.AutoRefuseGotoCopyScene = false;
            UIManager.CloseUI(220, true);
        }
    }

    public static void OnOpenUI(bool bSucc, object[] param)
    {
        // param[0] must hold a boxed int, the copy scene id, because it is unboxed directly;
        // InitPanel receives it through the event.
        CEventManager.Instance.FireEvent(EEventType.Event_OpenGoToCopyScene, (int)param[0]);
    }
}
