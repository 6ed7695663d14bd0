/*
 * Fills the match panel of the ChiJi activity: schedule, form, remaining daily attempts, level
 * requirement and description come from the activity and copy-scene-limit tables. Once today's
 * reward record exists, it also shows the player's rank with up to four reward items. Awake binds
 * the labels, four reward slots and three buttons, then runs InitContent once through Start;
 * nothing here refreshes the panel afterwards. The match button repeats InitContent's attempt
 * count and adds time, level, scene and location checks. Only when all of them pass does it send
 * CG_ChiJiMatch_Ask.
 */
using System;
using Games.Item;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Shark;

public class ChiJiMatchUI : ComponentBase
{
    private UILabel m_TimeLabel;
    private UILabel m_FormLabel;
    private UILabel m_CountLabel;
    private UILabel m_LevelLabel;
    private UILabel m_DescLabel;
    private UILabel m_RankLabel;
    private UILabel m_NotJoinLabel; // 不参与
    private UILabel m_TipLabel;

    private GameObject m_ItemRoot; // 物品父节点

    /// <summary>
    /// Four reward slots bound to objs[0] through objs[3]; SetRewardList fills them by index and
    /// ignores any reward past the fourth.
    /// </summary>
    private UIItemCtrl[] m_Rewards = new UIItemCtrl[4];
    /// <summary>
    /// Display mode read once from item show type list 5901 and passed to every ChangeItem call in
    /// SetRewardList.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// Read through GameManager on each access, so it reflects the current pool entry instead of a
    /// stored copy.
    /// </summary>
    ChiJiData ChiJiData { get { return GameManager.gameManager.PlayerDataPool.ChiJiData; } }

