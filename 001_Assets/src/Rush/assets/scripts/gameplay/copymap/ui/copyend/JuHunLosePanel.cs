/*
 * Shows the end-of-run panel for a JuHun copy scene, with the time cost and an experience count-up
 * but no reward list. Init keeps the GC_CopySceneEnd message, writes the time when the server sent
 * one, and starts the count-up. Update advances the count-up on each call and, once it reaches the
 * target, starts the parent's exit countdown. When that countdown ends or the mask is clicked,
 * MaskOnClck sends the leave request and closes the parent.
 */
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class JuHunLosePanel : CopyEndBasePanel
{
    private UILabel m_currentTimeConsumeLabel;
    private UILabel m_expLabel;
    private UILabel ExitLabel;
    private GameObject m_TimeObj;
    private GameObject m_ExpObj;
    private GameObject m_RewardObj;
    private GameObject itemRoot01;
    private Obj_MainPlayer vMainPlayer => Singleton<ObjManager>.Instance.MainPlayer;

    public override void Awake()
    {
        bet = Utils.GetBitNumOfItemShowTypeList(3701);
        if (itemRoot01 == null) itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        InitAttr();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public void SetLeftEffect()
    {

    }

    private void InitAttr()
    {
        // The list field doubles as an init guard, so binding happens only once. Labels 0 to 2 are
        // time, experience and exit countdown, and objects 0 to 2 are the time, experience and
        // reward rows.
        if (list != null) return;
        list = GetAttrList();
        m_currentTimeConsumeLabel = list.m_lstLabel[0];
        m_expLabel = list.m_lstLabel[1];
        ExitLabel = list.m_lstLabel[2];

        m_TimeObj = list.m_lstGameObj[0];
        m_ExpObj = list.m_lstGameObj[1];
        m_RewardObj = list.m_lstGameObj[2];
    }

    private long m_jingHuaSum;
    private bool m_bIsOnShowJingHuaCount = false;
    private long m_jingHuaCouter = 0;
    /// <summary>
    /// Set in Init; Update checks it so that the countdown starts only after a valid end message
    /// has arrived.
    /// </summary>
    GC_CopySceneEnd Msg = null;
    AttributeList list;

    public override void Update()
    {
        if (m_bIsOnShowJingHuaCount)
        {
            // The step, 3 percent of the sum with a minimum of 1, is added before the check, so
            // the call that reaches or passes the sum writes the exact sum. For a sum of 0, the
            // first call moves the counter to 1, shows 0 and finishes at once.
            m_jingHuaCouter += System.Math.Max(1L, (long)(m_jingHuaSum * 0.03f));

            if (m_jingHuaCouter < m_jingHuaSum)
            {
                m_expLabel.text = Utils.GetExpString(m_jingHuaCouter);
            }
            else
            {
                m_expLabel.text = Utils.GetExpString(m_jingHuaSum);
                m_bIsOnShowJingHuaCount = false;
                // The exit countdown begins only when the count-up ends, so the full experience
                // figure is on screen before the timer runs.
                if (Msg != null && m_parent!=null)
                {
                    m_parent.StartCountDown();
                }
            }
        }
    }

    private void StartShowJingHuaCount(long nSum)
    {
        // With no experience, the experience row is hidden and the reward row is moved to a fixed
        // position; the count-up still runs and ends on the first Update.
        if (nSum == 0)
        {
            m_ExpObj.SetActive(false);
            m_RewardObj.transform.localPosition = new Vector3(-8, 62f, 0f);
        }
        m_jingHuaSum = nSum;
        m_jingHuaCouter = 0;
        m_bIsOnShowJingHuaCount = true;
    }

    public override void Init(PveCopyEndUI parent, object vObjMsg)
    {
        GC_CopySceneEnd vMsg = vObjMsg as GC_CopySceneEnd;
        if (vMsg == null) return;
        Msg = vMsg;
        SetLeftEffect();

        m_parent = parent;


        // CurTimeCostSpecified guards an optional field; without it the time label keeps its
        // earlier text.
        if (vMsg.CurTimeCostSpecified)
            UIManager.SetLabel(m_currentTimeConsumeLabel, UITool.GetTimeStringBySec(vMsg.CurTimeCost));
        StartShowJingHuaCount(vMsg.Exp);
    }

    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        UIManager.SetLabel(ExitLabel, StrDictionary.GetClientDictionaryString(50403, counter));
    }

    public override void CountDownEnd()
    {
        MaskOnClck();
    }

    public override void MaskOnClck()
    {
        CG_OptOnCSEnd msg = new CG_OptOnCSEnd();

        // The leader asks to leave with the whole team, and any other member asks to leave alone;
        // in both cases movement is then cancelled and the parent is closed.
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
}
