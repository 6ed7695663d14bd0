/*
 * Runs the PvP contest panel. Awake binds widgets, fills the activity details from the table rows
 * and cached player data, then registers event handlers and a repeating timer. A rank reply from
 * the server arrives through an event in UpdatePanelByRequestMsg, which starts the countdown,
 * stores the win-streak list and the PvP type, and redraws the left ranking list, the stat labels
 * and the right tip list. Both lists are wrap contents that only ask for rows; their render
 * callbacks read m_pvpTopPlayers and m_currentRewardTipsList. m_isCanCountDown stays false until
 * that first reply, and it blocks both the timer tick and the right list.
 */
using Client;
using Games.Excel_Export;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Text.RegularExpressions;
using Shark;

public class PvPContestPanel : ComponentBase
{
    #region view attributes

    private UIScrollView m_rankScrollView;
    private UICustomWrapContent m_rankWrapContent;//竞技榜的Content
    private UIScrollView m_rewardTipsScrollView;
    private UICustomWrapContent m_rewardTipsWrapContent;
    private UILabel m_myOrderLabel;
    private UILabel m_myRoleNameLabel;
    private UILabel m_mySuccRateLabel;
    private UILabel m_myScoreLabel;
    private UISprite m_myRankIcon;
    private UILabel m_myVipLevel; //me
    private UILabel m_myRankLabel; //me
    private UISprite m_myRealmSp;
    private UILabel m_leftTimeLabel;
    private UILabel m_successRateLabel;
    private UILabel m_scoreLabel;
    private UILabel m_comboSuccessLabel;
    private UIToggle m_toggleBtn;
    private UILabel m_btnLabel;
    private UILabel m_isOnMatchingLabel;
    private UILabel m_tipsLabel;
    private UIItemCtrl m_firstItemCtrl;
    private UIItemCtrl m_fiveItemCtrl;
    private GameObject m_battalInfoContainer;
    private FB_CommonItem m_firstComItem;
    private FB_CommonItem m_fiveComItem;
    #endregion


    /// <summary>
    /// Shared PvP state from the player data pool. Its IsOnlyShowMine, IsOnMatching and PvpType are
    /// read and written here, so they persist beyond this panel instance.
    /// </summary>
    private PvPContestData m_pvpContestData;
    private int m_seconds;
    private EPvpType m_pvpType;
    /// <summary>
    /// True until the first OnFilterValueChange call, which copies the stored filter onto the
    /// toggle instead of overwriting the stored value.
    /// </summary>
    private bool m_isOnStartSet = true;

    /// <summary>
    /// Indexed 0..2, either by rank minus one (my row) or by the wrap row index (top list), so only
    /// ranks 1 to 3 may reach these arrays.
    /// </summary>
    private string[] m_rankIconName = { "paiming_01", "paiming_02", "paiming_03" };
    private string[] m_rankBgName = { "RankBg_1", "RankBg_2", "RankBg_3" };

    /// <summary>
    /// Filled from the server reply and reversed in place. It is the full source for the right
    /// list.
    /// </summary>
    private List<SMDPvpWinningStreak> m_allRewardTipsList;
    /// <summary>
    /// What the right list renders right now: either the full list or the subset that GetOnlyMe
    /// builds. Render indices are checked against its Count.
    /// </summary>
    private List<SMDPvpWinningStreak> m_currentRewardTipsList;