    private void InitInspector()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5901);

        AttributeList attr_tList = GetAttrList();
        List<GameObject> objs = attr_tList.m_lstGameObj;
        List<UILabel> labels = attr_tList.m_lstLabel;
        List<UISprite> sprites = attr_tList.m_lstSprite;
        List<UITexture> textures = attr_tList.m_lstTexture;
        List<UIButton> buttonts = attr_tList.m_lstUIButton;

        m_TimeLabel = labels[0];
        m_FormLabel = labels[1];
        m_CountLabel = labels[2];
        m_LevelLabel = labels[3];
        m_DescLabel = labels[4];
        m_RankLabel = labels[5];
        m_NotJoinLabel = labels[6];
        m_TipLabel = labels[7];

        for (int i = 0; i < m_Rewards.Length; i++)
        {
            m_Rewards[i] = CheckAndAddComp<UIItemCtrl>(objs[i]);
            // Each slot's button handlers are cleared and replaced with the slot's own BtnOnClick,
            // so a click runs only that handler.
            m_Rewards[i].gameObject.GetComponent<UIButton>().onClick.Clear();
            m_Rewards[i].gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(m_Rewards[i].BtnOnClick));
        }

        // objs[4] is the parent of the reward slots and is hidden along with them when there is no
        // reward record for today.
        m_ItemRoot = objs[4];

        buttonts[0].onClick.Add(new EventDelegate(() =>
        {
            OnHelpBtnClick();
        }));
        buttonts[1].onClick.Add(new EventDelegate(() =>
        {
            OnMatchBtnClick();
        }));
        buttonts[2].onClick.Add(new EventDelegate(() =>
        {
            OnShopJiFenBtnClick();
        }));
    }

    public override void Awake()
    {
        InitInspector();
        Start();
    }

    private void Start()
    {
        InitContent();
    }

    public override void OnDestroy()
    {
        m_TimeLabel = null;
        m_FormLabel = null;
        m_CountLabel = null;
        m_LevelLabel = null;
        m_DescLabel = null;
        m_RankLabel = null;
        m_NotJoinLabel = null;
        m_TipLabel = null;

        m_ItemRoot = null;
        m_Rewards = null;
    }

    private void InitContent()
    {
        FB_ActivityBase baseData = FB_ActivityBaseProvider.Instance.GetDataById((int)ActivityDBID.ChiJiMatchActivity);
        if (baseData == null)
        {
            return;
        }

        FB_CopySceneLimit limit = FB_CopySceneLimitProvider.Instance.GetDataById(310);
        if (limit == null)
        {
            return;
        }

        m_TimeLabel.text = baseData.TimeDesc;
        m_FormLabel.text = baseData.ActivityTxtType;

        int max = limit.AttendTimes;
        // The mission value packs a day stamp and a use count as stamp * 100 + count. A stored
        // stamp other than the current refresh day means no attempts are used yet. Example: with
        // AttendTimes 3 and today's stamp followed by 02, count is 2 and 1 attempt remains.
        int time = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)limit.MDId);
        int today = TimeCheckHelp.CheckRefreshTime(time / 100, ERefreshType.DayRefresh);
        int count = 0;
        if ((time / 100) != today)
        {
            count = 0;
        }
        else
        {
            count = time % 100;
        }
        int lCount = max - count;
        // A positive remainder gets one colour code and zero or less gets the other; a negative
        // remainder, such as count 4 against max 3, is shown as 0.
        string strColor = (lCount > 0) ? "[FFFFFFFF]" : "[FF0A0AFF]";
        UIManager.SetLabelColor(m_CountLabel, strColor);
        m_CountLabel.text = (lCount >= 0) ? lCount.ToString() : "0";
        m_LevelLabel.text = Utils.GetLvlString(baseData.JoinLimit, true) + StrDictionary.GetClientDictionaryString(1663029);
        m_DescLabel.text = StrDictionary.GetClientDictionaryString(baseData.IntroduceId);

        m_TipLabel.text = StrDictionary.GetClientDictionaryString(1663177);

        // 检查是否领取奖励，如果没有领取，则显示没有参与，反之显示具体排名及奖励
        {
            // Mission 1263 uses the same stamp * 100 layout; only a stamp equal to the current
            // refresh day counts as having today's reward record.
            int t1263 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1263);
            int t1263_date = t1263 / 100;
            int t1263_today = TimeCheckHelp.CheckRefreshTime(t1263_date, ERefreshType.DayRefresh);
            bool bGetReward = t1263_date == t1263_today ? true : false;
            if (!bGetReward)
            {
                m_NotJoinLabel.gameObject.SetActive(true);
                m_RankLabel.gameObject.SetActive(false);
                m_ItemRoot.SetActive(false);

                // Returning here keeps the rank label and reward items hidden and skips the rank
                // lookup below.
                return;
            }
            else
            {
                m_NotJoinLabel.gameObject.SetActive(false);
                m_RankLabel.gameObject.SetActive(true);
                m_ItemRoot.SetActive(true);
            }

            int nRank = ChiJiData.Rank; // 排名
            // Ranks outside 1 to 30 return with the rank label and item root visible, but their
            // text and slots are left as they were.
            if (nRank <= 0 || nRank > 30) // 0 -- 没有排名
                return;

            m_RankLabel.text = nRank.ToString();
            SetRewardList(nRank);
        }
    }

    private void SetRewardList(int nRank)
    {
        // All slots are hidden first, so a row with fewer rewards, or with negative reward ids,
        // leaves the extra slots empty.
        for (int i = 0; i < m_Rewards.Length; i++)
        {
            m_Rewards[i].gameObject.SetActive(false);
        }

        List<FB_ChiJiRewardBase> lstData = FB_ChiJiRewardBaseProvider.Instance.ListData;
        for (int i = 0; i < lstData.Count; i++)
        {
            FB_ChiJiRewardBase data = lstData[i];
            // The first row whose MinRank to MaxRank range contains the rank is used, and the
            // method returns after it; rank 5 with rows 1-3 and 4-10 picks the second row. If no
            // row matches, every slot stays hidden.
            if (nRank >= data.MinRank && nRank <= data.MaxRank)
            {
                for (int j = 0; j < data.RewardIDListLength; j++)
                {
                    if (j >= m_Rewards.Length)
                        break;

                    int rewardId = data.GetRewardIDList(j);
                    int rewardCount = data.GetRewardCountList(j);
                    // A negative id skips its slot without shifting later rewards, so slot j shows
                    // only reward j.
                    if (rewardId >= 0)
                    {
                        var itemCtrl = m_Rewards[j];
                        if (itemCtrl != null)
                        {
                            itemCtrl.gameObject.SetActive(true);
                            CItem item = new CItem();
                            item.ItemId = rewardId;
                            item.ItemCount = rewardCount;
                            itemCtrl.ChangeItem(item, m_BitNum);
                            itemCtrl.SetShowGetWay(false);
                            itemCtrl.m_Combat.gameObject.SetActive(false);
                        }
                    }
                }

                return;
            }
        }
    }

    public void OnHelpBtnClick()
    {
        // Dictionary text stores line breaks as the two characters backslash and n; they are
        // turned into real newlines before display.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1663176).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(1663175));
    }

    public void OnShopJiFenBtnClick()
    {
        UIManager.ShowUI(18, (bSuccess, param) =>
        {
            // The tab event is fired inside the ShowUI callback whatever bSuccess is, asking for
            // the limit tab and the ChiJi point category through Event_ExShopOpenTab.
            CEventManager.Instance.FireEvent(EEventType.Event_ExShopOpenTab, (int)ShopTab.Limit, (int)ShopLimitType.ChiJiJiFen);

        });
    }

    public void OnMatchBtnClick()
    {
        // The click sound plays before any check, so it is heard even when matching is refused.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // 检查活动是否开启
        if (!ActivityUtils.IsChiJiActivityTime())
        {
            MessageTipManager.ShowTips(1662278);
            return;
        }

        // 检查达到要求等级
        FB_CopySceneLimit limit = FB_CopySceneLimitProvider.Instance.GetDataById(310);
        if (limit == null)
        {
            return;
        }
        var minlvl = limit.MinLvl;
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < minlvl)
        {
            MessageTipManager.ShowTips(1662469);
            return;
        }

        /// 检查挑战次数
        int max = limit.AttendTimes;
        // This is the same remaining-attempt rule as InitContent; keep the two in step, or the
        // count shown and the count enforced will disagree.
        int time = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)limit.MDId);
        int today = TimeCheckHelp.CheckRefreshTime(time / 100, ERefreshType.DayRefresh);
        int count = 0;
        if ((time / 100) != today)
        {
            count = 0;
        }
        else
        {
            count = time % 100;
        }
        int lCount = max - count;
        if (lCount <= 0)
        {
            MessageTipManager.ShowTips(1663178);
            return;
        }

        if (Utils.IsPrisonScene())
        {
            MessageTipManager.ShowTips(1410004);
            return;
        }

        // Unlike the other checks, this one returns without showing a tip of its own.
        if (Utils.IsInOtherWorld(true))
        {
            return;
        }

        // An unknown running scene id also ends the click without a tip.
        FB_SceneClass curScene = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (curScene == null)
            return;

        // 城镇不允许匹配
        if (curScene.Type == (int)ESceneType.City)
        {
            MessageTipManager.ShowTips(11003);
            return;
        }

        // 世界boss地图不允许匹配
        if (Utils.IsInWorldBossScene(curScene.SceneID))
        {
            MessageTipManager.ShowTips(11003);
            return;
        }

        // Reached only after every check passes; no fields of the message are set here.
        CG_ChiJiMatch_Ask msg = new CG_ChiJiMatch_Ask();
        NetworkSystem.Instance.SendMessage(msg);
    }
}
