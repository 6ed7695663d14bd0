/*
 * Drives a festival boss panel. On Awake it binds its widgets from the AttributeList, then fills
 * the activity icon and description sprite, the date range and a grid of reward items. On each
 * Update it rebuilds the activity countdown and re-evaluates the boss area. Server config supplies
 * the festival start and end times and the boss activity id, and the player data pool supplies the
 * live scene boss list. InitMonsterCD is the shared step: it shows a go-to-map button while any
 * scene boss remains, or otherwise a label counting down to the next scheduled monster, using the
 * m_MonsterList that InitReward fills.
 */
using Shark;
using System;
using System.Collections.Generic;

public class FestivalMonster : ComponentBase
{
    private int Index = -1;
    private UIGrid m_RewardGrid;
    private UnityEngine.GameObject m_RewardObj;
    private UnityEngine.GameObject GoToMapBtn;
    public FB_SYHXianYuShengHuiAward vInfo;
    private UILabel m_Dic;
    private UILabel m_DayInfo;
    private UILabel m_TimeLable;
    private UILabel MonsterCD;
    private UISprite m_Icon;
    private UISprite m_DicInfo;
    private int m_BitNum;

    /// <summary>
    /// Every festival monster row from the provider, in provider order. It is null until InitReward
    /// runs, and InitMonsterCD skips its countdown part while it is null.
    /// </summary>
    private List<FB_SYHFestivalMonster> m_MonsterList;

