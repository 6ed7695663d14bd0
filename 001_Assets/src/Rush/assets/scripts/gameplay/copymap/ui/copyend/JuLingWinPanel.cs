/*
 * Shows the result panel for a JuLing copy scene and offers either a continue-challenge button or
 * an exit button. Init reads a GC_CopySceneEnd message to set the grade sprite, the final-stage
 * tip, a line about the equipment reward, the time cost and the currency cell, and it decides
 * whether this counts as the last boss level. Update counts the experience label up; when that
 * finishes, ShowBtns waits 0.3 s, starts the parent's countdown and reveals one of the two
 * buttons. The countdown text and the countdown's end action branch on the same m_bIsLastBossLevel
 * flag as the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CSProtocol;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class JuLingWinPanel : CopyEndBasePanel
{
    public UILabel m_returnBtnLabel;
    public UILabel m_continueBtnLabel;
    public UILabel m_ExpLabel;
    public UILabel m_currentTimeConsumeLabel;

    public GameObject m_exitBtn;
    public GameObject m_continueBtn;
    public UILabel m_Info;

    /// <summary>
    /// Copied from the message's CopySceneType in Init. A value of 1 selects the defence icon and 2
    /// the attack icon, and the value is sent back unchanged when the player continues.
    /// </summary>
    int JuLingType = -1;
    public UIItemCtrl m_Money;
    public UILabel m_LastTip;
    public UISprite m_CSEvalue;

    public GameObject m_NormalObj;

    /// <summary>
    /// Holds nine names, for indexes 0 to 8, filled in Awake from consecutive dictionary ids
    /// starting at 2003074; Init indexes into it with fuLingId / 10000.
    /// </summary>
    public string[] EquipName;

    private long m_jingHuaSum;
    private int m_jingHuaCouter = 0;
    private bool m_bIsOnShowJingHuaCount = false;
    const int AttIcon = 150000022;//攻击精粹
    const int DefIcon = 150000023;//防御精粹
    /// <summary>
    /// Experience count-up target and displayed value. Update gates on m_bIsOnShowJingHuaCount but
    /// steps this pair.
    /// </summary>
    private long m_ExpSum;
    private long m_ExpCouter = 0;
    private bool m_bIsOnShowExpCount = false;
    /// <summary>
    /// Chooses between exit (true) and continue (false) for the visible button, its countdown text
    /// and the countdown's end action. It is set in Init and is not cleared anywhere in this class.
    /// </summary>
    private bool m_bIsLastBossLevel = false;
    private string m_Sure;
    private string m_TiaoZhan;
    private int m_PveCopyEndItemId;

    public override void Awake()
    {
        // Button captions are looked up once here and later combined with the countdown number in
        // UpdateReturnBtnCountDownTxt.
        m_Sure = StrDictionary.GetClientDictionaryString(1662072);
        m_TiaoZhan = StrDictionary.GetClientDictionaryString(1667057);

        EquipName = new string[9];
        for (int i = 0; i < EquipName.Length; i++)
        {
            EquipName[i] = StrDictionary.GetClientDictionaryString(2003074 + i);
        }

        m_PveCopyEndItemId =Utils.GetBitNumOfItemShowTypeList(3701);
        SetAttributes();


        // Both buttons stay hidden until ShowBtns picks one after the count-up.
        m_exitBtn.SetActive(false);
        m_continueBtn.SetActive(false);

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void SetAttributes()
    {
        // Binds by index: objects 0 to 3 are the exit button, continue button, currency cell and
        // normal block. Labels 0 to 4 and 6 are used, and sprite 0 is the grade sprite.
        AttributeList list = GetAttrList();
        List<GameObject> gameObj =list.m_lstGameObj;
        m_exitBtn = gameObj[0];
        m_continueBtn = gameObj[1];
        m_Money = this.CheckAndAddComp<UIItemCtrl>(gameObj[2]);
        m_NormalObj = gameObj[3];
        List<UILabel> lstLabel = list.m_lstLabel;
        m_returnBtnLabel = lstLabel[0];
        m_continueBtnLabel = lstLabel[1];
        m_ExpLabel = lstLabel[2];
        m_currentTimeConsumeLabel = lstLabel[3];
        m_Info = lstLabel[4];
        m_LastTip = lstLabel[6];
        m_CSEvalue = list.m_lstSprite[0];

        // The buttons are wired directly, so a click leaves or continues at once without waiting
        // for the countdown.
        m_exitBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(MaskOnClckExit));
        m_continueBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ContinueChallengeBtnOnClick));
       
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public override void Init(PveCopyEndUI parent, object vObjMsg)
    {
        GC_CopySceneEnd vMsg = vObjMsg as GC_CopySceneEnd;
        if (vMsg == null) return;
        m_parent = parent;


        //屏蔽三阶最后一关标签
        bool IsLastTip = false;
        // Configs 2400 and 2401 hold the stage ids that GetNextJuLingCSbaseId also uses as caps.
        // The tip appears only on a first clear of either stage.
        FB_ClientConfig e1 = FB_ClientConfigProvider.Instance.GetDataById(2400);
        if (e1 != null && vMsg.LastJLCSbaseId == e1.Param && vMsg.IsFirstVictory)
        {
            IsLastTip = true;
        }
        FB_ClientConfig e2 = FB_ClientConfigProvider.Instance.GetDataById(2401);
        if (e2 != null && vMsg.LastJLCSbaseId == e2.Param && vMsg.IsFirstVictory)
        {
            IsLastTip = true;
        }
        m_LastTip.gameObject.SetActive(IsLastTip);

        if (vMsg.IsFirstVictory)//首次通过本界战场
        {
            //CSEvalue
            m_CSEvalue.spriteName = "S";

            //副本通关信息
            m_Info.gameObject.SetActive(false);
            // The info line was hidden just above and is shown again only if the stage has a
            // FuLingId other than -1.
            FB_JuLingCSbase jlBase = FB_JuLingCSbaseProvider.Instance.GetDataById(vMsg.LastJLCSbaseId);
            if (jlBase != null && jlBase.FuLingId != -1)
            {
                int fuLingId = jlBase.FuLingId;

                // fuLingId / 10000 indexes EquipName and the remainder picks the text. For 30005
                // the index is 3 and the remainder 5; because 5 is not 1, the level-up table is
                // checked, and if it holds 30005 the text uses string 2003084 with the name and 5.
                // A remainder of 1 uses string 2003083 with just the name.
                int EquipId = fuLingId / 10000;
                if(EquipId>=0 && EquipId<=8)
                {
                    string EquipString = EquipName[EquipId];
                    if (fuLingId % 10000 == 1)
                    {
                        m_Info.text = StrDictionary.GetClientDictionaryString(2003083, EquipString);
                    }
                    else if (FB_EquipFuLingLevelUpProvider.Instance.GetDataById(fuLingId) != null)
                    {
                        m_Info.text = StrDictionary.GetClientDictionaryString(2003084, EquipString,fuLingId%10000);
                    }
                }
                    // This is shown even when the index is out of range or no text was set, in
                    // which case the label keeps its earlier text.
                    m_Info.gameObject.SetActive(true);
            }
        }
        else
        {
            //CSEvalue
            m_CSEvalue.spriteName = "A";
            // A repeat clear gets grade A, a fixed message and the exit path.
            m_Info.text = StrDictionary.GetClientDictionaryString(2003085);
            m_Info.gameObject.SetActive(true);
            m_bIsLastBossLevel = true;
        }

        if (vMsg.CurTimeCostSpecified)
            UIManager.SetLabel(m_currentTimeConsumeLabel, UITool.GetTimeStringBySec(vMsg.CurTimeCost));
        JuLingType = vMsg.CopySceneType;
        //icon

        if (JuLingType == 1)//防御
        {
            // Any other CopySceneType leaves the currency cell's item unchanged, though its count
            // is still set below.
            CItem itemInfo = new CItem();
            itemInfo.ItemId = DefIcon;
            m_Money.ChangeItem(itemInfo, m_PveCopyEndItemId);
            m_Money.SetBtnOnClickNoneBtn();
        }
        else if (JuLingType == 2)
        {
            CItem itemInfo = new CItem();
            itemInfo.ItemId = AttIcon;
            m_Money.ChangeItem(itemInfo, m_PveCopyEndItemId);
            m_Money.SetBtnOnClickNoneBtn();
        }
        // CopySceneParam is shown as the currency amount and is also passed as the first argument
        // to StartShowJingHuaCount.
        m_Money.SetCountLabel(Utils.GetExpString(vMsg.CopySceneParam));

        //防止之前因为 打副本 缺少协议发送导致下一关变成当前关。 打完副本掉两关
        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_JuLing_LastBoss) != (int)EJuLingIsLastBoss.EJLILB_False)
        {
            m_bIsLastBossLevel = true;
        }

        StartShowJingHuaCount(vMsg.CopySceneParam, vMsg.Exp);

        m_NormalObj.SetActive(true);
    }

    public override void Update()
    {
        if (m_bIsOnShowJingHuaCount)
        {
            if (m_ExpCouter < m_ExpSum)
            {
                if (m_ExpCouter < m_ExpSum)
                {
                    // Each step adds 3 percent of the experience, with a minimum of 1, and the
                    // call after the counter reaches the sum writes the exact sum. With 0
                    // experience, the first call writes 0, ends the count-up and moves on to the
                    // buttons.
                    m_ExpCouter += System.Math.Max(1L, (long)(m_ExpSum * 0.03f));
                    m_ExpLabel.text = Utils.GetExpString(m_ExpCouter);
                }

            }
            else
            {
                m_ExpLabel.text = Utils.GetExpString(m_ExpSum);
                m_bIsOnShowJingHuaCount = false;

                // Leads through CheckLastBossLevel to ShowBtns. The flag was cleared just above,
                // so this runs once per count-up.
                StartShowFuWenIcon();
            }
        }
    }

    private void StartShowJingHuaCount(long nSum, long nSumExp)
    {
        m_jingHuaSum = nSum;
        m_ExpCouter = 0;
        m_ExpSum = nSumExp;
        m_jingHuaCouter = 0;
        m_bIsOnShowJingHuaCount = true;
    }

    private void StartShowFuWenIcon()
    {
        CheckLastBossLevel();
    }

    private void CheckLastBossLevel()
    {
        StartCoroutineManager.inst.StartCoroutine(ShowBtns());
    }

    private Obj_MainPlayer vMainPlayer => Singleton<ObjManager>.Instance.MainPlayer;

    private void TongGuanTweenFinish()
    {
        StartCoroutineManager.inst.StartCoroutine(ShowBtns());
    }


    private IEnumerator ShowBtns()
    {
        // After 0.3 s the countdown starts and exactly one button becomes visible, chosen by
        // m_bIsLastBossLevel.
        yield return new WaitForSeconds(0.3f);

        if (m_parent != null)
        {
            m_parent.StartCountDown();
        }
        if (m_bIsLastBossLevel)
        {
            m_exitBtn.SetActive(true);
            m_continueBtn.SetActive(false);
        }
        else
        {
            m_exitBtn.SetActive(false);
            m_continueBtn.SetActive(true);
        }
    }

    // 获取下关 的juLingcsBaseId
    public int GetNextJuLingCSbaseId(EJuLingCsType vType)
    {
        // Stays -1 for any type other than defence or attack.
        int ret = -1;
        if (vType == EJuLingCsType.JLC_Defence)
        {
            // The next stage is the stored id plus 1. A stored 0 gives 1, which is replaced by
            // 101001.
            ret = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_JuLing_DefId) + 1;
            if(ret == 1)
            {
                ret = 101001;
            }
            FB_ClientConfig econfig = FB_ClientConfigProvider.Instance.GetDataById(2400);
            if(econfig == null)
            {
                return -1;
            }
            // The id is capped at the config's Param before the rollover check; a missing config
            // returns -1.
            if (ret >= econfig.Param)
            {
                ret = econfig.Param;
            }
            // When the low three digits exceed 9, the id rolls over to the next block: 101010 has
            // a remainder of 10, so it becomes (101 + 1) * 1000 + 1 = 102001.
            if(ret % 1000 > 9)
            {
                ret = (ret/1000 + 1) * 1000 + 1;
            }
        }
        else if (vType == EJuLingCsType.JLC_Attack)
        {
            // Attack follows the same steps as defence, with 201001 as the start and config 2401
            // as the cap.
            ret = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_JuLing_AttId) + 1;
            if (ret == 1)
            {
                ret = 201001;
            }
            FB_ClientConfig econfig = FB_ClientConfigProvider.Instance.GetDataById(2401);
            if (econfig == null)
            {
                return -1;
            }
            if (ret >= econfig.Param)
            {
                ret = econfig.Param;
            }
            if (ret % 1000 > 9)
            {
                ret = (ret / 1000 + 1) * 1000 + 1;
            }
        }

        return ret;
    }

    public void ReturnBtnOnClick()
    {// 最后一层
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // Quits the copy scene directly, rather than sending CG_OptOnCSEnd as MaskOnClckExit does.
        Singleton<ObjManager>.Instance.MainPlayer.QuitCopyScene();
        ClosePanel();
    }

    public void ContinueChallengeBtnOnClick()
    {//进入下关
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        CG_RequestJuLingChallenge cg = new CG_RequestJuLingChallenge();
        cg.JuLingType = JuLingType;
        // Continues with the same JuLingType that arrived in the end message, flagged as a free
        // challenge.
        cg.IsFreeChallenge = true;
        NetworkSystem.Instance.SendMessage(cg);
        ClosePanel();
        CEventManager.Instance.FireEvent(EEventType.Event_ResetExitState, null);
    }

    private void MaskOnClckExit()
    {
        if (vMainPlayer == null)
        {
            // With no main player, this only logs: nothing is sent and the panel stays open.
            LogModule.ErrorLog("vMainPlayer is null in jvlingwinPanel");
            return;
        }
        CG_OptOnCSEnd msg = new CG_OptOnCSEnd();

        //已经是队长，队长可以返回组队副本
        if (vMainPlayer.IsTeamLeader())
        {
            msg.OptRequest = (int)EOptOnCSEnd.EOptOnCSE_Leave;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            msg.OptRequest = (int)EOptOnCSEnd.EOptOnCSE_LeaveSingle;
            NetworkSystem.Instance.SendMessage(msg);
        }

        vMainPlayer.CancelAllMoveOpt(false, false);
        if (m_parent != null)
        {
            m_parent.ClosePanel();
        }
    }

    /// <summary>
    /// A null-safe close of the parent, shared by ReturnBtnOnClick and ContinueChallengeBtnOnClick.
    /// </summary>
    private void ClosePanel()
    {
        if (m_parent != null)
        {
            m_parent.ClosePanel();
        }
    }

    public void ExitBtnOnCilck()
    {
        Singleton<ObjManager>.Instance.MainPlayer.QuitCopyScene();
        if (m_parent != null)
        {
            m_parent.ClosePanel();
        }
    }

    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        StringBuilder btnLabelContent = new StringBuilder();
        // With a counter of 5, the exit case writes m_Sure followed by (5) to the return label;
        // otherwise m_TiaoZhan followed by (5) goes to the continue label, which matches the
        // button ShowBtns made visible.
        if (m_bIsLastBossLevel)
        {
            btnLabelContent.Append(m_Sure).Append("(").Append(counter).Append(")");
        }
        else
        {
            btnLabelContent.Append(m_TiaoZhan).Append("(").Append(counter).Append(")");
        }
        if (m_bIsLastBossLevel)
        {
            m_returnBtnLabel.text = btnLabelContent.ToString();
        }
        else
        {
            m_continueBtnLabel.text = btnLabelContent.ToString();
        }
        btnLabelContent = null;
    }

    /// <summary>
    /// Takes the same action as the visible button, so a player who does nothing is sent out or
    /// into the next challenge automatically.
    /// </summary>
    public override void CountDownEnd()
    {
        if (m_bIsLastBossLevel)
        {
            MaskOnClckExit();
        }
        else
        {
            ContinueChallengeBtnOnClick();
        }
    }
}
