/*
 * Builds a carnival panel in two parts: a top strip showing total score against the last mission
 * row's ScoreLimit, with a progress bar, an effect whose shader value follows the score ratio, and
 * one reward item per mission row; and a bottom scroll list of tasks for the current world-level
 * tier. Awake binds the UI, builds both parts through InitInfo, registers handlers for the top and
 * bottom refresh events, and creates an update timer whose Update drives the end-time countdown.
 * The bottom event rebuilds the task list, while the top event only asks existing reward items to
 * refresh their shop state; OnDestroy unregisters both handlers and removes the panel's effect
 * group.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using UnityEngine;

/// <summary>
/// 狂欢嘉年华
/// </summary>

public class Fescarnical : ComponentBase
{
    #region Inspector




    private UIGrid m_RewardGuid;
    private GameObject m_RewardObj;

    private UIScrollView m_MissionList;
    private UIGrid m_MissionItemGrid;
    private GameObject m_MissionItemObj;

    public UIProgressBar UIProgressBar;
    private GameObject itemRoot01;
    private UILabel m_Jifen;//积分
    private UILabel m_TimeLable;//时间 

    private MeshRenderer m_JiFenMat;
    private GameObject m_JiFenEffect;
    /// <summary>
    /// Indices follow the prefab's AttributeList: objects 0 to 6 are reward grid, reward template,
    /// task scroll view, task grid, task template, progress bar and score effect; labels 0 and 1
    /// are score and countdown. itemRoot01 is created only when it is still null, and it is passed
    /// to HideChildren and GetChild whenever the task list is rebuilt.
    /// </summary>
    private void InitInspector()
    {
        AttributeList list = transform.GetComponent<AttributeList>();
        List<GameObject> gameObjects = list.m_lstGameObj;
        m_RewardGuid = gameObjects[0].GetComponent<UIGrid>();
        m_RewardObj = gameObjects[1];

        m_MissionList = gameObjects[2].GetComponent<UIScrollView>();
        m_MissionItemGrid = gameObjects[3].GetComponent<UIGrid>();
        m_MissionItemObj = gameObjects[4];

        UIProgressBar = gameObjects[5].GetComponent<UIProgressBar>();

        m_JiFenEffect = gameObjects[6];


        List<UILabel> labels = list.m_lstLabel;
        m_Jifen = labels[0];

        m_TimeLable = labels[1];

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
    }

    /// <summary>
    /// These two registrations must stay paired with the UnRegisterEvent calls in OnDestroy, which
    /// pass the same method groups.
    /// </summary>
    public void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshCarnicalBottom, InitButtomInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_RefreshCarnicalTop, UpdateShopInfo);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshCarnicalBottom, InitButtomInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_RefreshCarnicalTop, UpdateShopInfo);
        EffectManager.Instance.RemoveByGroupName("FescarnicalEffect");
    }

  
    /// <summary>
    /// A single property block is reused for every score-effect update instead of allocating one
    /// per refresh.
    /// </summary>
    MaterialPropertyBlock m_Prop=new MaterialPropertyBlock();
    #endregion
    #region Life Method



    /// <summary>
    /// Seconds value last rendered; -1 forces the first CountDown call to write the label.
    /// </summary>
    private int nTime1 = -1;
    public override void Update()
    {
        CountDown();

    }


    /// <summary>
    /// Counts down to ServerCfg.FesCarnivalEndTime, reading server milliseconds as ticks from 1 Jan
    /// 0001. Example: 1 d 4 h 30 m left shows days and hours, 0 d 3 h 9 m shows hours and minutes,
    /// and under an hour shows minutes only.
    /// </summary>
    public void CountDown()
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.FesCarnivalEndTime;

        var curSeverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        if (curSeverTime < endTime)  //有效期
        {
            TimeSpan span = endTime - curSeverTime;

            //防止消耗

            if (nTime1!=span.Seconds)//每秒
            {
                nTime1 = span.Seconds;
                StringBuilder sb = MyStrBuilder.Get();
                //具体哪天到
                if (span.Days != 0)
                {
                    sb.Append(span.Days);
                    sb.Append(Utils.Day);
                    sb.Append(span.Hours);
                    sb.Append(Utils.Hour);
                }
                //具体多少小时后开启
                else if (span.Hours != 0)
                {
                    sb.Append(span.Hours);
                    sb.Append(Utils.Hour);
                    sb.Append(span.Minutes);
                    sb.Append(Utils.Minute);
                }
                else
                {
                    sb.Append(span.Minutes);
                    sb.Append(Utils.Minute);
                }
                string lStr = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_TimeLable.text = lStr;
            }
        }
        else
        {
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }

    }

   

    /// <summary>
    /// InitInspector comes first, and InitInfo builds both lists before the event handlers are
    /// attached, so neither handler is registered until the fields it uses are bound.
    /// </summary>
    public override void Awake()
    {
        InitInspector();     
        InitInfo();
        HandlerOnEnable();       
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    /// <summary>
    /// 刷新购买情况
    /// </summary>
    public void UpdateShopInfo()
    {
        // Visits every child of the reward grid and calls UpdateShopInfo on its
        // FescarnicalRewardItem, fetched through CheckAndAddComp; no item is created or removed
        // here.
        for (int i = 0; i < m_RewardGuid.GetChildList().Count; i++)
        {
            this.CheckAndAddComp<FescarnicalRewardItem>(m_RewardGuid.GetChildList()[i].gameObject, true, null).UpdateShopInfo();
        }
    }

  
    public void InitTopRewardList()
    {
       List<FB_SYHFestivalCarnivalMission> cfgList = FB_SYHFestivalCarnivalMissionProvider.Instance.ListData;

        // With an empty mission table the score, bar and effect are left untouched and no reward
        // items are added.
        if (cfgList.Count>0)
        {
            // The last row's ScoreLimit serves as the full score: a total of 150 against a last
            // limit of 600 shows "150/600" and gives a ratio of 0.25.
            FB_SYHFestivalCarnivalMission mData = cfgList[cfgList.Count - 1];
            int nTotalScore = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.E_MDI_SYHFESTIVALCARNIVALSCORE);
            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(nTotalScore);
            sb.Append("/");
            sb.Append(mData.ScoreLimit);
            
            string jifenStr = sb.ToString();

            MyStrBuilder.Recycle(sb);
            m_Jifen.text = jifenStr;

           float rat = nTotalScore * 1f / mData.ScoreLimit;
           UIProgressBar.value = rat;
            // When the score and the limit are both 0, the division gives NaN; it is reset to 0
            // here so the effect is hidden.
            if (float.IsNaN(rat))
            {
                rat = 0;
            }

            if (rat == 0)
            {
                m_JiFenEffect.SetActive(false);
            }
            else
            {
                m_JiFenEffect.SetActive(true);
                // The renderer is found once by child name and cached; GetPropertyBlock copies its
                // current block into m_Prop, so only ShaderProp.Value changes before the block is
                // written back.
                if (m_JiFenMat == null)
                {
                    m_JiFenMat = m_JiFenEffect.transform.Find("WS_Plane_01 (1)").GetComponent<MeshRenderer>();
                }

                if (m_JiFenMat!=null)
                {
                    m_JiFenMat.GetPropertyBlock(m_Prop);
                    m_Prop.SetFloat(ShaderProp.Value, rat);
                    m_JiFenMat.SetPropertyBlock(m_Prop);
                }
            }
        }

        // Adds one new reward item per mission row under the reward grid, copied from the
        // m_RewardObj template, and initialises it from that row in table order.
        for (int i = 0;i<cfgList.Count;i++)
        {
            FB_SYHFestivalCarnivalMission data = cfgList[i];
            GameObject item = NGUITools.AddChild(m_RewardGuid.gameObject, m_RewardObj, false);
            this.CheckAndAddComp<FescarnicalRewardItem>(item, true, null).InitInfo(data);
            m_RewardGuid.Reposition();
        }

        m_RewardGuid.Reposition();
    }

    /// <summary>
    /// 刷新底部信息
    /// </summary>
    public void InitButtomInfo()
    {
        //先隐藏所有子物体
        NGUITools.HideChildren(m_MissionItemGrid, itemRoot01);

        // Base row 16's StartWordLevelMd names the mission data entry whose value is read as the
        // world count; without row 16 the list stays hidden.
        FB_SYHXianYuShengHuiBase Actbase = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(16);
        if (Actbase == null)
        {
            return;
        }

        // Stays -1 when the first reward row's WorldLimit already exceeds the world count; then
        // only rows whose WorldLimit is -1 are listed.
        int LevelLimit = -1;

        int MdId = Actbase.StartWordLevelMd;

        int WorldCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)MdId);

        List<FB_SYHFestivalCarnivalReward> cList = FB_SYHFestivalCarnivalRewardProvider.Instance.ListData;
        // Keeps the last WorldLimit not above the world count and stops at the first row above it,
        // so the table is expected in ascending WorldLimit order. Example: limits 100, 100, 200,
        // 300 with a world count of 250 select tier 200.
        for (int i = 0; i < cList.Count; i++)
        {
            if (cList[i].WorldLimit > WorldCount)
            {
                break;
            }
            LevelLimit = cList[i].WorldLimit;
        }

        // Three passes over the selected tier fix the display order: first rows whose count is not
        // -1 and has reached CountLimit, then rows not -1 but still below it, then rows whose
        // count is -1. The conditions do not overlap, so each row of the tier is placed exactly
        // once.
        List<FB_SYHFestivalCarnivalReward> cList02 = FB_SYHFestivalCarnivalRewardProvider.Instance.ListData;
        //初始化任务 先前1000 升序
        for (int i = 0; i < cList02.Count; i++)
        {
            if (cList02[i].WorldLimit == LevelLimit)
            {
                int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)cList02[i].MDId);

                //已领取
                if (count != -1 && count >= cList02[i].CountLimit)
                {
                    //设置object为预制物
                    GameObject MissionItem = NGUITools.GetChild(m_MissionItemGrid.gameObject, itemRoot01, m_MissionItemObj);
                    this.CheckAndAddComp<FescarnicalItem>(MissionItem, true, null).InitInfo(cList02[i]);

                    m_MissionItemGrid.Reposition();
                }
            }
        }


        //初始化未领取完成任务
        for (int i = 0; i < cList02.Count; i++)
        {
            if (cList02[i].WorldLimit == LevelLimit)
            {
                int count = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)cList02[i].MDId);

                if (count != -1 && count < cList02[i].CountLimit)
                {
                    //设置object为预制物
                    GameObject MissionItem = NGUITools.GetChild(m_MissionItemGrid.gameObject, itemRoot01, m_MissionItemObj);
                    this.CheckAndAddComp<FescarnicalItem>(MissionItem, true, null).InitInfo(cList02[i]);

                    m_MissionItemGrid.Reposition();
                }
            }
        }

        //未完成的
        for (int i = 0; i < cList02.Count; i++)
        {
            if (cList02[i].WorldLimit == LevelLimit)
            {
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)cList02[i].MDId) == -1)
                {                 
                    GameObject MissionItem = NGUITools.GetChild(m_MissionItemGrid.gameObject, itemRoot01, m_MissionItemObj);
                    this.CheckAndAddComp<FescarnicalItem>(MissionItem, true, null).InitInfo(cList02[i]);
                    m_MissionItemGrid.Reposition();
                }
            }
        }


        // A final Reposition lays out the grid after all passes, and ResetPosition returns the
        // scroll view to its start position for the rebuilt list.
        m_MissionItemGrid.Reposition();
        m_MissionList.ResetPosition();
    }

   

   

    /// <summary>
    /// Builds the top reward strip before the bottom task list; Awake calls this once after the UI
    /// fields are bound.
    /// </summary>
    public void InitInfo()
    {
        InitTopRewardList();
        InitButtomInfo();
    }

    #endregion


}