    private void InitInspector()
    {
        // Widgets are taken by position from the AttributeList. The prefab must list the reward
        // grid, reward template and map button as game objects 0 to 2, the icon and description
        // sprites as sprites 0 and 1, and four labels in the order assigned below.
        AttributeList Att = transform.GetComponent<AttributeList>();
        List<UnityEngine.GameObject> vGameObject = Att.m_lstGameObj;
        m_RewardGrid = vGameObject[0].GetComponent<UIGrid>();
        m_RewardObj = vGameObject[1];
        GoToMapBtn = vGameObject[2];

        List<UISprite> vSprite = Att.m_lstSprite;
        m_Icon = vSprite[0];
        m_DicInfo = vSprite[1];

        List<UILabel> vLabels = Att.m_lstLabel;
        m_Dic = vLabels[0];
        m_DayInfo = vLabels[1];
        m_TimeLable = vLabels[2];
        MonsterCD = vLabels[3];

        List<UIButton> _listBtn = Att.m_lstUIButton;
        // Button 0 runs OnClickEchange, which opens the map flow.
        _listBtn[0].onClick.Add(new EventDelegate(OnClickEchange));

    }
    /// <summary>
    /// Returns true when bit Index of the festival treasure mission record is clear. For example, a
    /// record of 5 (binary 101) gives false for indices 0 and 2 and true for index 1.
    /// </summary>
    public bool GetTreasureRecord(int Index)
    {
        int Record = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_FESTIVAL_TREASURE);
        if ((Record & (1 << Index)) == 0)
        {
            return true;
        }
        return false;
    }
    public override void Update()
    {
        CountDown();
    }
    private int nTime1 = -1;
    public void CountDown()
    {
        DateTime EndTime = GameManager.gameManager.ServerCfg.FestivalMonsterEnd;
        DateTime StartTime = GameManager.gameManager.ServerCfg.FestivalMonsterStart;
        // Server time is multiplied by 10000 to get DateTime ticks of 100 ns, so it is read as
        // milliseconds; InitMonsterCD uses the same conversion.
        DateTime CurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (CurTime < EndTime)
        {
            TimeSpan TimeGap = EndTime - CurTime;
            // The label is rebuilt only when the seconds part of the gap changes, so the string
            // work runs about once a second rather than every frame, even though the text shows no
            // seconds.
            if (nTime1 != TimeGap.Seconds)
            {
                nTime1 = TimeGap.Seconds;
                var strbuilder = MyStrBuilder.Get();
                // Only the two largest units are shown. A gap of 2 days 5 hours 30 minutes gives 2
                // days 5 hours, 3 hours 10 minutes stays as it is, and under an hour only minutes
                // appear.
                if (TimeGap.Days != 0)
                {
                    strbuilder.Append(TimeGap.Days);
                    strbuilder.Append(Utils.Day);
                    strbuilder.Append(TimeGap.Hours);
                    strbuilder.Append(Utils.Hour);
                }
                else if (TimeGap.Hours != 0)
                {
                    strbuilder.Append(TimeGap.Hours);
                    strbuilder.Append(Utils.Hour);
                    strbuilder.Append(TimeGap.Minutes);
                    strbuilder.Append(Utils.Minute);
                }
                else
                {
                    strbuilder.Append(TimeGap.Minutes);
                    strbuilder.Append(Utils.Minute);
                }
                string Text = strbuilder.ToString();
                MyStrBuilder.Recycle(strbuilder);
                m_TimeLable.text = Text;
            }
        }
        else
        {
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
        // The boss area is re-evaluated on every call, whether or not the countdown text changed.
        InitMonsterCD();
    }
    private void InitIconAndDic()
    {
        ServerConfig ServerCfg = GameManager.gameManager.ServerCfg;

        // The activity boss id from server config selects the icon and description row; with no
        // row, both sprites are hidden.
        FB_SYHFestivalDic DataById = FB_SYHFestivalDicProvider.Instance.GetDataById(ServerCfg.ActivityIdBoss);
        if (DataById == null)
        {
            m_Icon.gameObject.SetActive(false);
            m_DicInfo.gameObject.SetActive(false);
            InitMonsterCD();
            return;
        }

        if (DataById.ActivityIcon != null)
        {
            m_Icon.spriteName = DataById.ActivityIcon;
            m_Icon.gameObject.SetActive(true);

            // The glow effect is added only for a non-empty icon name other than the literal Nil,
            // while the sprite itself is still shown for those names.
            if (!string.IsNullOrEmpty(DataById.ActivityIcon) && !DataById.ActivityIcon.Equals("Nil"))
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_JCHD_01", m_Icon.gameObject, 0, "ActivityIconEffect");
            }
        }
        else
        {
            m_Icon.gameObject.SetActive(false);
        }

        if (DataById.ActivityDic != null)
        {
            m_DicInfo.spriteName = DataById.ActivityDic;
            m_DicInfo.gameObject.SetActive(true);
        }
        else
        {
            m_DicInfo.gameObject.SetActive(false);
        }
        InitMonsterCD();
    }
    public void InitMonsterCD()
    {
        DateTime EndTime = GameManager.gameManager.ServerCfg.FestivalMonsterEnd;
        DateTime StartTime = GameManager.gameManager.ServerCfg.FestivalMonsterStart;
        DateTime CurTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        List<SMDSceneBossInfo> sceneBossList = GameManager.gameManager.PlayerDataPool.GetSceneBoss();
        // With no boss list the countdown label is shown. The active checks make each toggle run
        // only when the visible state actually changes.
        if (sceneBossList == null || sceneBossList.Count <= 0)
        {
            if (!MonsterCD.gameObject.activeSelf)
            {
                GoToMapBtn.SetActive(false);
                MonsterCD.gameObject.SetActive(true);
            }
        }
        else
        {
            bool HasBoss = false;
            // A single entry with BossNum above zero is enough to show the map button.
            for (int i = 0; i < sceneBossList.Count; i++)
            {
                if (sceneBossList[i].BossNum > 0)
                {
                    HasBoss = true;
                }
            }
            if (HasBoss)
            {
                if (!GoToMapBtn.activeSelf)
                {
                    GoToMapBtn.SetActive(true);
                    MonsterCD.gameObject.SetActive(false);
                }
            }
            else if (!MonsterCD.gameObject.activeSelf)
            {
                GoToMapBtn.SetActive(false);
                MonsterCD.gameObject.SetActive(true);
            }
        }

        // The next monster is the first entry, in list order, whose start time plus ActivityTime
        // minutes is still ahead. For example, with a start of 10:00, ActivityTime 90 and a
        // current time of 11:05:20, the gap is 24 minutes 40 seconds, so the label reads the
        // 1671022 prefix followed by 24 minutes 40 seconds.
        if (MonsterCD.gameObject.activeSelf && m_MonsterList != null)
        {
            FB_SYHFestivalMonster NextMonster = null;
            for (int i = 0; i < m_MonsterList.Count; i++)
            {
                if (StartTime.AddMinutes(m_MonsterList[i].ActivityTime) > CurTime)
                {
                    NextMonster = m_MonsterList[i];
                    break;
                }
            }
            // Once every scheduled time has passed, the label shows dictionary string 1671021
            // instead.
            if (NextMonster == null)
            {
                MonsterCD.text = StrDictionary.GetClientDictionaryString(1671021);
                return;
            }
            TimeSpan TimeGap = StartTime.AddMinutes(NextMonster.ActivityTime) - CurTime;
            if (TimeGap.Hours != 0)
            {
                MonsterCD.text = StrDictionary.GetClientDictionaryString(1671022) + TimeGap.Hours + Utils.Hour + TimeGap.Minutes + Utils.Minute + TimeGap.Seconds + Utils.Second;
                return;
            }
            MonsterCD.text = StrDictionary.GetClientDictionaryString(1671022) + TimeGap.Minutes + Utils.Minute + TimeGap.Seconds + Utils.Second;
        }
    }
    public void OnClickEchange()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Does nothing while UI 32 is open. Otherwise it shows UI 41 and fires the open-minimap
        // event from that UI's load callback.
        if (UIManager.GetUIByUIInfo(32) != null)
        {
            return;
        }
        UIManager.ShowUI(41, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnOpenMiniMap, null);
        });
    }
    public void SetLingQu()
    {
    }
    public override void Awake()
    {
        // m_BitNum is set first because InitReward passes it to each reward item.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(9002);
        // InitInspector must come before the other steps, since they all write to the widgets it
        // binds.
        InitInspector();
        // This runs before InitReward, so its InitMonsterCD call sees a null m_MonsterList and
        // only sets button and label visibility.
        InitIconAndDic();
        InitReward();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    public void InitReward()
    {
        // The monster list is filled before the early returns below, so the countdown works even
        // if the base or award row is missing.
        m_MonsterList = GetAwardList();
        // Base row 6 supplies the description text id and the award row id whose show list fills
        // the grid.
        FB_SYHXianYuShengHuiBase BaseInfo = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(6);
        if (BaseInfo == null)
        {
            return;
        }
        m_Dic.text = StrDictionary.GetClientDictionaryString(BaseInfo.DicId);
        // The shown end date is one day before the configured end. For example, a start of 1 March
        // and an end of 8 March display as 1 March to 7 March.
        DateTime EndTime = GameManager.gameManager.ServerCfg.FestivalMonsterEnd.AddDays(-1);
        DateTime StartTime = GameManager.gameManager.ServerCfg.FestivalMonsterStart;
        m_DayInfo.text = StrDictionary.GetClientDictionaryString(170041, StartTime.Month, StartTime.Day, EndTime.Month, EndTime.Day);
        int StartId = BaseInfo.StartId;
        FB_SYHXianYuShengHuiAward AwardInfo = FB_SYHXianYuShengHuiAwardProvider.Instance.GetDataById(StartId);
        if (AwardInfo == null)
        {
            return;
        }
        for (int i = 0; i < AwardInfo.ShowItemListLength; i++)
        {
            // Each positive item id in the show list clones m_RewardObj under the grid, while zero
            // or negative entries produce no slot.
            if (AwardInfo.GetShowItemList(i) > 0)
            {
                UnityEngine.GameObject RewardItem = NGUITools.AddChild(m_RewardGrid.gameObject, m_RewardObj, false);
                UIItemCtrl ItemCtrl = CheckAndAddComp<UIItemCtrl>(RewardItem);
                Games.Item.CItem cItem = new Games.Item.CItem();
                cItem.ItemShowGetPath = false;
                cItem.ItemId = AwardInfo.GetShowItemList(i);
                ItemCtrl.ChangeItem(cItem, m_BitNum);
                ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            m_RewardGrid.Reposition();
        }
    }
    private List<FB_SYHFestivalMonster> GetAwardList()
    {
        // Copies every provider row, with no filtering, into a new list in the same order.
        List<FB_SYHFestivalMonster> AwardList = new List<FB_SYHFestivalMonster>();
        List<FB_SYHFestivalMonster> DataList = FB_SYHFestivalMonsterProvider.Instance.ListData;
        for (int i = 0; i < DataList.Count; i++)
        {
            FB_SYHFestivalMonster Data = DataList[i];
            AwardList.Add(Data);
        }
        return AwardList;
    }
}
