/*
 * Builds and runs a daily sign-in panel with three parts: a scroll grid of pooled DailySignItem
 * rows, a side grid of DailySignTag cumulative-reward markers, and a model shown through a render
 * texture. Awake wires the references and runs Init, InitRight, InitFakeObjShow and
 * UpdateGridPanel. It then calls OnEnable itself to subscribe to events. Init, InitRight,
 * GetSignList and DailySignTag.Init share one test: the day total is a multiple of 30 and the
 * stamp divided by 100 equals the refresh value. When it passes, they show the last finished set.
 * SetSignOK handles a finished sign by updating rows, counters, the stamp and a reward request.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;
using Games.FakeObject;
using Games.GlobeDefine;

public class DailySignPanel : ComponentBase
{
    private UIScrollView m_DailyScrollView;
    private UIGrid m_DailyGrid;
    private GameObject m_SignItem;
    private GameObject itemRoot01;
    private UIGrid m_RightGrid;
    private GameObject m_Tag;

    private UILabel m_RetroactiveLabel;
    private UILabel m_fakeObjName;

    /// <summary>
    /// Make-up signs still available, shown in the label. Init caps it by the double-reward
    /// counter, and SetSignOK lowers it on each make-up sign without letting it go below zero.
    /// </summary>
    private int nRetroactive;
    /// <summary>
    /// Signed-day count in the shown set. It drives the label, the row UpdateGridPanel scrolls to,
    /// and the cumulative reward lookup in SetSignOK.
    /// </summary>
    private int nDays;

    private UIItemCtrl m_ItemCtrl1;
    private UIItemCtrl m_ItemCtrl2;
    private UIItemCtrl m_ItemCtrl3;
    private UIItemCtrl m_ItemCtrl4;

    //假象相关

    private UITexture m_FakeObjTexture;

    /// <summary>
    /// Model shown in m_FakeObjTexture. It is created in Awake and hidden in OnDestroy.
    /// </summary>
    private FakeObject Fakeobj;

    /// <summary>
    /// Scroll target computed by UpdateGridPanel. m_tartgetOffset is its negation, so the clip
    /// offset and the scroll view position move together.
    /// </summary>
    private Vector2 m_targetPos;
    private Vector2 m_tartgetOffset;

    private int m_offsetY;
    public override void Awake()
    {
        ProfilerUtil.BeginSample("Awake");
        AttributeList tAttr = GetAttrList();

        // The indices into the attribute lists fix which prefab object fills each field, so
        // reordering the prefab lists changes this wiring.
        m_DailyScrollView = tAttr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_DailyGrid = tAttr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_SignItem = tAttr.m_lstGameObj[2];

        m_RightGrid = tAttr.m_lstGameObj[3].GetComponent<UIGrid>();
        m_Tag = tAttr.m_lstGameObj[4];

        m_RetroactiveLabel = tAttr.m_lstLabel[0];
        m_fakeObjName = tAttr.m_lstLabel[1];

        m_ItemCtrl1 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[5]);    
        m_ItemCtrl2 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[6]);
        m_ItemCtrl3 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[7]);
        m_ItemCtrl4 = CheckAndAddComp<UIItemCtrl>(tAttr.m_lstGameObj[8]);

        //假象相关
        m_FakeObjTexture = tAttr.m_lstTexture[0];
        // The model camera renders into its target texture, and this UITexture displays that
        // texture, so the model appears inside the panel.
        m_FakeObjTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;

        Fakeobj = new FakeObject();
        // The empty node is created under the panel only when none is held yet.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("Init");
        Init();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("InitRight");
        InitRight();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("InitFakeObjShow");
        InitFakeObjShow();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("UpdateGridPanel");
        UpdateGridPanel();
        ProfilerUtil.EndSample();

        ProfilerUtil.BeginSample("OnEnable");
        // Awake calls OnEnable directly, so the subscriptions, the grid Reposition and the scroll
        // all run after the initial build.
        OnEnable();
        ProfilerUtil.EndSample();
    }

    public override void OnEnable()
    {
        GameManager.gameManager.PlayerDataPool.IsInDailySignPanel = true;
        // These registrations are paired with the UnRegisterEvent calls in OnDisable, which use
        // the same handlers.
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetDailyDone, SetSignOK);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateSignPanel, SetTagOK);
        m_DailyGrid.Reposition();
        UpdateGridPanel();
    }

    public override void OnDisable()
    {
        GameManager.gameManager.PlayerDataPool.IsInDailySignPanel = false;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetDailyDone, SetSignOK);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateSignPanel, SetTagOK);
    }

    public override void OnPreDestroy()
    {
        base.OnPreDestroy();
        // Returns the pooled rows under the same key that Init uses for AddChild.
        // m_DailyGrid?.transform passes null if the grid reference is missing.
        Singleton<GameObjPool>.Instance.PutAllChild<DailySignItem>("DailySignItem", m_DailyGrid?.transform);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        if (Fakeobj != null)
        {
            Fakeobj.HideFakeObj(true);
        }
    }

    public void OnShow()
    {
        // Refreshes the scroll only after initialisation, because UpdateGridPanel reads the grid
        // and the nDays value set up in Awake.
        if(IsInited)
        UpdateGridPanel();
    }

    /// <summary>
    /// Fills the side grid's existing children in order with each FB_SignTotalReward row whose ID /
    /// 100 equals the set index, which is the day total / 30 capped at 2. The counter i advances
    /// only on a match, so matching rows land in consecutive children.
    /// </summary>
    private void InitRight()
    {
        int nYearMonth = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime);

        int date = TimeCheckHelp.CheckRefreshTime(nYearMonth / 100, ERefreshType.eRT_GetInSignIn);

        int nCurDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay);

        // Finished-set case: the index drops by one and is clamped to 0..2. For example, 60 total
        // days gives 60 / 30 - 1 = 1, so rows with ID / 100 of 1 are shown instead of 2.
        if (nCurDays % 30 == 0 && nYearMonth/100 == date)
        {
            List<FB_SignTotalReward> l = FB_SignTotalRewardProvider.Instance.ListData;
            int i = 0;
            for (int j = 0; j < l.Count; j++)
            {
                FB_SignTotalReward signTabTotal = l[j];
                int nTag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay);
                nTag = nTag / 30;
                nTag -= 1;
                if (nTag > 2)
                    nTag = 2;
                if (nTag < 0)
                    nTag = 0;

                if (nTag == signTabTotal.ID / 100)
                {
                    DailySignTag dt = CheckAndAddComp<DailySignTag>(m_RightGrid.GetChild(i).gameObject);
                    dt.Init(signTabTotal);
                    i++;
                }

            }
            // Lays out the children after their Init calls.
            m_RightGrid.Reposition();
        }
        else
        {
            List<FB_SignTotalReward> l = FB_SignTotalRewardProvider.Instance.ListData;
            int i = 0;
            for (int j = 0; j < l.Count; j++)
            {
                FB_SignTotalReward signTabTotal = l[j];
                int nTag = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay);
                nTag = nTag / 30;
                if (nTag > 2)
                    nTag = 2;
                if (nTag == signTabTotal.ID / 100)
                {
                    CheckAndAddComp<DailySignTag>(m_RightGrid.GetChild(i).gameObject).Init(signTabTotal);
                    i++;
                }

            }
            m_RightGrid.Reposition();
        }
    }

    private void SetTagOK(int nIndex)
    {
        // nIndex is one-based, so tag nIndex maps to child nIndex - 1.
        ComponentFactory.Inst.GetComponent<DailySignTag>(m_RightGrid.GetChild(nIndex - 1).gameObject).SetOpen();
    }

    /// <summary>
    /// Sets nDays and nRetroactive and writes the label. It then returns the old rows to the pool
    /// and adds one DailySignItem per GetSignList entry, passing each entry's position.
    /// </summary>
    private void Init()
    {
        int nYearMonth = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime);

        int date = TimeCheckHelp.CheckRefreshTime(nYearMonth / 100, ERefreshType.eRT_GetInSignIn);

        int nCurDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay);

        if (nCurDays % 30 == 0 && nYearMonth / 100 == date)
        {
            ProfilerUtil.BeginSample("init 1");
            // Finished set: the label shows 30 days and no make-up signs. nDays is then set back
            // to 0, so UpdateGridPanel targets the first row.
            nDays = 30;
            nRetroactive = 0;

            m_RetroactiveLabel.text = StrDictionary.GetClientDictionaryString(2040610, nDays, nRetroactive, 0);

            Singleton<GameObjPool>.Instance.PutAllChild<DailySignItem>("DailySignItem", m_DailyGrid.transform);

            List<FB_SignInReward> l = GetSignList();
            for (int i = 0; i < l.Count; ++i)
            {
                Singleton<GameObjPool>.Instance.AddChild<DailySignItem>("DailySignItem", m_DailyGrid.transform, true, m_SignItem).Init(i, l[i]);
            }
            nDays = 0;
            ProfilerUtil.EndSample();
        }
        else
        {
            ProfilerUtil.BeginSample("init 2");
            // The stamp's last two digits become nDays. Example: stamp % 100 = 12 gives nDays 12
            // and 30 - 12 = 18. With the double-reward counter % 100 at 1, the cap is 3 - 1 = 2,
            // so nRetroactive becomes 2. A counter of 5 gives a cap of -2, and the floor then
            // raises the result to 0.
            nDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime) % 100;
            nRetroactive = 30 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime) % 100;
            if (nRetroactive > 3 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DoubleRewardSignTime)%100)
            {
                nRetroactive = 3 - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DoubleRewardSignTime) % 100;
            }
            if (nRetroactive < 0)
                nRetroactive = 0;
            m_RetroactiveLabel.text = StrDictionary.GetClientDictionaryString(2040610, nDays, nRetroactive, 0);

            Singleton<GameObjPool>.Instance.PutAllChild<DailySignItem>("DailySignItem", m_DailyGrid.transform);

            List<FB_SignInReward> l = GetSignList();
            ProfilerUtil.EndSample();

            ProfilerUtil.BeginSample("init 3");
            for (int i = 0; i < l.Count; ++i)
            {
                Singleton<GameObjPool>.Instance.AddChild<DailySignItem>("DailySignItem", m_DailyGrid.transform, true, m_SignItem).Init(i, l[i]);
            }
            ProfilerUtil.EndSample();

            ProfilerUtil.BeginSample("init 4");
            m_DailyGrid.Reposition();
            ProfilerUtil.EndSample();
        }
        
    }

    /// <summary>
    /// Scrolls so the row holding child nDays is visible, taking five items per row and 144 units
    /// per row. Example: nDays 12 gives row 12 / 5 + 1 = 3 and a needed height of 432. If the view
    /// is 300 tall with clip offset 0, then 300 &lt; 432, so the clip offset becomes (0, -132) and
    /// the scroll view moves to local y 132. Nothing changes when the row already fits.
    /// </summary>
    private void UpdateGridPanel()
    {
        if (m_DailyGrid.GetChild(nDays) != null && m_DailyGrid.GetChild(nDays).gameObject != null && m_DailyScrollView.GetComponent<UIPanel>() != null)
        {
            if ((m_DailyScrollView.GetComponent<UIPanel>().GetViewSize().y - m_DailyScrollView.GetComponent<UIPanel>().clipOffset.y) < (nDays/5+1)*144)
            {
                m_tartgetOffset = new Vector2(0, -((nDays / 5 + 1) * 144 - m_DailyScrollView.GetComponent<UIPanel>().GetViewSize().y));
                m_targetPos = new Vector2(0, ((nDays / 5 + 1) * 144 - m_DailyScrollView.GetComponent<UIPanel>().GetViewSize().y));
                m_DailyScrollView.GetComponent<UIPanel>().clipOffset = (m_tartgetOffset);
                m_DailyScrollView.transform.localPosition = (m_targetPos);
            }
        }
    }

    /// <summary>
    /// Picks FB_SignInReward rows whose ID / 1000 equals the set index and whose ID % 1000 / 100
    /// equals the VipRewardSignCount mission value, keeping table order. For example, ID 1205
    /// matches set index 1 with a count of 2.
    /// </summary>
    private List<FB_SignInReward> GetSignList()
    {
        List<FB_SignInReward> curSignList = new List<FB_SignInReward>();
        List<FB_SignInReward> l = FB_SignInRewardProvider.Instance.ListData;
        int nIndex = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay) / 30;

        int nYearMonth = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime);

        int date = TimeCheckHelp.CheckRefreshTime(nYearMonth / 100, ERefreshType.eRT_GetInSignIn);

        int nCurDays = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay);

        // Finished-set case: the index drops by one and is clamped to 0..2. A total of 0 days also
        // passes the % 30 test and still selects index 0.
        if (nCurDays % 30 == 0 && nYearMonth / 100 == date)
        {
             nIndex -= 1;
            if (nIndex > 2)
                nIndex = 2;
            if (nIndex < 0)
                nIndex = 0;

            for (int i = 0; i < l.Count; i++)
            {
                if (l[i].ID / 1000 == nIndex && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_VipRewardSignCount) == (l[i].ID % 1000 / 100))
                {
                    curSignList.Add(l[i]);
                }
            }
            return curSignList;
        }

        // Outside the finished-set case only the upper bound of 2 is applied.
        if (nIndex > 2)
            nIndex = 2;
        for (int i = 0; i < l.Count; ++i)
        {
            if (l[i].ID / 1000 == nIndex && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_VipRewardSignCount) == (l[i].ID % 1000 / 100))
            {
                curSignList.Add(l[i]);
            }
        }

        return curSignList;

    }

    /// <summary>
    /// Finds the first row that reports a pending sign (HideSignOK) or a make-up sign
    /// (HideRetroactive). While the double-reward counter % 100 is below 3, it marks the next row
    /// as make-up capable. It then advances nDays and stops after that one row.
    /// </summary>
    private void SetSignOK()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        for (int i = 0; i < m_DailyGrid.transform.childCount; i++)
        {
            if (ComponentFactory.Inst.GetComponent<DailySignItem>(m_DailyGrid.GetChild(i).gameObject).HideSignOK())
            {
                if (i + 1 < m_DailyGrid.transform.childCount && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DoubleRewardSignTime) %100 ) < 3)
                {
                    ComponentFactory.Inst.GetComponent<DailySignItem>(m_DailyGrid.GetChild(i + 1).gameObject).SetRetroactive(true);
                }

                int nTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime);
                int nnTime = TimeCheckHelp.CheckRefreshTime(nTime / 100, ERefreshType.eRT_GetInSignIn);
                // When the stamp's upper part differs from the refresh value, the stamp is
                // rewritten with the new value and its count incremented. For example, upper part
                // 7, count 12 and refresh 8 give 8 * 100 + 12 + 1 = 813.
                if (nTime / 100 != nnTime)
                {
                    GameManager.gameManager.MissionManager.Missions.SetMissionDataById(EMissionDataId.EMissionData_GetInDaySignTime, nnTime * 100 + (nTime % 100) + 1);
                }

                nDays++;
                // A cumulative reward is requested only if a row exists for this day count and its
                // Index bit in the TotalRewardSignTime flags is clear. nParam1 adds the set index
                // times 100, so day 7 with 45 total days sends 7 + 1 * 100 = 107.
                FB_SignTotalReward nTabs = FB_SignTotalRewardProvider.Instance.GetDataById(nDays);
                if (nTabs != null && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_TotalRewardSignTime), nTabs.Index))
                {
                    CG_RewardType info = new CG_RewardType();
                    info.Type = 12;
                    info.nParam1 = nDays + GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay) / 30 * 100;
                    NetworkSystem.Instance.SendMessage(info);
                }

                if (nRetroactive < 0)
                    nRetroactive = 0;
                m_RetroactiveLabel.text = StrDictionary.GetClientDictionaryString(2040610, nDays, nRetroactive, 0);
                break;
            }
            else if (ComponentFactory.Inst.GetComponent<DailySignItem>(m_DailyGrid.GetChild(i).gameObject).HideRetroactive())
            {
                if (i + 1 < m_DailyGrid.transform.childCount && (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DoubleRewardSignTime) % 100) < 3)
                {
                    ComponentFactory.Inst.GetComponent<DailySignItem>(m_DailyGrid.GetChild(i + 1).gameObject).SetRetroactive(true);
                }

                nDays++;
                // A make-up sign also uses up one remaining make-up sign, floored at 0.
                nRetroactive--;
                if (nRetroactive <= 0)
                    nRetroactive = 0;

                FB_SignTotalReward nTabs = FB_SignTotalRewardProvider.Instance.GetDataById(nDays);
                if (nTabs != null && !BitOperator.GetBitFlag(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_TotalRewardSignTime), nTabs.Index))
                {
                    CG_RewardType info = new CG_RewardType();
                    info.Type = 12;
                    info.nParam1 = nDays + GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMissionData_DaySignTotalDay) / 30 * 100;
                    NetworkSystem.Instance.SendMessage(info);
                }

                if (nRetroactive < 0)
                    nRetroactive = 0;
                m_RetroactiveLabel.text = StrDictionary.GetClientDictionaryString(2040610, nDays, nRetroactive, 0);
                break;
            }
        }
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        UIManager.CloseUI(EUIID.UI_DailySignPanel, true);

    }

    private void InitFakeObjShow()
    {
        // Reads the model to show from the Param of client config row 10000. If either table row
        // is missing, the name and model are left unset.
        FB_ClientConfig tabClient = FB_ClientConfigProvider.Instance.GetDataById(10000);
        if (tabClient == null)
            return;

        FB_StarSoulUnitBase tabFakeObjUnit = FB_StarSoulUnitBaseProvider.Instance.GetDataById(tabClient.Param);
        if (tabFakeObjUnit == null)
            return;

        m_fakeObjName.text = tabFakeObjUnit.Name; 

        // The model is built only when none is loaded or when the loaded id differs from the
        // configured one.
        if (Fakeobj.FakeObjectById == null || Fakeobj.FakeObjectById.Id != tabFakeObjUnit.FakeObjId)
        {
            Fakeobj.initFakeObject(tabFakeObjUnit.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1,-1,-1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
            Fakeobj.PlayLeisureAnim();
        }
    }
}