    /// <summary>
    /// Makes the expiry actions in UpdateTime run once per panel instance, even though the timer
    /// keeps firing after the countdown reaches zero.
    /// </summary>
    private bool m_isNotifiedBtnShowFlag = false;
    /// <summary>
    /// Set only in UpdatePanelByRequestMsg. Until then UpdateTime and FillRightScrollView return
    /// early, so nothing runs on an unset m_seconds or a null streak list.
    /// </summary>
    private bool m_isCanCountDown = false;
    /// <summary>
    /// Bounds passed to RandomHelper.Range when a random waiting tip is picked during matching.
    /// </summary>
    private const int RAND_STR_DICT_ID_STA = 12002;
    private const int RAND_STR_DICT_ID_END = 12011;
    /// <summary>
    /// The list indices here must match the order in the prefab's attribute lists. A shifted entry
    /// binds the wrong widget or throws an index error.
    /// </summary>
    void SetAttributes()
    {
        // Bit value used later by every reward slot in ChangeItem.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6306);
        //Main
        m_rankScrollView = GetAttrList().m_lstGameObj[0].GetComponent<UIScrollView>();
        m_rankWrapContent = GetAttrList().m_lstGameObj[1].GetComponent<UICustomWrapContent>();
        m_rewardTipsScrollView = GetAttrList().m_lstGameObj[2].GetComponent<UIScrollView>();
        m_rewardTipsWrapContent = GetAttrList().m_lstGameObj[3].GetComponent<UICustomWrapContent>();
        m_toggleBtn = GetAttrList().m_lstGameObj[4].GetComponent<UIToggle>();
        m_firstItemCtrl = CheckAndAddComp<UIItemCtrl>(GetAttrList().m_lstGameObj[5]);
        m_battalInfoContainer = GetAttrList().m_lstGameObj[7];

        m_myOrderLabel = GetAttrList().m_lstLabel[0];
        m_myRoleNameLabel = GetAttrList().m_lstLabel[1];
        m_mySuccRateLabel = GetAttrList().m_lstLabel[2];
        m_myScoreLabel = GetAttrList().m_lstLabel[3];
        m_myRankIcon = GetAttrList().m_lstSprite[0];
        m_leftTimeLabel = GetAttrList().m_lstLabel[4];
        m_successRateLabel = GetAttrList().m_lstLabel[5];
        m_scoreLabel = GetAttrList().m_lstLabel[6];
        m_comboSuccessLabel = GetAttrList().m_lstLabel[7];
        m_btnLabel = GetAttrList().m_lstLabel[8];
        m_isOnMatchingLabel = GetAttrList().m_lstLabel[9];
        m_tipsLabel = GetAttrList().m_lstLabel[10];
        m_myVipLevel = GetAttrList().m_lstLabel[16];
        m_myRankLabel = GetAttrList().m_lstLabel[17];
        m_myRealmSp = GetAttrList().m_lstSprite[1];
        // Close and match buttons. The two reward buttons are wired further down.
        GetAttrList().m_lstUIButton[0].onClick.Add(new EventDelegate(CloseBtnOnClick));
        GetAttrList().m_lstUIButton[1].onClick.Add(new EventDelegate(MatchBtnOnClick));

        //Left
        m_TimeLabel = GetAttrList().m_lstLabel[11];
        m_CountLabel = GetAttrList().m_lstLabel[12];
        m_TypeLabel = GetAttrList().m_lstLabel[13];
        m_LevelLabel = GetAttrList().m_lstLabel[14];
        m_DescLabel = GetAttrList().m_lstLabel[15];

        m_EnableBtn = GetAttrList().m_lstGameObj[8];
        m_DisableBtn = GetAttrList().m_lstGameObj[9];

        m_ItemCtrls = new UIItemCtrl[3];
        m_ItemCtrls[0] = CheckAndAddComp<UIItemCtrl>(GetAttrList().m_lstGameObj[10]);
        m_ItemCtrls[1] = CheckAndAddComp<UIItemCtrl>(GetAttrList().m_lstGameObj[11]);
        m_ItemCtrls[2] = CheckAndAddComp<UIItemCtrl>(GetAttrList().m_lstGameObj[12]);
        m_FirstWinEffect = GetAttrList().m_lstGameObj[13];
        m_FiveBattleEffect = GetAttrList().m_lstGameObj[14];
        m_FirstFinishFlag = GetAttrList().m_lstGameObj[15];
        m_FiveFinishFlag = GetAttrList().m_lstGameObj[16];

        GetAttrList().m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickFirstWinRewardBtn));//一骑当千
        GetAttrList().m_lstUIButton[3].onClick.Add(new EventDelegate(OnClickFiveBattleRewardBtn));//五fb连胜
    }
    #region override ui ctrl method interface
    /// <summary>
    /// Helpers that drive the two virtualized lists. Refresh(count) makes them call the OnRender
    /// callbacks with row indices 0..count-1.
    /// </summary>
    private UIWrapContentHelper m_rankWrapContentHelper;
    private UIWrapContentHelper m_rewardTipsWrapContentHelper;
    /// <summary>
    /// Order matters here: SetAttributes must run before the helpers are created, and the show
    /// positions must be captured before the rank content is moved away.
    /// </summary>
    public override void Awake()
    {
        m_pvpContestData = GameManager.gameManager.PlayerDataPool.PvPContestData;
        SetAttributes();
        m_rankWrapContentHelper = UIWrapContentHelper.Create(m_rankWrapContent);
        m_rankWrapContentHelper.OnRenderEvent = OnRenderRankWrapContent;
        // Parks the rank content far off screen until FillLeftScrollView puts it back at
        // m_leftShowPosit, so no empty or stale rows show before data is there.
        m_leftHidePosit = new Vector3(-10000, -10000, 0);
        m_leftShowPosit = m_rankWrapContent.transform.localPosition;
        m_rankWrapContent.transform.localPosition = m_leftHidePosit;
        m_rewardTipsWrapContentHelper = UIWrapContentHelper.Create(m_rewardTipsWrapContent);
        m_rewardTipsWrapContentHelper.OnRenderEvent = OnRenderRewardTipsWrapContent;
        m_rightShowPosit = m_rewardTipsWrapContent.transform.localPosition;

        // Activity row 8 supplies the time text, the open type, the daily round limit and the
        // reward IDs. If it is missing, this whole block is skipped.
        FB_ActivityBase data = FB_ActivityBaseProvider.Instance.GetDataById(8);

        if (data != null)
        {
            m_TimeLabel.text = data.TxtTips;
            m_TypeLabel.text = (data.OpenTimeType == 0) ? StrDictionary.GetClientDictionaryString(1667046) : StrDictionary.GetClientDictionaryString(1667047);

            // The mission value packs two things: the last two digits are the rounds used, and the
            // value divided by 1000 is the date stamp. For example, a value ending in 03 with a
            // current date stamp and Rounds 5 leaves count = 5 - 3 = 2.
            var count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.JoinCountId) % 100;//这个值取mod 100的值，差值取mod前的值。
            var currentDate = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.JoinCountId) / 1000;
            // If the refresh check returns a different date, the stamp is from an earlier day, so
            // the full Rounds are available again.
            if (TimeCheckHelp.CheckRefreshTime(currentDate, ERefreshType.ERT_DAY) != currentDate)
            {
                count = data.Rounds;
            }
            else
            {
                count = data.Rounds - count;
            }

            // Uses NGUI colour tags. With 2 of 5 left the label reads [FBFFFF]2/5[-] and the match
            // button is enabled. A count of 0 or below takes the red branch and swaps in the
            // disabled button, and MatchBtnOnClick checks that button.
            if (count > 0)
            {
                StringBuilder str = MyStrBuilder.Get();
                str.Append("[FBFFFF]");
                str.Append(count);
                str.Append("/");
                str.Append(data.Rounds);
                str.Append("[-]");
                string str1 = str.ToString();
                MyStrBuilder.Recycle(str);

                m_CountLabel.text = str1;
                m_EnableBtn.SetActive(true);
                m_DisableBtn.SetActive(false);
            }
            else
            {
                // For example, 0 of 5 gives [FF5D6B]0[-][FBFFFF]/5[-], so only the remaining count
                // is red.
                StringBuilder str = MyStrBuilder.Get();
                str.Append("[FF5D6B]");
                str.Append(count);
                str.Append("[-][FBFFFF]/");
                str.Append(data.Rounds);
                str.Append("[-]");
                string str1 = str.ToString();
                MyStrBuilder.Recycle(str);

                m_CountLabel.text = str1;
                m_EnableBtn.SetActive(false);
                m_DisableBtn.SetActive(true);
            }

            // Only three slots exist, so reward IDs after the third are ignored.
            for (int i = 0; i < data.RewardIDListLength; i++)
            {
                if (i > m_ItemCtrls.Length - 1)
                    break;

                FB_CommonItem data1 = FB_CommonItemProvider.Instance.GetDataById(data.GetRewardIDList(i));
                if (data1 != null)
                {
                    Games.Item.CItem file = new Games.Item.CItem();
                    file.ItemId = data1.Id;

                    m_ItemCtrls[i].ChangeItem(file, m_BitNum);
                    m_ItemCtrls[i].SetBtnOnClickNoneBtnAndNoneGetPath();
                }
                else
                {
                    // A reward ID with no item row hides its slot, so it doesn't keep a prefab
                    // default.
                    m_ItemCtrls[i].gameObject.SetActive(false);
                }
            }
        }

        // Copy-scene limit row 50 gives the minimum level and the introduction text.
        FB_CopySceneLimit data2 = FB_CopySceneLimitProvider.Instance.GetDataById(50);
        if (data2 != null)
        {
            m_LevelLabel.text = data2.MinLvl.ToString();
            // Removes every bracketed segment that has no nested bracket, such as colour tags. For
            // example, "[FF0000]Win[-] now" becomes "Win now".
            Regex reg = new Regex(@"\[[^\[\]]+\]", RegexOptions.IgnoreCase);
            this.m_DescLabel.text = reg.Replace(StrDictionary.GetClientDictionaryString(data2.IntroduceId), "");
        }

        // Reward state codes: 1 plays the reward effect and 2 shows the finished flag. Any other
        // value shows neither.
        m_FirstWinReward = GameManager.gameManager.PlayerDataPool.PvPContestData.FirstWinReward;
        if (m_FirstWinReward == 1)
        {
            PlayRewardEffect(0);
        }

        m_FiveBattleReward = GameManager.gameManager.PlayerDataPool.PvPContestData.FiveBattleReward;
        if (m_FiveBattleReward == 1)
        {
            PlayRewardEffect(1);
        }

        // Reflects the current state on open. Later changes come through SetPvpRewardState.
        m_FirstFinishFlag.SetActive(m_FirstWinReward == 2);
        m_FiveFinishFlag.SetActive(m_FiveBattleReward == 2);
        {
            var player = GameManager.gameManager.PlayerDataPool;
            var pvpData = player.PvPContestData.RankData;
            m_myRoleNameLabel.text = pvpData.PlayerName;
            m_myScoreLabel.text = pvpData.Score.ToString();
            // The played count is capped at the daily rounds. For example, 4 wins and 3 losses
            // with Rounds 5 shows "4/5".
            m_mySuccRateLabel.text = pvpData.WinNum + "/" + Math.Min(pvpData.WinNum + pvpData.LoseNum, data.Rounds);
            if (player.VipLvl > 0)
                m_myVipLevel.text = "V" + player.VipLvl.ToString();
            else
                m_myVipLevel.gameObject.SetActive(false);
            m_myRealmSp.spriteName = UITool.GetJingJieSprite((int)player.RealmData.BigLevel);

            // Rank text is shown only for a positive score and a rank within 50. Otherwise
            // dictionary string 1667048 is used.
            if (pvpData.Score > 0 && pvpData.Rank <= 50)//my order
            {
                m_myRankLabel.text = pvpData.Rank.ToString();
                m_myRankIcon.gameObject.SetActive(false);
            }
            else
            {
                m_myRankIcon.gameObject.SetActive(false);
                m_myRankLabel.text = StrDictionary.GetClientDictionaryString(1667048);
            }
        }
        // Registers the event handlers and the timer, then asks Start to fill the left list from a
        // freshly built reply. If that reply's PvpTopPlayers is null, FillLeftScrollView returns
        // at once and the list waits for the server reply.
        OnEnable();
        Start();
    }
    #endregion
    /// <summary>
    /// Requests reward type 0. SetPvpRewardState uses the same 0 and 1 codes for the first-win and
    /// five-battle rewards.
    /// </summary>
    public void OnClickFirstWinRewardBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        CG_GetPvpReward _msg = new CG_GetPvpReward();
        _msg.ClickRewardType = 0;
        NetworkSystem.Instance.SendMessage(_msg);
    }

    public void OnClickFiveBattleRewardBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        CG_GetPvpReward _msg = new CG_GetPvpReward();
        _msg.ClickRewardType = 1;
        NetworkSystem.Instance.SendMessage(_msg);
    }

    /// <summary>
    /// Event handler for reward state updates. State 1 turns on and plays the effect, state 2 shows
    /// the finished flag, and any other state hides both.
    /// </summary>
    public void SetPvpRewardState(int Type, int State)
    {
        if (Type == 0)//fb
        {
            m_FirstWinReward = State;
            if (State == 1)
            {
                m_FirstWinEffect.SetActive(true);
                PlayRewardEffect(Type);
            }
            else
            {
                m_FirstWinEffect.SetActive(false);
            }
            m_FirstFinishFlag.SetActive(State == 2);
        }
        else if (Type == 1)//五fb
        {
            m_FiveBattleReward = State;
            if (State == 1)
            {
                m_FiveBattleEffect.SetActive(true);
                PlayRewardEffect(Type);
            }
            else
            {
                m_FiveBattleEffect.SetActive(false);
            }
            m_FiveFinishFlag.SetActive(State == 2);
        }
    }

    /// <summary>
    /// Both effects use RewardEffectName as their group, so OnDisable can remove them all with one
    /// call.
    /// </summary>
    public void PlayRewardEffect(int Type)
    {
        if (Type == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/" + RewardEffectName, m_FirstWinEffect, 0, RewardEffectName);
        }
        else if (Type == 1)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/" + RewardEffectName, m_FiveBattleEffect, 0, RewardEffectName);
        }
    }

    /// <summary>
    /// Serves both as the resource name under WSUIeffect/ and as the effect group name.
    /// </summary>
    private string RewardEffectName = "WS_UI_jiangli_tishi_01";
    /// <summary>
    /// Timer tick, once per interval. It updates the countdown label and, during matching, rotates
    /// the random tip.
    /// </summary>
    private void UpdateTime(object o)
    {
        if (!m_isCanCountDown)
        {
            return;
        }
        // When the countdown ends, the panel closes, the entry button flag is cleared and a tip is
        // shown, once only. The label keeps string 1667049 on later ticks.
        if (m_seconds <= 0)
        {
            m_leftTimeLabel.text = StrDictionary.GetClientDictionaryString(1667049);
            if (!m_isNotifiedBtnShowFlag)
            {
                m_isNotifiedBtnShowFlag = true;//只会弹出一次
                UIManager.CloseUI(135, true);
                GameManager.gameManager.PlayerDataPool.PvPContestData.IsShowPvpEntryBtn = false;
                MessageTipManager.ShowTips(12019);
            }
        }
        else
        {
            // Formats as mm:ss with leading zeros. For example, 125 seconds gives 2 and 5, so the
            // label reads "02:05". Values of 6000 seconds or more give three minute digits.
            int _mintues = m_seconds / 60;
            int _seconds = m_seconds % 60;
            StringBuilder leftTimeStr = MyStrBuilder.Get();
            if (_mintues < 10)//分的十位为0
            {
                leftTimeStr.Append(0);
            }
            leftTimeStr.Append(_mintues).Append(":");
            if (_seconds < 10)//秒的十位为0
            {
                leftTimeStr.Append(0);
            }
            leftTimeStr.Append(_seconds);
            string _str = leftTimeStr.ToString();
            MyStrBuilder.Recycle(leftTimeStr);
            m_leftTimeLabel.text = _str;
            // The second argument is true only above 60 seconds, so the last minute gets the other
            // colour.
            UIManager.SetLabelColorByEnough(m_leftTimeLabel, m_seconds > 60);
            m_seconds--;
        }
        // The waiting tip changes on each tick while the matching label is shown.
        if (m_isOnMatchingLabel.gameObject.activeSelf)
        {
            int dictStrIndex = RandomHelper.Instance.Range(RAND_STR_DICT_ID_STA, RAND_STR_DICT_ID_END);
            m_tipsLabel.text = StrDictionary.GetClientDictionaryString(dictStrIndex);

        }
    }

    /// <summary>
    /// Reads the main player again on every access, so GUID, team and name are current at each use.
    /// </summary>
    private Games.LogicObj.Obj_MainPlayer m_ObjMP
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }
    void RequestPvpData()
    {
        CG_GetPvpRankData _msg = new CG_GetPvpRankData();
        _msg.PlayerId = m_ObjMP.GUID;
        NetworkSystem.Instance.SendMessage(_msg);
    }
    /// <summary>
    /// Runs from Awake, not from the engine. It passes an empty reply, so FillLeftScrollView uses
    /// the cached TopRankData and my-row data is skipped unless PvpRankData is set.
    /// </summary>
    void Start()
    {
        GC_GetPvpRankData_Ret _msg = new GC_GetPvpRankData_Ret();
        this.FillLeftScrollView(_msg);
    }

    public void CloseBtnOnClick()
    {
        UIManager.CloseUI(135, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
    }

    /// <summary>
    /// Builds a cancel request with my GUID, name and team ID.
    /// </summary>
    void CancelMatch()
    {
        CG_PvpMatchCancel _msg = new CG_PvpMatchCancel();
        _msg.PvpMatchData = new SMDPvpMatchData();
        _msg.PvpMatchData.PlayerId = m_ObjMP.GUID;
        _msg.PvpMatchData.PlayerName = m_ObjMP.BaseAttr.RoleName;
        _msg.PvpMatchData.TeamId = m_ObjMP.TeamManager.TeamId;
        if (m_ObjMP.TeamManager.TeamId != -1)
        {
            _msg.PvpMatchData.LeaderGuid = m_ObjMP.GUID;
            for (int i = 0; i < m_ObjMP.TeamManager.MemberCount; i++)
            {
                TeamMemberUnit _member = m_ObjMP.TeamManager.GetMemberByIndex(i);
                _msg.PvpMatchData.PlayerGuidList.Add(_member.CharGuid);
            }
        }
        NetworkSystem.Instance.SendMessage(_msg);
    }

    /// <summary>
    /// Checks run in order and each one stops the click: no rounds left, running scene 53, then
    /// team membership. Only when all pass is an empty CG_PvpMatch sent. The matching state is
    /// shown later through SetMatchState.
    /// </summary>
    public void MatchBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The disabled button is active exactly when Awake found zero or fewer rounds left.
        if (m_DisableBtn.activeSelf)
        {
            MessageTipManager.ShowTips(42004);
            return;
        }

        if (GameManager.gameManager.RunningScene == 53)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }
        // A player in a team gets a confirmation box with RequestQuitTeam as its callback, and no
        // match is sent on this click.
        if (m_ObjMP != null && m_ObjMP.IsInTeam())
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1062), null, GameManager.gameManager.TeamManager.RequestQuitTeam);
            return;
        }
        // The message carries no fields here. Matching UI changes come only through the
        // SetMatchState and ResetMatchBtn events.
        CG_PvpMatch _msg = new CG_PvpMatch();
        NetworkSystem.Instance.SendMessage(_msg);
    }

    /// <summary>
    /// Also the handler for Event_SetPvpMatchBtnState. Matching shows the waiting labels, swaps the
    /// button text and raises the battle info container by 22 units. Idle moves it back to the
    /// origin.
    /// </summary>
    void SetMatchState(bool isOnMatching)
    {
        m_isOnMatchingLabel.gameObject.SetActive(isOnMatching);
        m_tipsLabel.gameObject.SetActive(isOnMatching);
        if (!isOnMatching)
        {
            m_btnLabel.text = StrDictionary.GetClientDictionaryString(1667050);
            m_battalInfoContainer.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_btnLabel.text = StrDictionary.GetClientDictionaryString(1667051);
            int dictStrIndex = RandomHelper.Instance.Range(RAND_STR_DICT_ID_STA, RAND_STR_DICT_ID_END);
            m_tipsLabel.text = StrDictionary.GetClientDictionaryString(dictStrIndex);
            m_battalInfoContainer.transform.localPosition = new Vector3(0, 22, 0);
        }
    }

    /// <summary>
    /// Keeps the stored filter across openings: the first call puts the saved value on the toggle,
    /// and later calls save the toggle's value. Either way the right list is rebuilt, which does
    /// nothing before the first server reply.
    /// </summary>
    public void OnFilterValueChange()
    {
        if (m_isOnStartSet)
        {
            m_isOnStartSet = false;
            m_toggleBtn.value = m_pvpContestData.IsOnlyShowMine;
        }
        else
        {
            m_pvpContestData.IsOnlyShowMine = m_toggleBtn.value;
        }
        FillRightScrollView(m_pvpContestData.IsOnlyShowMine);
    }

    private bool m_isSetPrizeIocn = false;
    /// <summary>
    /// Maps each known PvP type to a pair of reward item IDs. Unknown types get 0 and a log entry
    /// in development or editor builds.
    /// </summary>
    void SetPrizeIcon(EPvpType pvpType)
    {
        Games.Item.CItem firstItem = new Games.Item.CItem();
        Games.Item.CItem fiveItem = new Games.Item.CItem();
        m_pvpType = pvpType;
        switch (m_pvpType)
        {
            case EPvpType.PT_CASUALITIES_PROTECT:
                firstItem.ItemId = 107000071;
                fiveItem.ItemId = 107000072;
                break;
            case EPvpType.PT_KING:
                firstItem.ItemId = 107000073;
                fiveItem.ItemId = 107000074;
                break;
            case EPvpType.PT_MARTIAL:
                firstItem.ItemId = 107000075;
                fiveItem.ItemId = 107000076;
                break;
            default:
                firstItem.ItemId = 0;
                fiveItem.ItemId = 0;
                if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                {
                    LogModule.ErrorLog("SetPrizeIcon base id =" + PvPContestData.PVP_ACTIVITY_BASE_ID + " pvpType=" + m_pvpType);
                }
                break;
        }
        // Once a real type is stored, UpdatePanelByRequestMsg stops reading the type from later
        // replies. m_pvpType chooses the tip strings in OnRenderRewardTipsWrapContent.
        m_isSetPrizeIocn = m_pvpType != EPvpType.PT_None;
    }

    //从服务器接收到排行信息时
    void UpdatePanelByRequestMsg(GC_GetPvpRankData_Ret msg)
    {
        // Arms the countdown. m_seconds counts down from here on each timer tick.
        m_seconds = msg.Time;
        m_isCanCountDown = true;
        m_allRewardTipsList = msg.PvpWinningStreak;
        // Reverses the list object of the message itself, not a copy, so the right list shows
        // entries in the opposite order to the one received.
        m_allRewardTipsList.Reverse();
        m_pvpContestData.IsOnMatching = msg.IsPvpMatch;
        // The type must be set before FillRightScrollView runs, because the tip render reads
        // m_pvpType.
        if (!m_isSetPrizeIocn)
        {
            m_pvpContestData.PvpType = (EPvpType)msg.PvpType;
            if (m_pvpContestData.PvpType == EPvpType.PT_None)
            {
                LogModule.ErrorLog("UpdatePanelByRequestMsg SetPrizeIcon=" + m_pvpContestData.PvpType);
            }
            else
            {
                if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                {
                    LogModule.DebugLog("UpdatePanelByRequestMsg SetPrizeIcon=" + m_pvpContestData.PvpType);
                }
            }
            SetPrizeIcon(m_pvpContestData.PvpType);
        }
        // Redraw order: match state, left list, labels, right list, then one immediate UpdateTime
        // so the countdown shows without waiting for the next tick.
        SetMatchState(m_pvpContestData.IsOnMatching);
        this.FillLeftScrollView(msg);
        this.FillLabelTextInfos(msg);
        this.FillRightScrollView(m_pvpContestData.IsOnlyShowMine);
        UpdateTime(null);
    }

    /// <summary>
    /// The time text set here is replaced at once by the UpdateTime call at the end of
    /// UpdatePanelByRequestMsg.
    /// </summary>
    private void FillLabelTextInfos(GC_GetPvpRankData_Ret msg)
    {
        m_toggleBtn.value = m_pvpContestData.IsOnlyShowMine;
        m_leftTimeLabel.text = StrDictionary.GetClientDictionaryString(1667052);
        // Uncapped here. For example, 3 wins and 2 losses gives "3/5".
        m_successRateLabel.text = msg.PvpRankData.WinNum + "/" + (msg.PvpRankData.LoseNum + msg.PvpRankData.WinNum);
        m_comboSuccessLabel.text = msg.PvpRankData.WinningStreak + "";
    }

    #region 左列表
    private List<SMDPvpTopPlayer> m_pvpTopPlayers;
    private Vector3 m_leftHidePosit;
    private Vector3 m_leftShowPosit;
    /// <summary>
    /// Only the reply's null check reads msg.PvpTopPlayers. The rows come from the cached
    /// TopRankData, and my row comes from msg.PvpRankData.
    /// </summary>
    void FillLeftScrollView(GC_GetPvpRankData_Ret msg)
    {
        if (msg.PvpTopPlayers == null)
        {
            return;
        }
        // Sorts the shared cached list in place by ascending Rank, so row index 0 is rank 1. The
        // comparer subtracts ranks.
        m_pvpTopPlayers = GameManager.gameManager.PlayerDataPool.PvPContestData.TopRankData;
        if (m_pvpTopPlayers.Count > 1)
        {
            m_pvpTopPlayers.Sort((SMDPvpTopPlayer x, SMDPvpTopPlayer y) => { return x.Rank - y.Rank; });
        }

        // Brings the content back from the hide position, resets scrolling and asks for one row
        // per player.
        m_rankWrapContent.transform.localPosition = m_leftShowPosit;
        m_rankWrapContentHelper.ResetScroll();
        m_rankWrapContentHelper.Refresh(m_pvpTopPlayers.Count);

        if (msg.PvpRankData != null)
        {
            // A rank beyond the list length counts as unranked and shows string 1667048.
            if (msg.PvpRankData.Rank > m_pvpTopPlayers.Count)
            {
                m_myOrderLabel.text = StrDictionary.GetClientDictionaryString(1667048);
            }
            else
            {
                // Ranks 1 to 3 show an icon. For example, rank 2 uses m_rankIconName[1],
                // "paiming_02", and hides the number label.
                if (msg.PvpRankData.Rank <= 3)//前3由图片标识
                {
                    m_myRankIcon.spriteName = m_rankIconName[msg.PvpRankData.Rank - 1];
                    m_myRankIcon.gameObject.SetActive(true);
                    m_myOrderLabel.gameObject.SetActive(false);
                }
                else
                {
                    m_myOrderLabel.text = msg.PvpRankData.Rank + "";
                    m_myRankIcon.gameObject.SetActive(false);
                    m_myOrderLabel.gameObject.SetActive(true);
                }
            }
            m_myVipLevel.text = GameManager.gameManager.PlayerDataPool.VipLvl.ToString();
            m_myRealmSp.spriteName = UITool.GetJingJieSprite((int)GameManager.gameManager.PlayerDataPool.RealmData.BigLevel);

            m_myRoleNameLabel.text = msg.PvpRankData.PlayerName;
            m_mySuccRateLabel.text = msg.PvpRankData.WinNum + "/" + (msg.PvpRankData.WinNum + msg.PvpRankData.LoseNum);
            m_myScoreLabel.text = msg.PvpRankData.Score + "";
        }
    }
    /// <summary>
    /// Called by the wrap helper for each visible row. idx indexes the sorted m_pvpTopPlayers.
    /// </summary>
    void OnRenderRankWrapContent(GameObject gameObj, int idx)
    {
        if (gameObj.transform == null)
        {
            return;
        }

        if (m_pvpTopPlayers != null && m_pvpTopPlayers.Count > 0)
        {
            PvPRankTableItem _item = CheckAndAddComp<PvPRankTableItem>(gameObj);

            SMDPvpTopPlayer _player = m_pvpTopPlayers[idx];
            _item.OrderNoLabel.text = _player.Rank + "";
            _item.RoleNameLabel.text = _player.PlayerName;
            _item.SuccRateLabel.text = _player.WinNum + "/" + (_player.LoseNum + _player.WinNum);
            _item.ScoreLabel.text = _player.Score + "";
            // The realm sprite is updated only when FB_AdvancedBase has a row for the player's
            // realm level. Otherwise the reused row keeps its previous sprite.
            if (FB_AdvancedBaseProvider.Instance.GetDataById(_player.RealmLevel) != null)
            {
                _item.RealmSp.spriteName = UITool.GetJingJieSprite(_player.RealmLevel);
            }
            if (_player.VipLevel > 0)
            {
                _item.VipLevel.gameObject.SetActive(true);
                _item.VipLevel.text = "V" + _player.VipLevel.ToString();
            }
            else
            {
                _item.VipLevel.gameObject.SetActive(false);
            }

            // Uses the row position, not the Rank field, so the top three rows of the sorted list
            // get the medal background and icon.
            if (idx < 3)//前3名由图片表示，label隐藏
            {
                _item.RankBg.spriteName = m_rankBgName[idx];
                _item.RankIcon.spriteName = m_rankIconName[idx];
                _item.RankBg.gameObject.SetActive(true);
                _item.RankIcon.gameObject.SetActive(true);
                _item.OrderNoLabel.gameObject.SetActive(false);
                _item.Bg2.SetActive(false);
                _item.Bg1.SetActive(false);
            }
            else
            {
                _item.RankBg.gameObject.SetActive(false);
                _item.RankIcon.gameObject.SetActive(false);
                _item.OrderNoLabel.gameObject.SetActive(true);
                // Other rows alternate backgrounds. For example, idx 4 shows Bg2 and idx 5 shows
                // Bg1.
                _item.Bg2.SetActive(idx % 2 == 0);
                _item.Bg1.SetActive(!_item.Bg2.activeSelf);
            }
        }
    }

    #endregion

    #region 右列表
    private Vector3 m_rightHidePosit;
    private Vector3 m_rightShowPosit;
    /// <summary>
    /// Renders one streak tip. Out-of-range or missing data leaves the row untouched.
    /// </summary>
    void OnRenderRewardTipsWrapContent(GameObject gameObj, int idx)
    {
        if (gameObj.transform == null)
        {
            return;
        }
        if (m_currentRewardTipsList == null)
        {
            return;
        }
        if (idx < 0 || idx >= m_currentRewardTipsList.Count)
        {
            return;
        }
        PvPRewardTipsTableItem _item = CheckAndAddComp<PvPRewardTipsTableItem>(gameObj);

        SMDPvpWinningStreak _data = m_currentRewardTipsList[idx];
        // A streak of -1 marks a single match result with winner and loser GUID lists. Its text is
        // written only when my GUID is in one of them, and the casualty-protect type uses its own
        // pair of strings.
        if (_data.WinningStreak == -1)
        {
            if (_data.PlayerGuidWin.Contains(m_ObjMP.GUID))
            {
                // The match-number lists run parallel to the GUID lists, so index k picks my own
                // count.
                int k = _data.PlayerGuidWin.IndexOf(m_ObjMP.GUID);
                if (m_pvpType == EPvpType.PT_CASUALITIES_PROTECT)
                {
                    _item.m_tipsLabel.text = StrDictionary.GetClientDictionaryString(12024, _data.PlayerNameLose, _data.PlayerMatchNumWin[k]);
                }
                else
                {
                    _item.m_tipsLabel.text = StrDictionary.GetClientDictionaryString(12043, _data.PlayerNameLose, _data.PlayerMatchNumWin[k]);
                }
            }
            // Checked separately from the winner list. If my GUID appears in both lists, this
            // loser text is the one kept.
            if (_data.PlayerGuidLose.Contains(m_ObjMP.GUID))
            {
                int l = _data.PlayerGuidLose.IndexOf(m_ObjMP.GUID);
                if (m_pvpType == EPvpType.PT_CASUALITIES_PROTECT)
                {
                    _item.m_tipsLabel.text = StrDictionary.GetClientDictionaryString(12025, _data.PlayerNameWin, _data.PlayerMatchNumLose[l]);
                }
                else
                {
                    _item.m_tipsLabel.text = StrDictionary.GetClientDictionaryString(12044, _data.PlayerNameWin, _data.PlayerMatchNumLose[l]);
                }
            }
        }
        else
        {
            // For any other streak value the tip names the winner and the streak count, and names
            // the loser too when one is given.
            if (_data.PlayerNameLose == null || _data.PlayerNameLose == "")//对手不明，只有胜者名字
            {
                _item.m_tipsLabel.text = StrDictionary.GetClientDictionaryString(12000, _data.PlayerNameWin, _data.WinningStreak);
            }
            else
            {
                _item.m_tipsLabel.text = StrDictionary.GetClientDictionaryString(12001, _data.PlayerNameWin, _data.PlayerNameLose, _data.WinningStreak);
            }
        }
    }


    /// <summary>
    /// 获得与自己相关的奖励提示
    /// </summary>
    /// <param name="all"></param>
    /// <returns></returns>
    List<SMDPvpWinningStreak> GetOnlyMe(List<SMDPvpWinningStreak> all)
    {
        // Builds a new list and keeps the source order. An entry is kept when my GUID is on either
        // side of it.
        SMDPvpWinningStreak _item;
        List<SMDPvpWinningStreak> _all = new List<SMDPvpWinningStreak>();
        for (int i = 0; i < all.Count; i++)
        {
            _item = all[i];
            if (_item.PlayerGuidWin.Contains(m_ObjMP.GUID) || _item.PlayerGuidLose.Contains(m_ObjMP.GUID))
            {
                _all.Add(_item);
            }
        }
        return _all;
    }

    /// <summary>
    /// Rebuilds the right list from m_allRewardTipsList with the chosen filter, then resets
    /// scrolling and moves the content to its recorded show position.
    /// </summary>
    void FillRightScrollView(bool isOnlyShowMe)
    {
        if (!m_isCanCountDown)
        {
            //预防：从服务器接收到排行信息前就填充数据，从而导致排序问题
            return;
        }
        // With the filter on, each call builds a new filtered list. With it off, the stored list
        // itself is used.
        if (isOnlyShowMe)
        {
            m_currentRewardTipsList = GetOnlyMe(m_allRewardTipsList);
        }
        else
        {
            m_currentRewardTipsList = m_allRewardTipsList;
        }

        //下面是解决Pvp排行面板第一次打开后竞技场提示内容显示偏移的问题
        if (m_currentRewardTipsList == null)
        {
            return;
        }
        m_rewardTipsWrapContentHelper.ResetScroll();
        m_rewardTipsWrapContentHelper.Refresh(m_currentRewardTipsList.Count);
        m_rewardTipsWrapContent.transform.localPosition = m_rightShowPosit;
    }


    #endregion
    /// <summary>
    /// Event handler that clears the shared matching flag and shows the idle button state.
    /// </summary>
    void ResetMatchBtn()
    {
        m_pvpContestData.IsOnMatching = false;
        SetMatchState(m_pvpContestData.IsOnMatching);
    }
    /// <summary>
    /// Event handler. The score label shows the PvP currency value it receives.
    /// </summary>
    void UpdatePvpMoney(int pvpMoney)
    {
        m_scoreLabel.text = pvpMoney + "";
    }
    #region
    /// <summary>
    /// Widgets for the activity details, bound in SetAttributes and filled once in Awake.
    /// </summary>
    UILabel m_TimeLabel;//活动时间
    UILabel m_CountLabel;//剩余次数
    UILabel m_TypeLabel;//玩法类型
    UILabel m_LevelLabel;//等级限制
    UILabel m_DescLabel;//玩法简介
    GameObject m_EnableBtn;
    GameObject m_DisableBtn;
    UIItemCtrl[] m_ItemCtrls;

    GameObject m_FirstWinEffect;
    GameObject m_FiveBattleEffect;

    GameObject m_FirstFinishFlag;
    GameObject m_FiveFinishFlag;
    /// <summary>
    /// Last known reward states, using the same 0/1/2 codes as SetPvpRewardState.
    /// </summary>
    int m_FirstWinReward = 0;
    int m_FiveBattleReward = 0;
    #endregion
    private int m_timerID;
    /// <summary>
    /// Registers the five event handlers and starts the repeating timer. Each registration has a
    /// matching removal in OnDisable, so the panel doesn't receive events while disabled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<GC_GetPvpRankData_Ret>(EEventType.Event_UpdatePvpContestPanelByRequestMsg, UpdatePanelByRequestMsg);
        CEventManager.Instance.RegisterEvent(EEventType.Event_PvpResetMatchBtn, ResetMatchBtn);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePvpMoney, UpdatePvpMoney);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetPvpMatchBtnState, SetMatchState);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_SetPvpRewardState, SetPvpRewardState);
        // The 1f interval matches UpdateTime, which lowers m_seconds by one on each call. The ID
        // is kept so OnDisable can remove this exact timer.
        m_timerID = CreateAndAddTimer(0f, 1f, -1, false, new Timer.ProcessOnceCallBack(UpdateTime), null, null, null);
    }

    /// <summary>
    /// Undoes OnEnable in the same order, then removes the reward effects by their shared group
    /// name.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_GetPvpRankData_Ret>(EEventType.Event_UpdatePvpContestPanelByRequestMsg, UpdatePanelByRequestMsg);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_PvpResetMatchBtn, ResetMatchBtn);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePvpMoney, UpdatePvpMoney);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetPvpMatchBtnState, SetMatchState);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_SetPvpRewardState, SetPvpRewardState);
        RemoveTimer(m_timerID);
        EffectManager.Instance.RemoveByGroupName(RewardEffectName);
    }
    #region 打开活动面板
    /// <summary>
    /// Set from Utils.GetBitNumOfItemShowTypeList at the start of SetAttributes, before any reward
    /// slot is filled.
    /// </summary>
    int m_BitNum;
    #endregion
}
