/*
 * Fills a versus panel with the local player's and one opponent's name, level, portrait, class
 * sprite, combat power, HP and LingGang bars, then keeps the bars current through events. Awake
 * binds the widgets by list index, hooks the skip button and registers the handlers, and OnDisable
 * removes the same handlers. The Event_ShowOfflineCompetitionMainUI event runs InitPanel, which
 * draws both sides from PlayerDataPool; the opponent's data comes from OfflineCompetionData. After
 * that, the HP and LingGang events redraw only their own labels and bars, and both sides use
 * GetCombatString to scale combat power.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class OfflineCompetitionTargetUILogic : ComponentBase
{
    private GameObject m_EffectRoot;
    private GameObject m_LadderRoundEffect;

    /// <summary>
    /// Widgets for the local player's side, written by InitMySelf, UpdateBlood and UpdateLingGang.
    /// </summary>
    private UILabel m_MyName;
    private UISprite m_MyHeadIcon;
    private UILabel m_MyLevel;
    private UISprite m_MyDianFengObj;
    private UISprite m_MyMenPai;
    private UISprite m_MyHpIcon;
    private UILabel m_MyHpLabel;
    private UILabel m_MyCombatPower;

    /// <summary>
    /// Widgets for the opponent's side, written by InitTarget and the target HP and LingGang
    /// handlers.
    /// </summary>
    private UILabel m_TargetName;
    private UISprite m_TargetHeadIcon;
    private UILabel m_TargetLevel;
    private UISprite m_TargetDianFengObj;
    private UISprite m_TargetMenPai;
    private UISprite m_TargetHpIcon;
    private UILabel m_TargetHpLabel;
    private UILabel m_TargetCombatPower;

    private UILabel m_TimeLimit;

    private UISprite m_MyHeadPeiShi;
    private UISprite m_TargetHeadPeiShi;

    /// <summary>
    /// Fill bars and their backgrounds, hidden whenever the matching maximum LingGang is zero or
    /// less.
    /// </summary>
    private UISprite m_MyLingGang;
    private UISprite m_TargetLingGang;
    private UISprite m_MyLingGangBg;
    private UISprite m_TargetLingGangBg;

    //总战力单位
    private UISprite m_MyUnitOfMeasurement;
    /// <summary>
    /// Set by GetCombatString; InitTarget then reads its sprite name to place the target combat
    /// label.
    /// </summary>
    private UISprite m_TargetUnitOfMeasurement;

    private LadderRoundEffect m_ladderRoundEffect;

    UIButton m_SkipPKBtn;

    void InitInspector()
    {
        // Widgets are bound by fixed position in the prefab's AttributeList, so reordering those
        // lists rebinds the wrong objects; entries 19 and 20 of the GameObject list are not read
        // here.
        AttributeList mAttrList = GetAttrList();
        List<GameObject> lstGameObj = mAttrList.m_lstGameObj;
        m_EffectRoot = lstGameObj[0];
        m_LadderRoundEffect = lstGameObj[1];

        m_MyName = lstGameObj[2].GetComponent<UILabel>();
        m_MyHeadIcon = lstGameObj[3].GetComponent<UISprite>();
        m_MyLevel = lstGameObj[4].GetComponent<UILabel>();
        m_MyDianFengObj = lstGameObj[5].GetComponent<UISprite>();
        m_MyMenPai = lstGameObj[6].GetComponent<UISprite>();
        m_MyHpIcon = lstGameObj[7].GetComponent<UISprite>();
        m_MyHpLabel = lstGameObj[8].GetComponent<UILabel>();
        m_MyCombatPower = lstGameObj[9].GetComponent<UILabel>();

        m_TargetName = lstGameObj[10].GetComponent<UILabel>();
        m_TargetHeadIcon = lstGameObj[11].GetComponent<UISprite>();
        m_TargetLevel = lstGameObj[12].GetComponent<UILabel>();
        m_TargetDianFengObj = lstGameObj[13].GetComponent<UISprite>();
        m_TargetMenPai = lstGameObj[14].GetComponent<UISprite>();
        m_TargetHpIcon = lstGameObj[15].GetComponent<UISprite>();
        m_TargetHpLabel = lstGameObj[16].GetComponent<UILabel>();
        m_TargetCombatPower = lstGameObj[17].GetComponent<UILabel>();

        m_TimeLimit = lstGameObj[18].GetComponent<UILabel>();

        m_MyHeadPeiShi = lstGameObj[21].GetComponent<UISprite>();
        m_TargetHeadPeiShi = lstGameObj[22].GetComponent<UISprite>();

        m_MyUnitOfMeasurement = lstGameObj[23].GetComponent<UISprite>();
        m_TargetUnitOfMeasurement = lstGameObj[24].GetComponent<UISprite>();

        List<UISprite> lstSprite = mAttrList.m_lstSprite;
        m_MyLingGang = lstSprite[0];
        m_TargetLingGang = lstSprite[1];
        m_MyLingGangBg = lstSprite[2];
        m_TargetLingGangBg = lstSprite[3];

        m_SkipPKBtn = mAttrList.m_lstUIButton[0];
        // The skip button starts hidden, and nothing in this class shows it again.
        m_SkipPKBtn.gameObject.SetActive(false);
        m_SkipPKBtn.onClick.Add(new EventDelegate(OnSkipPKBtnOnClick));
    }

    public override void Awake()
    {
        // Widgets are bound before any handler is registered, because every handler writes to
        // them.
        InitInspector();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    public override void OnEnable()
    {
        // Each registration has a matching UnRegisterEvent in OnDisable with the same generic
        // arguments, so a change to a handler's signature must be made in both places.
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowOfflineCompetitionMainUI, InitPanel);
        CEventManager.Instance.RegisterEvent<int, long, long>(EEventType.Event_UpdateTargetHp_Other, UpdateTargetHp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainPlayerHp, UpdateBlood);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OfflineCompetitionResetTargetHp, ResetTargetHp);

        CEventManager.Instance.RegisterEvent<long, long, bool>(EEventType.Event_UpdateTargetLingGang, UpdateTargetLingGang);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LingGangValueChange, UpdateLingGang);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowOfflineCompetitionMainUI, InitPanel);
        CEventManager.Instance.UnRegisterEvent<int, long, long>(EEventType.Event_UpdateTargetHp_Other, UpdateTargetHp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainPlayerHp, UpdateBlood);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OfflineCompetitionResetTargetHp, ResetTargetHp);

        CEventManager.Instance.UnRegisterEvent<long, long, bool>(EEventType.Event_UpdateTargetLingGang, UpdateTargetLingGang);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LingGangValueChange, UpdateLingGang);
    }

    public override void Update()
    {

    }

    void InitPanel()
    {
        // Both sides are rebuilt each time the panel is shown; HP bars are not set here and wait
        // for the HP events.
        InitMySelf();
        InitTarget();
    }

    void InitMySelf()
    {
        m_MyName.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        // Levels above 350 show the excess over 350 with DianFengLvl_00, e.g. 362 shows 12; levels
        // of 350 or lower show unchanged with DianFengLvl_01.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level > 350)
        {
            m_MyLevel.text = ((GameManager.gameManager.PlayerDataPool.AttrData.Level - 350)).ToString();
            m_MyDianFengObj.spriteName = "DianFengLvl_00";
        }
        else
        {
            m_MyLevel.text = GameManager.gameManager.PlayerDataPool.AttrData.Level.ToString();
            m_MyDianFengObj.spriteName = "DianFengLvl_01";
        }
        // Rounds MenPai down to a multiple of ten (with integer division 23 becomes 20) to build
        // the portrait name, and Sex is appended after "_0".
        var menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 * 10;
        m_MyHeadIcon.spriteName = "touxiang_icon_" + menpai.ToString() + "_0" + GameManager.gameManager.PlayerDataPool.AttrData.Sex;

        var changeJobId = GameManager.gameManager.PlayerDataPool.ChangeJobId;
        var ChangeJobData = FB_ChangeJobBaseProvider.Instance.GetDataById(changeJobId);
        // Without a change-job entry, or with a Sex other than 1 or 2, the class sprite keeps its
        // previous name.
        if (ChangeJobData != null)
        {
            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
            {
                m_MyMenPai.spriteName = ChangeJobData.HeadPic;
            }
            else if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 2)
            {
                m_MyMenPai.spriteName = ChangeJobData.HeadPicFemale;
            }
            m_MyMenPai.MakePixelPerfect();
        }
        m_MyCombatPower.text = GetCombatString(GameManager.gameManager.PlayerDataPool.AttrData.CombatValue, m_MyUnitOfMeasurement);
        if (null != m_MyHeadPeiShi)
        {
            PeiShiDatacs.SetPeiShi_Head(m_MyHeadPeiShi, GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID);
        }
    }
    /// <summary>
    /// Scales a combat value and sets the unit sprite to match, truncating instead of rounding. For
    /// a value of 100,000,000 or more, five digits are dropped and the result is divided by 1000:
    /// 123,456,789 gives 1234, then "1.234" with mainui_yi. For 100,000 or more, two digits are
    /// dropped and the result is divided by 100: 1,234,567 gives "123.45" with mainui_wan. Smaller
    /// values print unchanged and clear the sprite name.
    /// </summary>
    public string GetCombatString(long combatNum, UISprite m_UnitOfMeasurement)
    {
        string combatStr = null;
        if (combatNum >= (100000 * 1000))
        {
            combatStr = string.Format("{0:N3}", (combatNum / 100000) / 1000f);
            m_UnitOfMeasurement.spriteName = "mainui_yi";
        }
        else if (combatNum >= 100000)
        {
            combatStr = string.Format("{0:N2}", ((int)(combatNum / 100) / 100f));
            m_UnitOfMeasurement.spriteName = "mainui_wan";
        }
        else
        {
            combatStr = string.Format("{0}", combatNum);
            m_UnitOfMeasurement.spriteName = "";
        }
        return combatStr;
    }

    void UpdateBlood()
    {
        if (GameManager.gameManager.PlayerDataPool == null)
        {
            return;
        }
        long curHp = GameManager.gameManager.PlayerDataPool.AttrData.CurHp;
        long maxHp = GameManager.gameManager.PlayerDataPool.AttrData.MaxHP;

        // The label is written before the zero check, so it still updates when MaxHP is 0; only
        // the fill is skipped then.
        m_MyHpLabel.text = Utils.GetHpString(curHp, true) + "/" + Utils.GetHpString(maxHp, true);
        if (maxHp == 0)
            return;

        float pert = (float)curHp / (float)maxHp;
        // A positive fraction below 1% is raised to 0.01, so 5/1000 still shows a sliver, while
        // zero or negative HP empties the bar.
        if (pert > 0 && pert < 0.01)
        {
            pert = 0.01f;
        }
        if (pert > 0)
        {
            m_MyHpIcon.fillAmount = pert;
        }
        else
        {
            m_MyHpIcon.fillAmount = 0;
        }
    }

    void UpdateLingGang()
    {
        long maxLingGang = GameManager.gameManager.PlayerDataPool.AttrData.MaxLingGangValue;

        m_MyLingGang.gameObject.SetActive(maxLingGang > 0);
        m_MyLingGangBg.gameObject.SetActive(maxLingGang > 0);

        // With no LingGang capacity, the fill and sprite keep their old values behind the hidden
        // bar.
        if (maxLingGang <= 0)
        {
            return;
        }
        float pert = (float)GameManager.gameManager.PlayerDataPool.LingGangData.LingGangValue / (float)maxLingGang;

        m_MyLingGang.fillAmount = pert;

        //有灵罡值 且没有冷却时间    可以施放
        bool iscanCast = Singleton<ObjManager>.Instance.MainPlayer.IsLingGangValueCD || pert <= 0f ? false : true;

        // headPic16 marks the castable state and headPic15 the other state.
        m_MyLingGang.spriteName = iscanCast ? "2_hud1_headPic16" : "2_hud1_headPic15";
    }

    void InitTarget()
    {
        OfflineCompetionData data = GameManager.gameManager.PlayerDataPool.OfflineCompetionData;
        m_TargetName.text = data.TargetName;
        if (data.TargetLvl > 350)
        {
            m_TargetLevel.text = ((data.TargetLvl - 350)).ToString();
            m_TargetDianFengObj.spriteName = "DianFengLvl_00";
        }
        else
        {
            m_TargetLevel.text = data.TargetLvl.ToString();
            m_TargetDianFengObj.spriteName = "DianFengLvl_01";
        }

        // A negative TargetProfession takes the portrait and class sprite from client config
        // entries 5600 and 5601 instead of building them from profession and sex.
        if (data.TargetProfession < 0)
        {
            Shark.FB_ClientConfig menPaiBean = FB_ClientConfigProvider.Instance.GetDataById(5600);
            m_TargetHeadIcon.spriteName = menPaiBean.StringParam;

            menPaiBean = FB_ClientConfigProvider.Instance.GetDataById(5601);
            m_TargetMenPai.spriteName = menPaiBean.StringParam;
            m_TargetMenPai.MakePixelPerfect();

        }
        else
        {
            var targetMenpai = (int)((data.TargetProfession / 10) * 10);
            m_TargetHeadIcon.spriteName = "touxiang_icon_" + targetMenpai.ToString() + "_0" + data.TargetSex;
            // The unrounded profession is the change-job key, while the portrait uses the rounded
            // value.
            var changeJobId = data.TargetProfession;
            var changeJob = FB_ChangeJobBaseProvider.Instance.GetDataById(changeJobId);
            if (changeJob != null)
            {
                if (data.TargetSex == 1)
                {
                    m_TargetMenPai.spriteName = changeJob.TargetHeadPic;
                }
                else if (data.TargetSex == 2)
                {
                    m_TargetMenPai.spriteName = changeJob.TargetHeadPicFemale;
                }
                m_TargetMenPai.MakePixelPerfect();
            }
        }
        m_TargetCombatPower.text = GetCombatString(data.TargetCombatPower, m_TargetUnitOfMeasurement);
        // This relies on GetCombatString having just set the unit sprite: with no unit the label
        // sits at x -35, otherwise at x -67 to make room for the unit.
        if (string.IsNullOrEmpty(m_TargetUnitOfMeasurement.spriteName))
        {
            m_TargetCombatPower.transform.localPosition = new Vector3(-35, -6, 0);
        }
        else
        {
            m_TargetCombatPower.transform.localPosition = new Vector3(-67, -6, 0);
        }
        if (null != m_TargetHeadPeiShi)
        {
            PeiShiDatacs.SetPeiShi_Head(m_TargetHeadPeiShi, data.TargetHeadPeiShiId);
        }
    }

    void ResetTargetHp()
    {
        OfflineCompetionData data = GameManager.gameManager.PlayerDataPool.OfflineCompetionData;
        // Shows the stored TargetHp as both current and maximum, with a full bar.
        m_TargetHpLabel.text = Utils.GetHpString(data.TargetHp, true) + "/" + Utils.GetHpString(data.TargetHp, true);
        m_TargetHpIcon.fillAmount = 1;
    }

    void UpdateTargetHp(int nObjId, long lCurHp, long lHpMax)
    {
        // Any object whose ServerID differs from the main player's is treated as the opponent. For
        // the main player only the label changes, and UpdateBlood handles its bar. Nothing updates
        // while MainPlayer is null.
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer.ServerID != nObjId)
            {
                m_TargetHpLabel.text = Utils.GetHpString(lCurHp, true) + "/" + Utils.GetHpString(lHpMax, true);
                m_TargetHpIcon.fillAmount = (float)lCurHp / lHpMax;
            }
            else
            {
                m_MyHpLabel.text = Utils.GetHpString(lCurHp, true) + "/" + Utils.GetHpString(lHpMax, true);
            }
        }
    }

    /// <summary>
    /// Follows UpdateLingGang's rules, but the values and cooldown state come from the event
    /// arguments.
    /// </summary>
    void UpdateTargetLingGang(long nCurLingGang, long nMaxLingGang, bool isCD)
    {
        m_TargetLingGang.gameObject.SetActive(nMaxLingGang > 0);
        m_TargetLingGangBg.gameObject.SetActive(nMaxLingGang > 0);

        if (nMaxLingGang <= 0)
        {
            return;
        }
        float pert = (float)nCurLingGang / (float)nMaxLingGang;

        m_TargetLingGang.fillAmount = pert;
        bool iscanCast = isCD || pert <= 0f ? false : true;
        m_TargetLingGang.spriteName = iscanCast ? "2_hud1_headPic16" : "2_hud1_headPic15";
    }

    void OnSkipPKBtnOnClick()
    {
    }
}
