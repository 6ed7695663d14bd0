/*
 * Shows the guild refining stage panel: four fixed item icons, the player's low, mid and high
 * refining counts against their limits, the personal score and a countdown. Awake binds the
 * controls and registers RefreshPanel for the stage update event through OnEnable. Init then fills
 * the icons, the counts and the first countdown text. Counts are read fresh from GuildManager's
 * GuildRefineForce on every access. Limits combine fixed bases with VIP table bonuses. The timer
 * created in Awake drives Update, which recomputes the countdown only while refining is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using Shark;

class GuildRefineForceStageUILogic : ComponentBase
{
	UIItemCtrl vItemCtrl1;             //来自材料1            
    UIItemCtrl vItemCtrl2;             //来自材料2
    UIItemCtrl vItemCtrl3;             //来自材料3
    UIItemCtrl vItemCtrl4;             //转换为气
	UILabel m_lowNum;                  //已冶炼次数
	UILabel m_midNum;                  //已冶炼次数
	UILabel m_highNum;                 //已冶炼次数
	UILabel m_score;                   //冶炼积分
	UILabel m_timeLeft;                //State界面冶炼倒计时
	
    /// <summary>
    /// This field is static, so every instance shares it. Each Awake reassigns it from show-type
    /// list 4202 before the item controls use it.
    /// </summary>
    static int m_BitNum;
    public GuildRefineForceData GuildRefineForce
    {
        get { return GameManager.gameManager.GuildManager.GuildRefineForce; }
    }

	public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4202);
        AttributeList attList = GetAttrList();
        vItemCtrl1 = this.CheckAndAddComp<UIItemCtrl>(attList.m_lstGameObj[0], true, null);
        vItemCtrl2 = this.CheckAndAddComp<UIItemCtrl>(attList.m_lstGameObj[1], true, null);
        vItemCtrl3 = this.CheckAndAddComp<UIItemCtrl>(attList.m_lstGameObj[2], true, null);
        vItemCtrl4 = this.CheckAndAddComp<UIItemCtrl>(attList.m_lstGameObj[3], true, null);
		List<UILabel> vLabelList = attList.m_lstLabel;
        m_lowNum = vLabelList[0];
        m_midNum = vLabelList[1];
        m_highNum = vLabelList[2];
        m_score = vLabelList[3];
        m_timeLeft = vLabelList[4];
		// Registration runs before Init, so a stage update event already reaches RefreshPanel
		// while the panel is being set up.
		OnEnable();
        Init();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
	
	public override void OnEnable()
    {        
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuildGasRefiningStage, RefreshPanel);
    }
	
    public override void OnDisable()
    {    
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuildGasRefiningStage, RefreshPanel);
    }

    public override void Update()
    {
        UpdateCountDownTime();
    }

    void Init()
    {        
        // Each icon gets a fresh CItem that carries only an item id. The same m_BitNum is passed
        // to all four controls.
        CItem vItem = new CItem();
        vItem.ItemId = 150000003;
        vItemCtrl1.ChangeItem(vItem,m_BitNum);
        vItemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();

        vItem = new CItem();
        vItem.ItemId = 150000007;
        vItemCtrl2.ChangeItem(vItem, m_BitNum);
        vItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();

        vItem = new CItem();
        vItem.ItemId = 150000010;
        vItemCtrl3.ChangeItem(vItem, m_BitNum);
        vItemCtrl3.SetBtnOnClickNoneBtnAndNoneGetPath();

        vItem = new CItem();
        vItem.ItemId = 150000101;
        vItemCtrl4.ChangeItem(vItem, m_BitNum);
        vItemCtrl4.SetBtnOnClickNoneBtnAndNoneGetPath();

        RefreshPanel();

        // NextTime is read as a tick value here, because GetLeftTimeBySec divides it by 10000 to
        // get milliseconds.
        UIManager.SetLabel(m_timeLeft, GetLeftTimeBySec(GuildRefineForce.NextTime));
    }


    void RefreshPanel()
    {
        // Extra low-tier uses come from VIP limit row 25 at the player's VIP level. A missing row,
        // or a level outside VIPListLength, leaves the bonus at 0. Rows 26 and 27 do the same for
        // mid and high.
        int extAvailableLowTimes = 0;
        {
            Shark.FB_VIPLimit data = FB_VIPLimitProvider.Instance.GetDataById(25);
            if (data != null)
            {
                int idxVip = GameManager.gameManager.PlayerDataPool.VipLvl;
                if (idxVip >= 0 && idxVip < data.VIPListLength)
                {
                    extAvailableLowTimes = data.GetVIPList(idxVip);
                }
            }
        }

        int extAvailableMidTimes = 0;
        {
            Shark.FB_VIPLimit data = FB_VIPLimitProvider.Instance.GetDataById(26);
            if (data != null)
            {
                int idxVip = GameManager.gameManager.PlayerDataPool.VipLvl;
                if (idxVip >= 0 && idxVip < data.VIPListLength)
                {
                    extAvailableMidTimes = data.GetVIPList(idxVip);
                }
            }
        }
        int extAvailableHighTimes = 0;
        {
            Shark.FB_VIPLimit data = FB_VIPLimitProvider.Instance.GetDataById(27);
            if (data != null)
            {
                int idxVip = GameManager.gameManager.PlayerDataPool.VipLvl;
                if (idxVip >= 0 && idxVip < data.VIPListLength)
                {
                    extAvailableHighTimes = data.GetVIPList(idxVip);
                }
            }
        }
        // Each limit is a fixed base plus the VIP bonus. For example, a bonus of 2 gives a
        // low-tier limit of 9 and a label such as 3/9 (used/limit).
        int lowAvailableTimes = 7 + extAvailableLowTimes;
        int midAvailableTimes = 5 + extAvailableMidTimes;
        int highAvailableTimes = 2 + extAvailableHighTimes;

        m_lowNum.text = GuildRefineForce.LowNum + "/" + lowAvailableTimes;
        m_midNum.text = GuildRefineForce.MidNum + "/" + midAvailableTimes;
        m_highNum.text = GuildRefineForce.HighNum + "/" + highAvailableTimes;
        m_score.text = GuildRefineForce.PersonScore.ToString();
    }

    void UpdateCountDownTime()
    {
        if (!GameManager.gameManager.GuildManager.GuildRefineForce.IsOpen)
            return;

        // When NextTime is 0, the next refresh is worked out from today's opening time of activity
        // row 31, stepped in 45-second cycles.
        long countTime = GuildRefineForce.NextTime;
        if (countTime == 0)
        {
            //获取当前时间距下一次刷新时间的间隔数
            int cycleNum = 1;
            DateTime cDateTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            int hhmm = FB_ActivityBaseProvider.Instance.GetDataById(31).GetOpenTimeList(0) % 10000;
            DateTime midNight = new DateTime(cDateTime.Year, cDateTime.Month, cDateTime.Day, hhmm / 100, hhmm % 100, 0);

            // Example: opening at 20:00 with server time 20:01:50 gives 110 s elapsed, 110 / 45 =
            // 2, so cycleNum is 3 and the target is 20:02:15. Before opening time, cycleNum stays
            // 1 and the target is opening plus 45 s.
            if (midNight.Ticks < cDateTime.Ticks)
                cycleNum = (int)(cDateTime - midNight).TotalSeconds / 45 + 1;
            countTime = midNight.AddSeconds(45 * cycleNum).Ticks;
        }
        // countTime is compared with CurServerTime as is. When it is smaller, the label keeps its
        // last text.
        if (countTime < ServerTimeHelper.CurServerTime) return;
        UIManager.SetLabel(m_timeLeft, GetLeftTimeBySec(countTime));
    }

    string GetLeftTimeBySec(long lTime)
    {
        // lTime / 10000 turns ticks into milliseconds, and the gap stays 0 once that time has
        // passed. Convert.ToInt32 throws OverflowException if the gap is more than Int32.MaxValue
        // milliseconds.
        int iTime = 0;
        //获取相距时间
        if (lTime/10000 > ServerTimeHelper.CurServerTime)
            iTime = Convert.ToInt32(lTime/10000 - ServerTimeHelper.CurServerTime);

        #region 计算时分秒去格式化
        if (iTime < 0)
            iTime = 0;

        // The millisecond gap is split into hours, minutes and seconds, and each part is
        // zero-padded to two digits.
        int iHour = iTime / (1000 * 3600);
        string h = iHour < 10 ? "0" : "";
        h += iHour.ToString();
        iTime = iTime % (1000 * 3600);

        int iMinute = iTime / (1000 * 60);
        string m = iMinute < 10 ? "0" : "";
        m += iMinute.ToString();
        iTime = iTime % (1000 * 60);

        int iSec = iTime / 1000;
        string s = iSec < 10 ? "0" : "";
        s += iSec.ToString();
        #endregion

        //时分秒显示格式按需求修改,这里只有分秒
        string lResult = "00" + ":" + s;
        // Only the seconds part is returned, after a fixed 00: prefix. For example, 83000 ms gives
        // minute 1 and second 23, and the text 00:23.
        return lResult;
    }
	
}
