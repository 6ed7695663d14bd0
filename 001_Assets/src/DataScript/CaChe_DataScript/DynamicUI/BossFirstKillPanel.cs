/*
 * Shows a panel of world bosses whose table rows are flagged for first-kill display: a scrollable
 * tab list, a 3D preview of the selected boss, its first-kill and kill reward items, the first
 * killer's name and a status button. Awake binds the widgets, picks a boss and builds the whole
 * panel. UpdateInterface rebuilds the list, the model and the right panel together, while tab
 * clicks and the left and right arrows change CurSelectId and refresh only the model and the right
 * panel. Two timers keep the event-end countdown and the selected boss's respawn countdown
 * current, and Update replays a showcase animation on the preview model. Reward state is read from
 * mission flags and mission data, and claiming or travelling is done by network requests and
 * manager calls.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using XNetwork;
using Shark;
using Shark.CMN.Pub;
using Shark.Pub;
using Games.Mission;
using Games.LogicObj;
using Games.Animation_Modle;
using Games.FullMap;
using Games.Animation_Modle.Skill;
using Games.GlobeDefine;
using Games.FakeObject;
using Games.Item;

internal class BossFirstKillPanel : ComponentBase
{
    /// <summary>
    /// Link markup for the first killer's name, kept so PlayerBtnOnClick can find where that link
    /// sits inside m_PlayerListLabel.
    /// </summary>
    private string m_Url1;
    /// <summary>
    /// Result of UpdateBtnState. Each of CanGet, AlreadyGet and Missed shows its own button;
    /// CanNotGet shows none and only moves the go button.
    /// </summary>
    private enum EBtnState
    {
        CanGet, //可领取
        CanNotGet,  //還未可领取
        AlreadyGet, //已经领取
        Missed //已过期
    }

    // 界面资源
    public UITexture FakeObjTexture;  
    /// <summary>
    /// Preview model of the selected boss. InitModel hides the previous one before replacing it,
    /// and OnDisable hides it.
    /// </summary>
    private FakeObject FakeObj;
    /// <summary>
    /// Animation logic of FakeObj, fetched lazily in UpdateAnima because it can still be null right
    /// after the model is created; null means it has not yet been found for the current model.
    /// </summary>
    private AnimationLogic AnimaLogic;
    private UILabel m_NameLabel; // 怪物名称
    private GameObject m_bossPref; // boss列表pref
    private UIScrollView m_bossTabSV;
    private UIGrid m_bossTabGrid;  // Grid

    private UIGrid m_itemTopGrid;       //第一擊殺獎勵
    private UIGrid m_itemBottomGrid;    //擊殺獎勵

    private UICenterOnChild CenterOnChild;
    private GameObject m_leftObj;
    private GameObject m_rightObj;
    private GameObject m_itemPref;

    private UILabel m_countDownLabel;   //重補時間
    private UILabel m_TimeLabel;        //活動剩餘時間
    private UILabel m_FirstKillTimeLabel;   //擊殺時間
    private GameObject m_NoFirstKill;       //沒人擊殺
    private GameObject m_FirstKill;       //已被擊殺
    private UILabel m_PlayerListLabel;      //玩家名字

    private GameObject m_CanGetBtn;         //可領取
    private GameObject m_CanNotGetBtn;      //不可領取
    private GameObject m_AlreadyGetBtn;     //已領取
    private GameObject m_MissedBtn;         //已錯過

    private GameObject m_GoBtn;             //前往挑戰

    /// <summary>
    /// Time.time before which UpdateAnima does nothing; a tab switch sets it 2 seconds ahead, and
    /// each played animation sets it 8 seconds ahead.
    /// </summary>
    private float AnimaTime;                //需要播動畫的時間

    /// <summary>
    /// Stays -1 until OnEnable sets it from GetSelectId; UpdateInterface only builds the panel when
    /// it is positive.
    /// </summary>
    private int CurSelectId = -1; // 当前选择的boss
    /// <summary>
    /// Seconds component of the remaining event time that was last written to m_TimeLabel, so the
    /// label is rewritten only when that value changes.
    /// </summary>
    private int m_lastSecond = -1;
    /// <summary>
    /// Counted in Awake starting from -1, so five flagged bosses leave it at 4.
    /// </summary>
    private int totalCount = -1;
    /// <summary>
    /// Server-time second last handled by UpdateCountDownTime; the respawn label is refreshed only
    /// when the second changes.
    /// </summary>
    private int nTime1 = -1;

    /// <summary>
    /// Recomputed on every UpdateEndTime call as the server open date plus vClientConfig.Param
    /// days.
    /// </summary>
    private DateTime EndTime;
    private FB_ClientConfig vClientConfig;
    /// <summary>
    /// Set once the end time has passed, so the ended text is written a single time rather than on
    /// every tick; it is cleared again if the end time lies in the future.
    /// </summary>
    private bool bEnd;
    /// <summary>
    /// Shared world boss state from the player data pool, read for respawn times and first-kill
    /// info and used for the go request.
    /// </summary>
    private WorldBossData BossData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WorldBossData;
        }
    }

    #region 生命周期

    public override void Awake()
    {
        // Config row whose Param is the number of days after the server open date at which the
        // first-kill event ends; UpdateEndTime does nothing while it is missing.
        vClientConfig = FB_ClientConfigProvider.Instance.GetDataById((int)EFBClientIdEnum.E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_END_TIME);

		List<FB_WorldBoss> DataTableList = FB_WorldBossProvider.Instance.ListData;
		for(int i = 0; i < DataTableList.Count; i++)
		{
			if(DataTableList[i].IsFirstKillShow == true)
			{
                totalCount++;
			}
		}


        // InitAttribute must run first, because the grid sort setup below and every refresh use
        // the widgets it assigns.
        InitAttribute();

        // Makes Reposition order the boss tabs through OnCustomCompare instead of by child order.
        m_bossTabGrid.sorting = UIGrid.Sorting.Custom;
        m_bossTabGrid.onCustomSort = OnCustomCompare;

        //获取显示的bossId
        OnEnable();


        // Each timer callback checks for itself whether the displayed second has changed, so the
        // labels are only rewritten when their text would move on.
        CreateAndAddTimer(0, 1f, -1, false, (o) => { UpdateEndTime(o); });
        CreateAndAddTimer(0, 1f, -1, false, (o) =>
        {
            UpdateCountDownTime(o);
        });

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }


    /// <summary>
    /// Binds widgets by fixed positions in the attribute list from GetAttrList, so the order of
    /// that list must match these indices. It also hooks up the button callbacks.
    /// </summary>
    private void InitAttribute()
    {
        AttributeList AttrList = GetAttrList();
        m_bossPref = AttrList.m_lstGameObj[0];
        m_bossTabSV = AttrList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_bossTabGrid = AttrList.m_lstGameObj[2].GetComponent<UIGrid>();
        CenterOnChild = m_bossTabGrid.transform.GetComponent<UICenterOnChild>();
        m_leftObj = AttrList.m_lstGameObj[3];
        m_rightObj = AttrList.m_lstGameObj[4];

        m_itemPref = AttrList.m_lstGameObj[5];
        m_itemTopGrid = AttrList.m_lstGameObj[6].GetComponent<UIGrid>();
        m_itemBottomGrid = AttrList.m_lstGameObj[7].GetComponent<UIGrid>();
        m_NoFirstKill = AttrList.m_lstGameObj[8];
        m_FirstKill = AttrList.m_lstGameObj[9];
        m_CanGetBtn = AttrList.m_lstGameObj[10];
        m_CanNotGetBtn = AttrList.m_lstGameObj[11];
        m_AlreadyGetBtn = AttrList.m_lstGameObj[12];
        m_MissedBtn = AttrList.m_lstGameObj[13];
        m_GoBtn = AttrList.m_lstGameObj[14];

        m_NameLabel = AttrList.m_lstLabel[0];
        m_countDownLabel = AttrList.m_lstLabel[1];
        m_TimeLabel = AttrList.m_lstLabel[2];
        m_FirstKillTimeLabel = AttrList.m_lstLabel[3];
        m_PlayerListLabel = AttrList.m_lstLabel[4];
        // The killer label is itself a button; PlayerBtnOnClick works out which link inside it was
        // hit.
        EventDelegate.Add(m_PlayerListLabel.GetComponent<UIButton>().onClick, new EventDelegate.Callback(PlayerBtnOnClick));

        FakeObjTexture = AttrList.m_lstTexture[0];
        // Shows the render target of the camera on the scene's fake-object root.
        FakeObjTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;




        // Buttons 0 to 4 are, in order, go, claim, help, left arrow and right arrow.
        EventDelegate.Add(AttrList.m_lstUIButton[0].onClick, OnGotoBtnClick);
        EventDelegate.Add(AttrList.m_lstUIButton[1].onClick, OnReceiveBtnClick);
        AttrList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickHelp));  //帮助按钮
        AttrList.m_lstUIButton[3].onClick.Add(new EventDelegate(LeftBtnOnClick));
        AttrList.m_lstUIButton[4].onClick.Add(new EventDelegate(RightBtnOnClick));
    }




    /// <summary>
    /// Drives only the preview animation; UpdateAnima throttles itself with AnimaTime.
    /// </summary>
    public override void Update()
    {
        UpdateAnima();
    }

    /// <summary>
    /// Picks the boss to show, builds the panel and subscribes to first-kill updates. It then
    /// starts a coroutine that selects and centres that boss's tab after the end of the frame.
    /// </summary>
    public override void OnEnable()
    {
        {
            CurSelectId = GetSelectId();
            UpdateInterface();

            CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBossFirstKill, UpdateInterface);
        }

        AddAndProcessCoroutine(JumpToButton());
    }

    /// <summary>
    /// Hides the preview model and stops listening for first-kill updates; OnDestroy runs this as
    /// well.
    /// </summary>
    public override void OnDisable()
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(false);
        }

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBossFirstKill, UpdateInterface);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    #endregion

    #region 界面刷新


    

    /// <summary>
    /// Sort comparer for the boss tabs. Each tab name holds a boss id, which is mapped through its
    /// FB_WorldBoss row to the FB_RoleBaseAttr row given by Param. Tabs are then ordered by
    /// ascending Level, and equal levels compare as 0. An unparsable name or a missing row returns
    /// -1 no matter which side failed. Example: levels 40 and 25 return 1, so the level-25 tab
    /// comes first.
    /// </summary>
    private int OnCustomCompare(Transform a, Transform b)
    {
        int idA = -1;
        if (!int.TryParse(a.name, out idA))
        {
            return -1;
        }
        int idB = -1;
        if (!int.TryParse(b.name, out idB))
        {
            return -1;
        }
        FB_WorldBoss fbDataA = FB_WorldBossProvider.Instance.GetDataById(idA);
        if (fbDataA == null)
        {
            return -1;
        }
        FB_WorldBoss fbDataB = FB_WorldBossProvider.Instance.GetDataById(idB);
        if (fbDataB == null)
        {
            return -1;
        }

        FB_RoleBaseAttr fbDataRA = FB_RoleBaseAttrProvider.Instance.GetDataById(fbDataA.Param);
        if (fbDataRA == null)
        {
            return -1;
        }
        FB_RoleBaseAttr fbDataRB = FB_RoleBaseAttrProvider.Instance.GetDataById(fbDataB.Param);
        if (fbDataRB == null)
        {
            return -1;
        }
        if (fbDataRA.Level < fbDataRB.Level)
        {
            return -1;
        }
        else if (fbDataRA.Level == fbDataRB.Level)
        {
            return 0;
        }
        else
        {
            return 1;
        }    
    }


    /// <summary>
    /// Shows the time until the selected boss respawns. CurServerTime is multiplied by 10000
    /// because DateTime ticks are 100 ns, which treats it as milliseconds. The respawn time is
    /// compared with the raw CurServerTime, so both values must use the same unit. Once the respawn
    /// time is in the past, the label is hidden.
    /// </summary>
    private void UpdateCountDownTime(object o)
    {
        DateTime time = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (time.Second != nTime1)
        {
            nTime1 = time.Second;
            long timeSpawn = BossData.GetBossRespawnTime(CurSelectId);
            if (timeSpawn < ServerTimeHelper.CurServerTime)
            {
                if (m_countDownLabel.gameObject.activeSelf)
                {
                    m_countDownLabel.gameObject.SetActive(false);
                }
            }
            else
            {
                m_countDownLabel.gameObject.SetActive(true);
                UIManager.SetLabel(m_countDownLabel, StrDictionary.GetClientDictionaryString(30001105, UITool.GetLeftTimeString(timeSpawn)));
            }
        }
    }

    /// <summary>
    /// Event countdown. The remaining span is shown from its largest nonzero unit down to seconds.
    /// Example: 1 day 2 h 3 min 4 s left shows all four parts, while 0 days 0 h 5 min 9 s left
    /// shows only minutes and seconds. After the end, the ended text is shown once.
    /// </summary>
    private void UpdateEndTime(object o)
    {
        if (vClientConfig == null)
        {
            return;
        }
        // Building the date from year, month and day drops the time of day, so the end falls at
        // midnight of the open date plus Param days.
        DateTime timeOpen = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
        EndTime = timeOpen.AddDays(vClientConfig.Param);
        DateTime nowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (EndTime > nowTime)
        {
            bEnd = false;
            //玩法时间开启中
            TimeSpan now = EndTime - nowTime;
            if (m_lastSecond != now.Seconds)
            {

                if (now.Days != 0)
                {
                    m_TimeLabel.text = now.Days.ToString() + Utils.Day + now.Hours.ToString() + Utils.Hour + now.Minutes.ToString() + Utils.Minute + now.Seconds.ToString() + Utils.Second;
                }
                else if (now.Hours != 0)
                {
                    m_TimeLabel.text = now.Hours.ToString() + Utils.Hour + now.Minutes.ToString() + Utils.Minute + now.Seconds.ToString() + Utils.Second;
                }
                else if (now.Minutes != 0)
                {
                    m_TimeLabel.text = now.Minutes.ToString() + Utils.Minute + now.Seconds.ToString() + Utils.Second;
                }
                else
                {
                    m_TimeLabel.text = now.Seconds.ToString() + Utils.Second;
                }
                m_lastSecond = (int)now.Seconds;
            }
        }
        else
        {
            if (bEnd == false)
            {
                bEnd = true;
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1667049);
            }

        }
    }

    /// <summary>
    /// 获取显示的bossId
    /// </summary>
    private int GetSelectId()
    {
        // Makes two passes over the bosses whose Class is 100 to 199 (integer Class / 100 == 1)
        // and whose IsFirstKillShow is set. The first pass takes the first boss whose kill flag is
        // set but whose reward mission data is not above 0, which is the state UpdateBtnState
        // shows as CanGet. Otherwise the second pass walks the table in order, keeps the last boss
        // whose level is at most the player's, and stops at the first boss above it. Example:
        // levels 30, 50 and 70 with player level 55 pick the level-50 boss. If neither pass finds
        // a boss, id 1 is used.
        int bossId = -1;
        List<FB_WorldBoss> bossList = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < bossList.Count; ++i)
        {
            if (bossList[i].Class / 100 == 1 && bossList[i].IsFirstKillShow == true)
            {
                //判断一下mission flag是否达成未领取
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)bossList[i].WorldBossKillMFid))
                {
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)bossList[i].GetRewardMdId) > 0)
                    {

                    }
                    else
                    {
                        bossId = bossList[i].Id;
                        break;
                    }
                }
            }
        }
        if (bossId == -1)
        {
            int LvId = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
            for (int i = 0; i < bossList.Count; ++i)
            {
                if (bossList[i].Class / 100 == 1 && bossList[i].IsFirstKillShow == true)
                {
                    FB_RoleBaseAttr data = FB_RoleBaseAttrProvider.Instance.GetDataById(bossList[i].Param);
                    if (data != null)
                    {
                        if (data.Level <= LvId)
                        {
                            bossId = bossList[i].Id;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }
        if (bossId == -1)
        {
            bossId = 1;
        }
        return bossId;
    }
    /// <summary>
    /// Rebuilds the tabs, the preview model and the right panel for CurSelectId. It is also the
    /// handler for Event_UpdateBossFirstKill, so a first-kill update redraws everything. Nothing is
    /// built when the id is not positive.
    /// </summary>
    private void UpdateInterface()
    {
        if (CurSelectId > 0)
        {
            InitUnitList();
            InitModel();
            InitRightPanel();
        }
        else
        {
            LogModule.ErrorLog("選中的boss id異常");
        }
    }

    /// <summary>
    /// 创建左侧的boss列表
    /// </summary>
    private void InitUnitList()
    {
        // 根据数据 初始化Sprite
        int count = 0;
        // Tabs are reused by child position and only instantiated from m_bossPref when the grid
        // runs out, so repeated refreshes do not grow the grid. Each tab is named with its boss
        // id, which the sort, the click handler and the tab lookups parse back.
        List<FB_WorldBoss> bossList = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < bossList.Count; ++i)
        {
            if (bossList[i].Class / 100 == 1 && bossList[i].IsFirstKillShow == true)
            {
                FB_RoleBaseAttr data = FB_RoleBaseAttrProvider.Instance.GetDataById(bossList[i].Param);
                GameObject go = null;
                if (count < m_bossTabGrid.transform.childCount)
                {
                    go = m_bossTabGrid.transform.GetChild(count).gameObject;
                }
                if (go == null)
                {
                    go = GameObject.Instantiate(m_bossPref);
                    go.transform.parent = m_bossTabGrid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                }

                var fame = CheckAndAddComp<BossFirstKillTab>(go);
                fame.Init(bossList[i].Id);
                fame.RealIndex = bossList[i].RealIndex;
                go.SetActive(true);
                UIEventListener.Get(go).onClick = OnBossUnitBtnClick;
                go.name = bossList[i].Id.ToString();
                fame.SetButtonSelect(bossList[i].Id == CurSelectId);
                count++;
            }
        }

        // Leftover tabs are hidden and named "-1", so the id checks in the click handler,
        // GetTabTransform and JumpToButton skip them.
        for (int i = count; i < m_bossTabGrid.transform.childCount; i++)
        {
            Transform child = m_bossTabGrid.transform.GetChild(i);
            child.gameObject.SetActive(false);
            child.name = "-1";
        }

        // Reposition applies the custom sort set in Awake.
        m_bossTabGrid.Reposition();
    }

    /// <summary>
    /// 生成中间的boss模型
    /// </summary>
    private void InitModel()
    {
        // Sets the boss name and replaces the preview model with the row's BossFirstKillFakeObjID.
        // AnimaLogic is cleared so that UpdateAnima picks up the new model's animation instead of
        // the old one. If either table row is missing, it returns early and leaves the old model
        // in place.
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (data == null)
        {
            return;
        }

        FB_RoleBaseAttr data1 = FB_RoleBaseAttrProvider.Instance.GetDataById(data.Param);
        if (data1 == null)
        {
            return;
        }

        UIManager.SetLabel(m_NameLabel, data1.Name);

        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(false);
        }
        FakeObj = new FakeObject();
        AnimaLogic = null;
        FakeObj.initFakeObject(data.BossFirstKillFakeObjID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer,
            -1, -1, -1, -1, -1, -1, -1,
                EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
    }

    /// <summary>
    /// Waits until AnimaTime, then fetches the animation logic from the current model if it is not
    /// yet known, and plays the start motion of the boss's ShowSkill. AnimaTime only moves 8
    /// seconds ahead once animation logic exists, so this check runs every frame until the model's
    /// animation is ready. Example: a click at Time.time 100 sets AnimaTime to 102, so the first
    /// play happens at 102 or later and the next one at least 8 seconds after that.
    /// </summary>
    private void UpdateAnima()
    {
        if (Time.time < AnimaTime)
        {
            return;
        }
        if (AnimaLogic == null && FakeObj != null)
        {
            if (FakeObj.ObjAnim != null && FakeObj.ObjAnim.AnimLogic != null)
            {
                AnimaLogic = FakeObj.ObjAnim.AnimLogic;
            }
        }
        if (AnimaLogic != null)
        {
            FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
            if (data != null)
            {
                FB_SkillEx data1 = FB_SkillExProvider.Instance.GetDataById(data.ShowSkill);
                if (data1 != null)
                {
                    if (AnimaLogic.Animation == null)
                    {
                        LogModule.ErrorLog("xxxxx");

                    }
                    else
                    {
                        AnimaLogic.Play(data1.SatrtMotionId);
                    }
                }
            }
            AnimaTime = Time.time + 8;
        }
    }


    /// <summary>
    /// 響應點擊左方boss列表按鈕
    /// </summary>
    /// <param name="go"></param>
    public void OnBossUnitBtnClick(GameObject go)
    {
        // Tab click handler, also reached from the arrow buttons. The tab's name gives the boss
        // id; tabs named "-1" and ids with no table row are ignored.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        if (id < 0)
        {
            return;
        }
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(id);
        if (data == null)
        {
            return;
        }
        // Only the model and the right panel are refreshed; the tab list keeps its order and only
        // the selection highlight moves.
        ClearAllButton();
        CheckAndAddComp<BossFirstKillTab>(go).SetButtonSelect(true);
        CurSelectId = id;
        InitRightPanel();
        InitModel();
        // Centering keeps the view away from the ends. RealIndex 1 or 2 centres the tab with
        // RealIndex 3, and the last two indices, counted against the grid's child count, centre
        // the one two before the last. Example: with 10 children, RealIndex 9 or 10 centres
        // RealIndex 8, while RealIndex 5 centres itself.
        if (data.RealIndex == 1 || data.RealIndex == 2)
        {
            if (null != GetTabTransform(3))
            {
                CenterOnChild.CenterOn(GetTabTransform(3));
            }
        }
        else if (data.RealIndex == m_bossTabGrid.transform.childCount || data.RealIndex == m_bossTabGrid.transform.childCount - 1)
        {
            if (null != GetTabTransform(m_bossTabGrid.transform.childCount - 2))
            {
                CenterOnChild.CenterOn(GetTabTransform(m_bossTabGrid.transform.childCount - 2));
            }
        }
        else
        {
            CenterOnChild.CenterOn(go.transform);
        }
        // Delays the showcase animation by 2 seconds after a switch.
        AnimaTime = Time.time + 2;
    }


    /// <summary>
    /// Fills the first-kill reward grid and the kill reward grid from the selected row, skipping
    /// item ids of -1 and reusing grid children as InitUnitList does, then updates the button
    /// state. In both grids, the GetCheck mark on each item shows whether that reward counts as
    /// taken.
    /// </summary>
    private void InitRightPanel()
    {
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (data == null)
        {
            return;
        }
        int selfCount = 0;  //獎勵個數
        for (int i = 0; i < data.FirstKillItemIDListLength; ++i)
        {
            if (data.GetFirstKillItemIDList(i) != -1)
            {
                GameObject go = null;
                if (selfCount < m_itemTopGrid.transform.childCount)
                {
                    go = m_itemTopGrid.transform.GetChild(selfCount).gameObject;
                }
                if (go == null)
                {
                    go = GameObject.Instantiate(m_itemPref);
                    go.transform.parent = m_itemTopGrid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                }

                UIItemCtrl squareIcon = CheckAndAddComp<UIItemCtrl>(go.transform.Find("SquareItemBig").gameObject);
                CItem citem = new CItem();

                citem.ItemId = data.GetFirstKillItemIDList(i);
                citem.ItemCount = data.GetFirstKillItemCountList(i);
                squareIcon.ChangeItem(citem, Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.DynamicUI));
                squareIcon.SetBtnOnClickNoneBtnAndNoneGetPath();
                squareIcon.transform.Find("Bind").gameObject.SetActive(true);
                go.SetActive(true);
                selfCount++;



                // The first-killer display is refreshed inside the item loop, once per shown
                // first-kill item, so it only changes when the boss has at least one first-kill
                // item. Only KillUsers[0] is shown.
                SMDBossFirstKillInfo bossFirstKillInfo = BossData.GetBossFirstKillInfo(CurSelectId);
                bool bSelfFirstKill = false;
                if (bossFirstKillInfo.KillUsers != null)
                {
                    if (bossFirstKillInfo.KillUsers.Count >= 1)
                    {
                        DateTime timeKill = new DateTime(bossFirstKillInfo.KillTime * 10000);
                        m_FirstKillTimeLabel.text = StrDictionary.GetClientDictionaryString(30001103, timeKill.ToString("yyyy/MM/dd HH:mm:ss"));
                        string allName = "";
                        m_NoFirstKill.SetActive(false);
                        m_FirstKill.SetActive(true);
                        // Builds a url link of "0_" plus the killer's guid; PlayerBtnOnClick
                        // splits it on '_' and treats the prefix 0 as a player link.
                        allName += "[url=0_" + bossFirstKillInfo.KillUsers[0].Guid + "][u]" + bossFirstKillInfo.KillUsers[0].UserName + "[/u][/url]";
                        m_Url1 = allName;
                        if (bossFirstKillInfo.KillUsers[0].Guid == ObjManager.Instance.MainPlayer.GUID)
                        {
                            bSelfFirstKill = true;
                        }
                        m_PlayerListLabel.text = "[5fffb9]" + allName + "[-]";
                        m_PlayerListLabel.gameObject.SetActive(true);
                        // For someone else's kill, the mark shows whether the kill came before the
                        // event end day. For the player's own kill, it shows whether the reward
                        // mission data is above 0.
                        if (bSelfFirstKill == false)
                        {
                            DateTime time = new DateTime(bossFirstKillInfo.KillTime * 10000);
                            DateTime timeOpen = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);
                            FB_ClientConfig data1 = FB_ClientConfigProvider.Instance.GetDataById((int)(EFBClientIdEnum.E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_END_TIME));
                            DateTime timeEnd = timeOpen.AddDays(data1.Param);

                            go.transform.Find("GetCheck").gameObject.SetActive(time < timeEnd ? true : false);
                        }
                        else
                        {
                            bool bTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.GetRewardMdId) > 0;
                            go.transform.Find("GetCheck").gameObject.SetActive(bTime);
                        }
                    }
                    else
                    {
                        // With an empty or null killer list, the no-kill view is shown and no item
                        // is marked.
                        m_NoFirstKill.SetActive(true);
                        m_FirstKill.SetActive(false);
                        m_PlayerListLabel.gameObject.SetActive(false);
                        go.transform.Find("GetCheck").gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_NoFirstKill.SetActive(true);
                    m_FirstKill.SetActive(false);
                    m_PlayerListLabel.gameObject.SetActive(false);
                    go.transform.Find("GetCheck").gameObject.SetActive(false);
                }                
            }
        }

        // Grid children beyond the shown items are hidden but kept for reuse.
        for (int i = selfCount; i < m_itemTopGrid.transform.childCount; i++)
        {
            m_itemTopGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        m_itemTopGrid.Reposition();

        selfCount = 0;
        for (int i = 0; i < data.KillItemIDListLength; ++i)
        {
            if (data.GetKillItemIDList(i) != -1)
            {
                GameObject go = null;
                if (selfCount < m_itemBottomGrid.transform.childCount)
                {
                    go = m_itemBottomGrid.transform.GetChild(selfCount).gameObject;
                }
                if (go == null)
                {
                    go = GameObject.Instantiate(m_itemPref);
                    go.transform.parent = m_itemBottomGrid.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                }

                UIItemCtrl squareIcon = CheckAndAddComp<UIItemCtrl>(go.transform.Find("SquareItemBig").gameObject);
                CItem citem = new CItem();

                citem.ItemId = data.GetKillItemIDList(i);
                citem.ItemCount = data.GetKillItemCountList(i);
                squareIcon.ChangeItem(citem, Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.DynamicUI));
                squareIcon.SetBtnOnClickNoneBtnAndNoneGetPath();
                squareIcon.transform.Find("Bind").gameObject.SetActive(true);
                go.SetActive(true);
                selfCount++;

                //判断一下mission flag是否达成未领取
                if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)data.WorldBossKillMFid))
                {
                    bool bTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.GetRewardMdId) > 0;
                    go.transform.Find("GetCheck").gameObject.SetActive(bTime);
                }
                else
                {
                    go.transform.Find("GetCheck").gameObject.SetActive(false);
                }

            }
        }

        for (int i = selfCount; i < m_itemBottomGrid.transform.childCount; i++)
        {
            m_itemBottomGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        m_itemBottomGrid.Reposition();

        UpdateBtnState();
    }

    /// <summary>根据各种条件设置按钮的状态</summary>
    private void UpdateBtnState()
    {
        //条件，有击杀排行，是否领取
        EBtnState state = EBtnState.CanNotGet;
        // Picks one state from three configured days (begin, end and close), each computed as the
        // open date plus its Param. Between begin and close, a set kill flag gives AlreadyGet or
        // CanGet depending on whether the reward data is above 0. An unset flag gives CanNotGet
        // before the end day and Missed after it. Outside that window only the claim record
        // counts, giving AlreadyGet or Missed. Example with begin 0, end 7 and close 10: on day 8
        // an unflagged boss is Missed and a flagged, unclaimed one is CanGet; on day 11 it is
        // AlreadyGet or Missed.
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (data == null)
        {
            return;
        }
        DateTime timeOpen = new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day);

        FB_ClientConfig data1 = FB_ClientConfigProvider.Instance.GetDataById((int)(EFBClientIdEnum.E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_BEGIN_TIME));
        DateTime timeBegin = timeOpen.AddDays(data1.Param);

        data1 = FB_ClientConfigProvider.Instance.GetDataById((int)(EFBClientIdEnum.E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_CLOSE_TIME));
        DateTime timeEndForever = timeOpen.AddDays(data1.Param);

        DateTime nowTimeClient = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (timeEndForever > nowTimeClient && timeBegin < nowTimeClient)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)data.WorldBossKillMFid))
            {
                if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.GetRewardMdId) > 0)
                {
                    state = EBtnState.AlreadyGet;                                       //完成领取
                }
                else
                {
                    state = EBtnState.CanGet;                                          //完成未领取
                }
            }
            else
            {
                data1 = FB_ClientConfigProvider.Instance.GetDataById((int)(EFBClientIdEnum.E_FBCLIENTCONFIGID_BOSS_FIRST_KILL_EVENT_END_TIME));
                if (timeOpen.AddDays(data1.Param) > nowTimeClient)
                {
                    state = EBtnState.CanNotGet;                    //未完成未领取
                }
                else
                {
                    state = EBtnState.Missed;                             //玩法结束
                }
            }
        }
        else
        {
            //玩法结束情况下，都领取了是已领取，都没领取是已结束
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)data.GetRewardMdId) > 0)
            {
                state = EBtnState.AlreadyGet;                    //已领取
            }
            else
            {
                state = EBtnState.Missed;                             //玩法结束
            }
        }

     
        // CanNotGet has no visible button; instead the go button sits at a different position, and
        // every other state puts it back.
        m_CanGetBtn.SetActive(state == EBtnState.CanGet);
        m_CanNotGetBtn.SetActive(false);
        if (state == EBtnState.CanNotGet)
        {
            m_GoBtn.transform.localPosition = new Vector3(374, -242, 0);
        }
        else
        {
            m_GoBtn.transform.localPosition = new Vector3(248, -242, 0);
        }
        m_AlreadyGetBtn.SetActive(state == EBtnState.AlreadyGet);
        m_MissedBtn.SetActive(state == EBtnState.Missed);
    }
    #endregion

    #region 点击事件

    /// <summary>全部按钮设为未选择状态</summary>
    private void ClearAllButton()
    {
        // Unhighlights every tab, hidden ones included.
        for (int i = 0; i < m_bossTabGrid.transform.childCount; i++)
        {
            Transform child = m_bossTabGrid.transform.GetChild(i);
            CheckAndAddComp<BossFirstKillTab>(child.gameObject).SetButtonSelect(false);
        }
    }

    /// <summary>
    /// Returns the first tab whose boss row has the given RealIndex, skipping tabs with
    /// non-positive ids, or null when none matches.
    /// </summary>
    private Transform GetTabTransform(int realIndex)
    {
        Transform back = null;
        for (int i = 0; i < m_bossTabGrid.transform.childCount; i++)
        {
            Transform child = m_bossTabGrid.transform.GetChild(i);
            int id = -1;
            if (int.TryParse(child.gameObject.name, out id))
            {
                if (id > 0)
                {
                    FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(id);
                    if (data != null)
                    {
                        if (data.RealIndex == realIndex)
                        {
                            return child;
                        }
                    }
                }
            }
        }
        return back;
    }





    /// <summary>
    /// Waits for the end of the frame, then selects and refreshes the tab for CurSelectId as a
    /// click does. Its centering differs from the click's: RealIndex 1 centres RealIndex 2, an
    /// index equal to the child count centres the one before it, and all others centre themselves.
    /// Example: with 8 children, RealIndex 8 centres RealIndex 7.
    /// </summary>
    private IEnumerator JumpToButton()
    {
        yield return new WaitForEndOfFrame();
        GameObject selectObj = null;
        for (int i = 0; i < m_bossTabGrid.transform.childCount; i++)
        {
            Transform child = m_bossTabGrid.transform.GetChild(i);
            int id = -1;
            if (int.TryParse(child.gameObject.name, out id))
            {
                if (id > 0)
                {
                    if (id == CurSelectId)
                    {
                        selectObj = child.gameObject;
                        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(id);
                        if (data != null)
                        {
                            ClearAllButton();
                            CheckAndAddComp<BossFirstKillTab>(selectObj).SetButtonSelect(true);
                            CurSelectId = id;
                            InitRightPanel();
                            InitModel();
                            if (data.RealIndex == 1)
                            {
                                if (null != GetTabTransform(2))
                                {
                                    CenterOnChild.CenterOn(GetTabTransform(2));
                                }
                            }
                            else if (data.RealIndex == m_bossTabGrid.transform.childCount)
                            {
                                if (null != GetTabTransform(m_bossTabGrid.transform.childCount - 1))
                                {
                                    CenterOnChild.CenterOn(GetTabTransform(m_bossTabGrid.transform.childCount - 1));
                                }
                            }
                            else
                            {
                                CenterOnChild.CenterOn(selectObj.transform);
                            }
                            AnimaTime = Time.time + 2;
                        }
                    }
                }
            }
        }
    }


    public void OnClickHelp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1);
        // Turns literal backslash-n pairs in the help text into line breaks before showing it.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(30001112).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(13001), NGUIText.Alignment.Left);
    }
    public void OnGotoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // Asks the world boss data to travel to the selected boss, then fires the event that
        // closes the bottom-right menu.
        BossData.RequestGotoWorldBoss(CurSelectId);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseBottomRightMenuByWorldBoss);
    }

    public void OnReceiveBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // Only sends the claim request for the selected boss. The panel is not changed here; it is
        // redrawn when UpdateInterface runs again, for example on Event_UpdateBossFirstKill.
        CG_GetBossFirstKillReward_Ask msg = new CG_GetBossFirstKillReward_Ask();
        msg.BossId = CurSelectId;
        NetworkSystem.Instance.SendMessage(msg);
    }
    /// <summary>切换到左边的boss</summary>
    private void LeftBtnOnClick()
    {
        // Clicks every tab whose RealIndex is one less than the current boss's; the loop does not
        // stop at a match. If no tab has that index, nothing happens.
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (data == null)
        {
            return;
        }
        int realIndex = data.RealIndex - 1;
        GameObject FindObj = null;
        for (int i = 0; i < m_bossTabGrid.transform.childCount; i++)
        {
            FindObj = m_bossTabGrid.transform.GetChild(i).gameObject;
            if (CheckAndAddComp<BossFirstKillTab>(FindObj).RealIndex == realIndex)
            {
                OnBossUnitBtnClick(FindObj);
            }
        }
    }
    /// <summary>切换到右边的boss</summary>
    private void RightBtnOnClick()
    {
        // Same as the left arrow, using RealIndex plus one.
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(CurSelectId);
        if (data == null)
        {
            return;
        }
        int realIndex = data.RealIndex + 1;
        GameObject FindObj = null;
        for (int i = 0; i < m_bossTabGrid.transform.childCount; i++)
        {
            FindObj = m_bossTabGrid.transform.GetChild(i).gameObject;
            if (CheckAndAddComp<BossFirstKillTab>(FindObj).RealIndex == realIndex)
            {
                OnBossUnitBtnClick(FindObj);
            }
        }
    }


    /// <summary>
    /// Reads the link under the last touch position and does nothing when there is none. For a "0_"
    /// link, protectTimes holds the parsed guid. The player's own guid opens the character info UI.
    /// Any other guid has the link's position converted into UIRoot space and stored as
    /// ChatUrlPosition, and CG_CheckOtherPlayerInfo is sent with that guid.
    /// </summary>
    public void PlayerBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        Vector3 pos = UICamera.lastWorldPosition;
        string s = m_PlayerListLabel.GetUrlAtPosition(pos);
        Vector3 posUrl = Vector3.zero;
        if (string.IsNullOrEmpty(s) == false)
        {
            string[] all = s.Split('_');
            int state = int.Parse(all[0]);
            long protectTimes = -1;
            if (state == 0)
            {
                protectTimes = long.Parse(all[1]);
                if (ObjManager.Instance.MainPlayer.GUID == protectTimes)
                {
                    UIManager.AddCacheUIInfoToUI((int)EUIFunctionID.UIFuncID_DyUI_CharacterInfoCommon); 
                    UIManager.ShowUI((int)EUIFunctionID.UIFuncID_DyUI_CharacterInfoCommon);
                }
                else
                {
                    ChatTool.GetUrlPositionInLabel(m_PlayerListLabel, m_Url1, out posUrl);
                    posUrl = UIRoot.list[0].transform.InverseTransformPoint(m_PlayerListLabel.cachedTransform.TransformPoint(posUrl));
                    CG_CheckOtherPlayerInfo msgOther = new CG_CheckOtherPlayerInfo();
                    msgOther.Guid = protectTimes;
                    msgOther.isRight = false;
                    NetworkSystem.Instance.SendMessage(msgOther);                
                    GameManager.gameManager.PlayerDataPool.ChatUrlPosition = posUrl;
                }
            }
        }
    }
    #endregion
}
