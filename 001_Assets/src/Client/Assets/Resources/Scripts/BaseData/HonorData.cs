/*
 * Keeps the player's achievement and title state on the client, filled from server reply messages
 * and shown to the UI through events. AchieveInit and TitleInit replace the lists from server
 * messages, while reward and title-change replies update single entries and refresh the red-point
 * indicators and the main player's head display. New achievements that arrive before login are
 * buffered and replayed through HandleOneNewAchv after login; those that arrive during play are
 * queued for a popup notification. CleanUp must run first, because it allocates the lists and the
 * dictionary that the other methods index directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.GlobeDefine;
using Shark;

public class HonorData
{
    /// <summary>
    /// Status on SMDAchievementUnitData is compared against these values as ints, 0, 1 and 2 in
    /// declared order. The order matters: GetAchvedList takes Status &gt;= 1 as achieved, and
    /// GetAchvedListButNotDrawFirst takes Status &gt; 1 as claimed.
    /// </summary>
    public enum eAchvState
    {
        UN_ACHIEVED,//未点亮
        ACHIEVED_BUT_NOT_DRAW,//已点亮未领取
        ACHIEVED_AND_DRAWN,//已领取
    }

    public enum eChatChnType
    {
        WORLD = 0,
        CURRENT,
        GUILD,
        TEAM
    }

    /// <summary>
    /// Holds the server-sent list itself, not a copy. It is searched linearly by Id, and
    /// HandleOneNewAchv may append to it.
    /// </summary>
    public List<SMDAchievementUnitData> AchievementData;
    public int CurrentTitleId { get; set; }
    
    public List<SMDTitleUnitData> TitleList { get; set; }
    public bool IsGetNewAchievement { set; get; }
    public bool IsCombatPowerOnShow { set; get; }
    public bool IsRequestedAchvListOnLogin { set; get; }
    public int ToShowAchvId { set; get; }
    public bool IsOnNotifying { set; get; }
    public bool IsFirstTimeRequest { set; get; }
    public bool IsSkipThisAchievement { get; set; }

    public const int MAX_WARE_TITLE_PROP_COUNT = 4;
    public const int RECENT_SHOW_COUNT = 5;

    /// <summary>
    /// ChangeTitle and HandleOneNewAchv read this to decide whether to request a fresh list while
    /// UI 16 is open on the matching tab.
    /// </summary>
    public GameDefine_Globe.MainProperUITabType MainProperUICurTabIndex = 0;

    /// <summary>
    /// PushNewAchvOnPlaying adds to this list, and IsShouldNotifyNewAchv reports whether it is
    /// non-empty; CleanUp replaces it with an empty list.
    /// </summary>
    public List<int> m_qeueNewAchvOnPlaying;
    /// <summary>
    /// Buffer of achievement ids that PopAllNewAchvsAfterLogin replays once and then clears.
    /// </summary>
    public List<int> m_qeueNewAchvBeforeLogin;

    /// <summary>
    /// Maps title id to a flag; any false value makes IsHasNewTitle return true.
    /// DeleteReadFlagTitle drops keys that are no longer in TitleList.
    /// </summary>
    public Dictionary<int, bool> m_titleReadFlagDict;

    /// <summary>
    /// Resets the session state and allocates every collection the other methods dereference.
    /// IsGetNewAchievement and MainProperUICurTabIndex are left as they were.
    /// </summary>
    public void CleanUp()
    {
        m_qeueNewAchvOnPlaying = new List<int>();
        m_qeueNewAchvBeforeLogin = new List<int>();

        IsOnNotifying = false;
        AchievementData = new List<SMDAchievementUnitData>();
        CurrentTitleId = 0;
        TitleList = new List<SMDTitleUnitData>();
        IsCombatPowerOnShow = false;
        IsRequestedAchvListOnLogin = false;
        ToShowAchvId = -1;
        IsFirstTimeRequest = true;
        m_titleReadFlagDict = new Dictionary<int, bool>();
        IsSkipThisAchievement = false;
    }

    /// <summary>
    /// The panel update fires first, so listeners redraw from the new list before the red points
    /// change. When something is claimable, three indicators are switched on; otherwise only the
    /// role-button indicator is switched off, and the tab and switch-UI indicators keep their
    /// previous state.
    /// </summary>
    public void AchieveInit(GC_RetAchievement vMsg)
    {
        AchievementData = vMsg.Data;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePanelByAchievementList);

        List<SMDAchievementUnitData> vAchvList = GetAchvedButNotDrawList();
        if (vAchvList != null && vAchvList.Count > 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_AchievementTabShowRedPoint, true);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, true);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, true, true);
        }          
        else
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, false, true);
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching Id, or null when the list is
    /// unset or the id is absent.
    /// </summary>
    public SMDAchievementUnitData GetAchvSMDDataById(int achvId)
    {
        if(AchievementData == null)
            return null;
        for (int i = 0; i < AchievementData.Count; ++i)
        {
            if (AchievementData[i].Id == achvId)
                return AchievementData[i];
        }
        return null;
    }

    /// <summary>
    /// Uses the same filter as GetAchvedButNotDrawList: a config row exists, ShowAtClient is set,
    /// ClassID is not -1, Status is 1 and the first bonus id is not -1. It returns false at the
    /// first match, so it is true exactly when that list would be empty.
    /// </summary>
    public bool IsNoMoreAchvReward()
    {
        FB_AchievementBase vAchvFBB = null;
        for (int i = 0; i < AchievementData.Count; i++)
        {
            vAchvFBB = FB_AchievementBaseProvider.Instance.GetDataById(AchievementData[i].Id);
            if (null != vAchvFBB && vAchvFBB.ShowAtClient && -1 != vAchvFBB.ClassID)
            {
                if ((int)eAchvState.ACHIEVED_BUT_NOT_DRAW == AchievementData[i].Status)//发现至少一个可领奖
                {
                    if (-1 != vAchvFBB.GetBonusIDList(0))
                        return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// A Result of 1 counts as success. The local entry is marked as claimed before the reward
    /// event fires, so listeners already see Status 2. The red points are cleared only after
    /// IsNoMoreAchvReward confirms nothing else is left to claim. Any other Result shows tip 7007
    /// and changes nothing.
    /// </summary>
    public void GetAchvReward(GC_RetAchievementAward vMsg)
    {
        if (1 == vMsg.Result)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21035, 1f);
            //修改本地数据
            SMDAchievementUnitData vAchvData = GetAchvSMDDataById(vMsg.Id);
            if (null != vAchvData)
                vAchvData.Status = (int)eAchvState.ACHIEVED_AND_DRAWN;
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePanelByAchievementReward, vMsg.Id);

            FB_AchievementBase vAchievementBase = FB_AchievementBaseProvider.Instance.GetDataById(vMsg.Id);
            if (null != vAchievementBase)
                ShowHonorTips(vAchievementBase);
            //隐藏红点
            if(IsNoMoreAchvReward())
            {
                GameManager.gameManager.PlayerDataPool.HonorData.IsGetNewAchievement = false;
                CEventManager.Instance.FireEvent(EEventType.Event_AchievementTabShowRedPoint, false);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, false);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, false, true);
            }
        }
        else
        {
            MessageTipManager.ShowTips(7007);
        }
    }

    #region 称号获得提示
    /// <summary>
    /// Shows one tip for each bonus that is a title or a pose, looked up by its full bonus id. The
    /// item class is the bonus id divided by 10000000 with integer division; for example, 130000001
    /// / 10000000 gives class value 13. Bonuses of other classes, and ids without a config row,
    /// produce no tip.
    /// </summary>
    private void ShowHonorTips(FB_AchievementBase vAchievementBase)
    {
        if (null == vAchievementBase)
            return;
        int nSize = vAchievementBase.BonusIDListLength;
        EItemClass type;
        for (int i = 0; i < nSize; ++i)
        {
            type = (EItemClass)(vAchievementBase.GetBonusIDList(i) / 10000000);
            switch (type)
            {
                case EItemClass.EIC_TITLE:
                    // Inside this switch, continue moves to the next bonus, which has the same
                    // effect as the break below.
                    FB_TitleBase vTitleFBB = FB_TitleBaseProvider.Instance.GetDataById(vAchievementBase.GetBonusIDList(i));
                    if (null == vTitleFBB)
                        continue;
                    MessageTipManager.ShowTips(7010, vTitleFBB.Name);
                    break;
                case EItemClass.EIC_POSE:
                    FB_PoseBase vPoseFBB = FB_PoseBaseProvider.Instance.GetDataById(vAchievementBase.GetBonusIDList(i));
                    if (null != vPoseFBB)
                        MessageTipManager.ShowTips(7011, vPoseFBB.Name);
                    break;
                default:
                    break;
            }
        }
    }
    #endregion

    /// <summary>
    /// Linear search over TitleList that returns null when no title has that id; TitleList must not
    /// be null.
    /// </summary>
    public SMDTitleUnitData GetTitleSMDData(int titleId)
    {
        for (int i = 0; i < TitleList.Count; ++i)
        {
            if (TitleList[i].Id == titleId)
                return TitleList[i];
        }
        return null;
    }

    /// <summary>
    /// Replaces the title list, then pushes the current title to the head display before firing the
    /// panel refreshes. Red-point events fire only when the read-flag dictionary holds an unread
    /// title. In that case the role-button event is still sent with false.
    /// </summary>
    public void TitleInit(GC_RetTitle vMsg)
    {
        TitleList = vMsg.Data;
        CurrentTitleId = vMsg.CurTitle;
        ChangeHeadInfoTitle(CurrentTitleId);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainTitlePanel);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWareTitleByNewList_1);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateWareTitleByNewList_2);

        //处理称号红点
        if(IsHasNewTitle())
        {
            CEventManager.Instance.FireEvent(EEventType.Event_TitleTabShowRedPoint, true);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTitleRedPoint, IsHasNewTitle());
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, false, true);
        }
    }

    /// <summary>
    /// Resolves the name and quality for a title, pushes the title, guild name and partner label to
    /// the main player's head info, and returns the name. With id 0, titleBase stays null, the name
    /// stays empty and titleBG stays 1. Id 130000001 builds its name from the guild via
    /// MakeGuildTitleName and gives an empty name when GuildName is empty. An id without a config
    /// row also gives an empty name and titleBG 1. The name is returned even when there is no main
    /// player to update.
    /// </summary>
    private string ChangeHeadInfoTitle(int titleId)
    {
        string name = "";
        FB_TitleBase titleBase = null;
        int titleBG = 1;
        if (GameManager.gameManager.PlayerDataPool != null)
        {
            //没有称号
            if (titleId == 0)
            {

            }
            else if (130000001 == titleId)//兼容公会称号
            {
                titleBase = FB_TitleBaseProvider.Instance.GetDataById(130000001);
                if (null != titleBase)
                    titleBG = titleBase.Quality;
                int guildPoistion = GameManager.gameManager.PlayerDataPool.GuildPosition;
                if (!string.IsNullOrEmpty(GameManager.gameManager.PlayerDataPool.GuildName))
                {
                    name = GameManager.gameManager.PlayerDataPool.HonorData.MakeGuildTitleName(GameManager.gameManager.PlayerDataPool.GuildName, guildPoistion);
                }
            }
            else
            {
                titleBase = FB_TitleBaseProvider.Instance.GetDataById(titleId);
                if (null != titleBase)
                {
                    name = titleBase.Name;
                    titleBG = titleBase.Quality;
                }
            }
        }

        if (null != Singleton<ObjManager>.GetInstance().MainPlayer && null != Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo)
        {
            PlayerData vPlayerData = GameManager.gameManager.PlayerDataPool;
            Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo.UpdateTitle(titleBase, name, titleBG);
            // The bool returned from UpdateGuildName is passed to UpdatePartner below, so the
            // guild name has to be updated before the partner label.
            bool isInAGuild = Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo.UpdateGuildName(vPlayerData.GuildName, vPlayerData.GuildPosition, vPlayerData.MainPlayerBaseAttr.ServerName, vPlayerData.MainPlayerBaseAttr.IsInOtherWorld);
            if (GameManager.gameManager.PlayerDataPool.PartnerGuid > 0)
            {
                string strLove = "";
                // Sex 1 appends dictionary string 2003239 to the partner name, and any other value
                // appends 2003240.
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    strLove = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003239);
                }
                else
                {
                    strLove = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003240);
                }
                Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo.UpdatePartner(strLove, isInAGuild);
            }
            else
            {
                Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo.ClearPartner();
            }
        }
        return name;
    }


    /// <summary>
    /// On Result 1, stores the new id and refreshes the head display. Id 0 shows tip 7012; any
    /// other id shows tip 7005 only when a name was resolved, so a guild title without a guild
    /// shows no tip. When the title is cleared while UI 16 is open on the title tab, the list is
    /// requested again. Any other Result shows tip 7008.
    /// </summary>
    public void ChangeTitle(GC_RetChangeTitle vMsg)
    {
        if (1 == vMsg.Result)
        {
            CurrentTitleId = vMsg.Id;
            string title = ChangeHeadInfoTitle(CurrentTitleId);
            if (0 == vMsg.Id)
                MessageTipManager.ShowTips(7012);
            else if (!string.IsNullOrEmpty(title))
                MessageTipManager.ShowTips(7005, title);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateWareTitle_1);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateWareTitle_2);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainTitlePanel);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePlayerShowTitleSprite);
            if(0 == vMsg.Id)
            {
                if(null != UIManager.GetUIByUIInfo(16) && MainProperUICurTabIndex == GameDefine_Globe.MainProperUITabType.TitleTab)
                    RequestTitleList();
            } 
        }
        else
        {
            MessageTipManager.ShowTips(7008);
        }
    }
    /// <summary>
    /// Sends an achievement list request with Type 0 and expects no reply here.
    /// </summary>
    public void RequestAchievementList()
    {
        CG_RequestAchievement vMsg = new CG_RequestAchievement();
        vMsg.Type = 0;
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    /// <summary>
    /// Lists visible, claimable achievements whose first bonus id is not -1, newest AchieveTime
    /// first. For example, entries with (time, id) of (5,2), (5,7) and (9,1) come out as (9,1),
    /// (5,7), (5,2).
    /// </summary>
    public List<SMDAchievementUnitData> GetAchvedButNotDrawList()
    {
        List<SMDAchievementUnitData> list = new List<SMDAchievementUnitData>();
        SMDAchievementUnitData vAchvUnitData;
        FB_AchievementBase vAchvFBB = null;
        for (int i = 0; i < AchievementData.Count; ++i)
        {
            vAchvUnitData = AchievementData[i];
            vAchvFBB = FB_AchievementBaseProvider.Instance.GetDataById(vAchvUnitData.Id);
            
            if(null != vAchvFBB && vAchvFBB.ShowAtClient && -1 != vAchvFBB.ClassID)
            {
                if ((int)eAchvState.ACHIEVED_BUT_NOT_DRAW == vAchvUnitData.Status)//已经成就但未领取奖励
                {
                    if(-1 != vAchvFBB.GetBonusIDList(0))
                        list.Add(vAchvUnitData);
                }
            }
        }

        list = list.OrderByDescending(item => item.AchieveTime).ThenByDescending(item => item.Id).ToList();

        return list;
    }

    /// <summary>
    /// Returns every visible, claimable achievement first, without the bonus check that
    /// GetAchvedButNotDrawList makes. It then tops the list up to five entries with the most
    /// recently claimed ones. For example, 2 claimable and 6 claimed give otherSize 3 and a result
    /// of 2 + 3 = 5 entries. With 7 claimable, otherSize is -2, no claimed entry is added, and all
    /// 7 are returned.
    /// </summary>
    public List<SMDAchievementUnitData> GetAchvedListButNotDrawFirst()
    {
        List<SMDAchievementUnitData> list = new List<SMDAchievementUnitData>();
        SMDAchievementUnitData vAchvUnitData;
        FB_AchievementBase vAchvFBB = null;
        for (int i = 0; i < AchievementData.Count; ++i)
        {
            vAchvUnitData = AchievementData[i];
            vAchvFBB = FB_AchievementBaseProvider.Instance.GetDataById(vAchvUnitData.Id);

            if (null != vAchvFBB && vAchvFBB.ShowAtClient && -1 != vAchvFBB.ClassID)
            {
                if ((int)eAchvState.ACHIEVED_BUT_NOT_DRAW == vAchvUnitData.Status)//已经成就但未领取奖励
                {
                    {
                        list.Add(vAchvUnitData);
                    }
                }
            }
        }

        int otherSize = 5 - list.Count;
        List<SMDAchievementUnitData> listTemp = new List<SMDAchievementUnitData>();
        List<SMDAchievementUnitData> otherListTemp = new List<SMDAchievementUnitData>();

        int index = 0;
        for (int i = 0; i < AchievementData.Count; ++i)
        {
            vAchvUnitData = AchievementData[i];
            vAchvFBB = FB_AchievementBaseProvider.Instance.GetDataById(vAchvUnitData.Id);

            if (null != vAchvFBB && vAchvFBB.ShowAtClient && -1 != vAchvFBB.ClassID)
            {
                // Any Status above 1 counts as claimed here.
                if (vAchvUnitData.Status > (int)eAchvState.ACHIEVED_BUT_NOT_DRAW)//已经领取奖励
                {
                    {
                        otherListTemp.Add(vAchvUnitData);
                    }
                }
            }
        }

        otherListTemp = otherListTemp.OrderByDescending(item => item.AchieveTime).ThenByDescending(item => item.Id).ToList();

        for (int i = 0; i < otherListTemp.Count; i++)
        {
            // index is incremented on every pass, so this keeps the first otherSize entries of the
            // sorted list, which are the newest ones.
            if (index++ < otherSize)
                listTemp.Add(otherListTemp[i]);
        }

        list = list.OrderByDescending(item => item.AchieveTime).ThenByDescending(item => item.Id).ToList();

        list.AddRange(listTemp);

        otherListTemp = null;
        listTemp = null;

        return list;
    }

    /// <summary>
    /// Lists visible achievements with Status 1 or higher, claimed or not, using the same
    /// newest-first ordering.
    /// </summary>
    public List<SMDAchievementUnitData> GetAchvedList()
    {
        List<SMDAchievementUnitData> list = new List<SMDAchievementUnitData>();
        SMDAchievementUnitData vAchvUnitData;
        FB_AchievementBase vAchvFBB = null;
        for (int i = 0; i < AchievementData.Count; ++i)
        {
            vAchvUnitData = AchievementData[i];
            vAchvFBB = FB_AchievementBaseProvider.Instance.GetDataById(vAchvUnitData.Id);

            if (null != vAchvFBB && vAchvFBB.ShowAtClient && -1 != vAchvFBB.ClassID)
            {
                if (vAchvUnitData.Status >= (int)eAchvState.ACHIEVED_BUT_NOT_DRAW)//已经达成成就
                {
                    list.Add(vAchvUnitData);
                }
            }
        }

        list = list.OrderByDescending(item => item.AchieveTime).ThenByDescending(item => item.Id).ToList();

        return list;
    }

    /// <summary>
    /// Lists visible achievements with Status 0. Unlike the other getters, it keeps them in
    /// AchievementData order.
    /// </summary>
    public List<SMDAchievementUnitData> GetUnAchievedList()
    {
        List<SMDAchievementUnitData> list = new List<SMDAchievementUnitData>();
        SMDAchievementUnitData vAchvUnitData;
        FB_AchievementBase vAchvFBB = null;
        for (int i = 0; i < AchievementData.Count; ++i)
        {
            vAchvUnitData = AchievementData[i];
            vAchvFBB = FB_AchievementBaseProvider.Instance.GetDataById(vAchvUnitData.Id);

            if (null != vAchvFBB && vAchvFBB.ShowAtClient && -1 != vAchvFBB.ClassID)
            {
                if ((int)eAchvState.UN_ACHIEVED == vAchvUnitData.Status)//未达成成就
                {
                    list.Add(vAchvUnitData);
                }
            }
        }

        return list;
    }

    public void RequestTitleList()
    {
        CG_RequestTitle vMsg = new CG_RequestTitle();
        vMsg.Type = 0;
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    /// <summary>
    /// Joins the guild name and the permission name with a bullet; for example, guild A at a
    /// position whose row is named B gives "A•B". A position without a permission row uses
    /// dictionary string 1662020 instead.
    /// </summary>
    public string MakeGuildTitleName(string guilName, int position)
    {
        string name = guilName + "•";
        FB_GuildPermission fb = FB_GuildPermissionProvider.Instance.GetDataById(position);
        if (null != fb)
        {
            name += fb.Name;
        }
        else
        {
            name += StrDictionary.GetClientDictionaryString(1662020);
        }

        return name;
    }

    /// <summary>
    /// Performs the same guild and partner refresh as the second half of ChangeHeadInfoTitle, but
    /// leaves the title untouched. It does nothing when the main player or its head info is
    /// missing.
    /// </summary>
    public void UpdateGuildTile()
    {
        string guildName = GameManager.gameManager.PlayerDataPool.GuildName;
        int guildPos = GameManager.gameManager.PlayerDataPool.GuildPosition;

        if (null != Singleton<ObjManager>.GetInstance().MainPlayer && null != Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo)
        {
            var vBaseAttr = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;
            bool isInAGuild = Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo.UpdateGuildName(guildName, guildPos, vBaseAttr.ServerName, vBaseAttr.IsInOtherWorld);
            if (GameManager.gameManager.PlayerDataPool.PartnerGuid > 0)
            {
                string strLove = "";
                if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
                {
                    strLove = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003239);
                }
                else
                {
                    strLove = GameManager.gameManager.PlayerDataPool.PartnerName + StrDictionary.GetClientDictionaryString(2003240);
                }
                Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo.UpdatePartner(strLove, isInAGuild);
            }
            else
            {
                Singleton<ObjManager>.GetInstance().MainPlayer.m_playerHeadInfo.ClearPartner();
            }
        }
    }

    #region 新成就添加入口

    /// <summary>
    /// Ids without a config row are ignored. Otherwise the entry is created or updated to full
    /// progress with Status 1, so an achievement the client never received is still tracked. The
    /// global red-point checks run for hidden achievements too, but the sound, notification and tab
    /// red points run only when ShowAtClient is set. The red points also need ClassID other than -1
    /// and a first bonus id other than -1.
    /// </summary>
    public void HandleOneNewAchv(int nNewAchvId)
    {
        //检测成就是否是合法id
        FB_AchievementBase fb = FB_AchievementBaseProvider.Instance.GetDataById(nNewAchvId);
        if (fb == null) return;

        // AchievementData must already exist, which means CleanUp or AchieveInit has run.
        SMDAchievementUnitData vAchv = AchievementData.Find(a => { return a.Id == nNewAchvId; });
        if (null == vAchv)
        {
            vAchv = new SMDAchievementUnitData();
            vAchv.Id = nNewAchvId;
            vAchv.Progress = fb.GoalNum;
            vAchv.Status = 1;
            AchievementData.Add(vAchv);
        }
        else//收到成就更新时没有收到添加成就数据
        {
            vAchv.Progress = fb.GoalNum;
            vAchv.Status = 1;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateInheritEnterState);

        if (!fb.ShowAtClient)
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(21036, 1f);
        if (null != GameManager.gameManager.PlayerDataPool)
            GameManager.gameManager.PlayerDataPool.HonorData.PushNewAchvOnPlaying(nNewAchvId);

        if (null != fb && fb.ShowAtClient && -1 != fb.ClassID)
        {
            if (-1 != fb.GetBonusIDList(0))
            {
                CEventManager.Instance.FireEvent(EEventType.Event_AchievementTabShowRedPoint, true);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, true);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, true, true);
            }
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAchvPanelHints);

        // While UI 16 is open on the achievement tab, an achievement with SubClassID 13 triggers a
        // full list request instead of relying on the local update alone.
        if (null != UIManager.GetUIByUIInfo(16))
        {
            if (null != GameManager.gameManager && null != GameManager.gameManager.PlayerDataPool && GameDefine_Globe.MainProperUITabType.AchievementTab == GameManager.gameManager.PlayerDataPool.HonorData.MainProperUICurTabIndex)
            {
                FB_AchievementBase vAchievementFBB = FB_AchievementBaseProvider.Instance.GetDataById(nNewAchvId);
                if (null != vAchievementFBB && 13 == vAchievementFBB.SubClassID)
                    GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();
            }
        }
    }

    /// <summary>
    /// Duplicate ids are kept, and each one is handled again when the buffer is replayed.
    /// </summary>
    public void PushNewAchvBeforeLogin(int nAchvId)
    {
        m_qeueNewAchvBeforeLogin.Add(nAchvId);
    }

    /// <summary>
    /// The count is read once. HandleOneNewAchv adds to the on-playing list rather than to this
    /// one, so the loop covers exactly the buffered ids. The buffer is cleared afterwards so each
    /// id is replayed only once.
    /// </summary>
    public void PopAllNewAchvsAfterLogin()
    {
        int qSize = m_qeueNewAchvBeforeLogin.Count;
        if (0 == qSize) return;
        for (int i = 0; i < qSize; ++i)
            HandleOneNewAchv(m_qeueNewAchvBeforeLogin[i]);

        m_qeueNewAchvBeforeLogin.Clear();
    }

    /// <summary>
    /// When IsOnNotifying is false, opens UI 183 and, once it has loaded, starts a coroutine that
    /// fires the continue event 0.1 seconds later. Otherwise it fires the continue event at once.
    /// This method never sets IsOnNotifying itself, so until something else sets it, every push
    /// takes the ShowUI path.
    /// </summary>
    public void PushNewAchvOnPlaying(int achvId)
    {
        //刷新数据
        m_qeueNewAchvOnPlaying.Add(achvId);

        //如果还没有正在通知，开始通知
        if (!IsOnNotifying)
        {
            UIManager.ShowUI(183, (bool bSyc, object[] parameters) =>
            {
                StartCoroutineManager.inst.StartCoroutine(delayCall());
            });
        }
        else
        {
            //已经在通知中，想通知的UI发事件让通知UI知道还有需要通知的UI
            CEventManager.Instance.FireEvent(EEventType.Event_ContinueShowNewAchv);
        }
    }

    /// <summary>
    /// HonorData has no base class, so this coroutine runs on StartCoroutineManager. WaitForSeconds
    /// uses Unity's scaled time.
    /// </summary>
    IEnumerator delayCall()
    {
        yield return new UnityEngine.WaitForSeconds(0.1f);
        CEventManager.Instance.FireEvent(EEventType.Event_ContinueShowNewAchv);
    }

    public bool IsShouldNotifyNewAchv()
    {
        return m_qeueNewAchvOnPlaying.Count > 0 ? true : false;
    }
    #endregion

    #region 称号排序
    /// <summary>
    /// Returns true at the first false flag; an empty dictionary gives false.
    /// </summary>
    public bool IsHasNewTitle()
    {
        var tempIt = m_titleReadFlagDict.GetEnumerator();
        while (tempIt.MoveNext())
        {
            if(!tempIt.Current.Value)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes at most one stale key per call: the first key, in enumeration order, whose id is not
    /// in TitleList. Several stale keys need repeated calls. The removal happens after the loop so
    /// the dictionary is not changed during enumeration. If the first stale key found is 0 or
    /// negative, nothing is removed.
    /// </summary>
    public void DeleteReadFlagTitle()
    {
        bool isToFind = false;
        int toDeleteTitleId = -1;
        var tempIt = m_titleReadFlagDict.GetEnumerator();
        while (tempIt.MoveNext())
        {
            for (int i = 0; i < TitleList.Count; ++i)
            {
                if (tempIt.Current.Key == TitleList[i].Id)
                {
                    isToFind = true;
                    break;
                }
            }
            if (!isToFind)
            {
                toDeleteTitleId = tempIt.Current.Key;
                break;
            }
            else
            {
                // Reset so the next key starts with a fresh search.
                isToFind = false;
            }
           
        }

        if (toDeleteTitleId > 0)
        {
            m_titleReadFlagDict.Remove(toDeleteTitleId);
        }
    }
    #endregion
}
