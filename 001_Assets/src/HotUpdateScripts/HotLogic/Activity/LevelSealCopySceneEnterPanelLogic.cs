/*
 * Shows a panel for entering a seal copy scene and sends the request to enter it. Awake binds
 * labels, grids and buttons, fills the panel from activity record 1014, draws the countdown once
 * and creates a timer. InitEnterPanel first runs InitEnterPanel2 for the generic fields: time
 * text, attempt count, join limit and reward icons. It then works out a copy-scene id from the
 * player's world seal level, fills the monster rows through UpdateScene, and rewrites the count
 * label and the enter button. Mission data values are read as packed numbers: the value divided by
 * 100 is compared with TimeCheckHelp's daily refresh result, and the value modulo 100 is a count.
 * Btn3OnClick checks the scene, level, count and money before it sends CG_RequestGoToCopyScene.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Games.Item;
using Shark;
using UnityEngine;
using UElement = UnityEngine.Events.UnityEvent;
using UEventCall = UnityEngine.Events.UnityAction;
using UPointerEvent = UnityEngine.EventSystems.PointerEventData;
using USelectable = UnityEngine.UI.Selectable;
using UButtonState = UnityEngine.UI.Button.ButtonClickedEvent;
using UCtrlEvent = UnityEngine.EventSystems.UIBehaviour;
using UComponent = UnityEngine.Component;
using UGameObject = UnityEngine.GameObject;
using UColor = UnityEngine.Color;
using UMono = UnityEngine.MonoBehaviour;
using URectTransform = UnityEngine.RectTransform;
using UVec2 = UnityEngine.Vector2;
using UVec3 = UnityEngine.Vector3;
using UVec4 = UnityEngine.Vector4;
using UTexture = UnityEngine.Texture;
using UTexture2D = UnityEngine.Texture2D;
using URect = UnityEngine.Rect;
using UCam = UnityEngine.Camera;
using UParticle = UnityEngine.ParticleSystem;
using UTrans = UnityEngine.Transform;
using UTime = UnityEngine.Time;
using UImage = UnityEngine.UI.Image;
using UEventTriggerType = UnityEngine.EventSystems.EventTriggerType;


//世界封印副本进入界面逻辑(活动界面2)
public class LevelSealCopySceneEnterPanelLogic : ComponentBase
{
    /// <summary>
    /// Set only by Btn3OnClick: true while AttendTimes minus today's used count is not zero.
    /// </summary>
    private bool m_bIsEnougth;//是否满足挑战副本次数条件
    private bool m_bCanJoin;
    /// <summary>
    /// Cost shown on the enter button and checked against money in Btn3OnClick. It is assigned only
    /// when the button shows a cost, so otherwise it keeps its previous value, which is zero on
    /// first use.
    /// </summary>
    private int m_cost;//开版本花费钻石
    /// <summary>
    /// WorldSealLevel * 100 plus 1 or 2; the last digit picks the tier that UpdateScene marks as
    /// selected.
    /// </summary>
    private int m_LevelSealCSId;
    /// <summary>
    /// Next Time.time at which Update redraws the countdown; -1 makes the first Update draw at
    /// once.
    /// </summary>
    private float m_FixedTime;//计时
    private int BitNum;//纸片在类型表里的位置

    /// <summary>封印时间</summary>
    private DateTime m_OldTime;//活动截止时间
    /// <summary>
    /// Built from server time in UpdateTime and subtracted from m_OldTime to get m_SealTime.
    /// </summary>
    private DateTime m_NowTime;//现在时间
    private TimeSpan m_SealTime;//倒计时

    /// <summary>界面元素 </summary>
    private UILabel m_time;

    private UILabel m_CopySceneName;
    private UILabel m_TimeLimit;
    private UILabel m_CountLimit;
    private UILabel m_TypeLimit;
    private UILabel m_LevelLimit;
    private UILabel m_CopySceneDesc;
    /// <summary>
    /// UpdateScene puts show-list entries 0 to 5 in this row and the rest in m_Grid2.
    /// </summary>
    private UIGrid m_Grid1;//怪物表现副本逻辑；第一行
    private UIGrid m_Grid2;//怪物表现副本逻辑；第二行
    private UIGrid m_CopySceneGrid;
    private UIScrollView m_CopySceneScrollView;
    private GameObject m_CopySceneGiftItemObj;
    private GameObject m_BuyAddBtn;
    private GameObject m_Btn3;
    private GameObject m_Title;

    /// <summary>
    /// Bound views come from fixed indices of this list, so the prefab's object and button order
    /// must match InitBind.
    /// </summary>
    private AttributeList m_attrlist;
    private UIItemCtrl m_MenPiaoCtrl;//门票

    /// <summary>
    /// Last record loaded by UpdateScene or InitEnterPanel; Btn3OnClick takes the copy-scene id to
    /// enter from it.
    /// </summary>
    private FB_LevelSealCopyScene LevelSealCS;
    private FB_ActivityBase m_Data;
    /// <summary>
    /// InitEnterPanel2 sets it from the activity's CopySceneID, and InitEnterPanel then replaces it
    /// with the record for LevelSealCS.CopySceneId.
    /// </summary>
    private FB_CopySceneLimit m_CopySceneData;

    public override void Awake()
    {
        // BitNum is filled here and not read by any of the shown methods.
        BitNum = Utils.GetBitNumOfItemShowTypeList(2501);
        // Binding must come before OnEnable, because InitEnterPanel writes to the bound labels and
        // grids.
        InitBind();
        // OnEnable is called directly, so the panel is filled during Awake.
        OnEnable();
        UpdateTime();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    private void OnEnable()
    {
        // If activity 1014 has no record, the panel stays unfilled and m_OldTime keeps its
        // default, so UpdateTime never shows a countdown.
        var vData = FB_ActivityBaseProvider.Instance.GetDataById(1014);
        if (vData == null) return;
        InitEnterPanel(vData, false, false);
    }

    //析构
    public override void OnDestroy()
    {
    }

    public override void Update()
    {
        // Throttles redraws to about two per second: at Time.time 10.2 the next redraw is due
        // after 10.7.
        if (UTime.time > m_FixedTime)
        {
            UpdateTime();
            m_FixedTime = (UTime.time + 0.5f);
        }
    }

    //界面上挂载一个显示封印、分页的脚本
    private void InitBind()
    {
        m_attrlist = GetAttrList();
        m_CopySceneName = m_attrlist.m_lstGameObj[0].GetComponent<UILabel>();
        m_TimeLimit = m_attrlist.m_lstGameObj[1].GetComponent<UILabel>();
        m_CountLimit = m_attrlist.m_lstGameObj[2].GetComponent<UILabel>();
        m_TypeLimit = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
        m_LevelLimit = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        m_CopySceneDesc = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
        m_MenPiaoCtrl = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[7]);
        m_CopySceneScrollView = m_attrlist.m_lstGameObj[11].GetComponent<UIScrollView>();
        m_CopySceneGrid = m_attrlist.m_lstGameObj[12].GetComponent<UIGrid>();
        m_CopySceneGiftItemObj = m_attrlist.m_lstGameObj[13];
        m_Btn3 = m_attrlist.m_lstGameObj[19];
        // Both world buttons share one handler, which tells them apart by their game object name.
        UIEventListener.Get(m_attrlist.m_lstUIButton[1].gameObject).onClick = OnSceneBtnClick;
        UIEventListener.Get(m_attrlist.m_lstUIButton[2].gameObject).onClick = OnSceneBtnClick;
        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnHelpBtnClick));
        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(Btn3OnClick));

        // These views are found by path under this transform, not through the attribute list.
        m_time = transform.Find("Tips/Time/Time").GetComponent<UILabel>();
        m_Grid1 = transform.Find("Item/1").GetComponent<UIGrid>();
        m_Grid2 = transform.Find("Item/2").GetComponent<UIGrid>();

        m_FixedTime = -1.0f;
    }

    #region 封印副本

    //源数据信息传进来，UI布局（按钮、组件、封印内容）
    public void InitEnterPanel(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao = false)
    {
        // Both flags are reset on every refill; Btn3OnClick recomputes m_bIsEnougth when pressed.
        m_bIsEnougth = false;//默认是False
        m_bCanJoin = false;
        // Runs first; the steps below overwrite m_CountLimit and m_CopySceneData when the seal
        // records exist.
        InitEnterPanel2(vData, bIsCanBuyCount, bIsNeedMenPiao);

        // Hides all monster slots, and UpdateScene then reactivates only the ones it fills.
        NGUITools.SetActiveChildren(m_Grid1.gameObject, false);//1、怪物面板
        NGUITools.SetActiveChildren(m_Grid2.gameObject, false);

        // 当前显示的副本ID
        m_LevelSealCSId = GameManager.gameManager.PlayerDataPool.WorldSealLevel * 100 + 1;

        m_Btn3.SetActive(true);

        // 首先获得当前玩家等级所属于的第几世界下一世界信息
        LevelSealCS = FB_LevelSealCopySceneProvider.Instance.GetDataById(m_LevelSealCSId);
        // Each early return leaves the count label from InitEnterPanel2 and m_OldTime as it was.
        if (LevelSealCS == null)
        {
            return;
        }

        m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(LevelSealCS.CopySceneId);
        if (m_CopySceneData == null)
        {
            return;
        }

        FB_LevelSealBase fb_LevelSealBase = FB_LevelSealBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.WorldSealLevel);
        if (fb_LevelSealBase == null)
        {
            return;
        }

        // Level that separates the two tiers. A player below it is shown id + 1, and a player at
        // or above it is shown the base id.
        int nBossLevelLimit = fb_LevelSealBase.LevelLimit;//传说级

        //所有大世界的基础信息（传说、神话）
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < nBossLevelLimit)//__低于传说级
        {
            // For example, level 180 with limit 200 shows 302, and UpdateScene then marks the
            // second tier because 302 % 10 is 2.
            UpdateScene(m_LevelSealCSId + 1);
        }
        else
        {
            UpdateScene(m_LevelSealCSId);
        }

        //__传说级的描述
        transform.Find("SealInfo/chuanshuo/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16516, new object[] { Utils.GetLvlString(nBossLevelLimit) });//16516【{0}】

        // The second tier text is a range: limit − 50 wrapped in format 16516, then "-", then
        // limit − 1. With limit 200 it spans 150 to 199.
        StringBuilder lvl2 = MyStrBuilder.Get();//__神话级的描述

        lvl2.Append(StrDictionary.GetClientDictionaryString(16516, new object[] { Utils.GetLvlString(nBossLevelLimit - 50) }));
        lvl2.Append("-");
        lvl2.Append(Utils.GetLvlString(nBossLevelLimit - 1));

        string strlvl2 = lvl2.ToString();
        // The builder goes back to the pool only after ToString has copied its text.
        MyStrBuilder.Recycle(lvl2);

        transform.Find("SealInfo/shishi/Label").GetComponent<UILabel>().text = strlvl2;
        //副本限制，次数
        //如果今天的副本还没有做过则次数为总次数
        var missionId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);//这个副本的可进入次数
        // When the stored day part differs from the refresh check, the record belongs to an
        // earlier day.
        var r = TimeCheckHelp.CheckRefreshTime(missionId / 100, ERefreshType.ERefreshType_Day);

        // On a stale day the full AttendTimes is shown, and missionId is zeroed so every later
        // modulo-100 use sees zero attempts used.
        if (missionId / 100 != r)
        {
            StringBuilder lvl = MyStrBuilder.Get();
            lvl.Append(m_CopySceneData.AttendTimes).Append("/").Append(m_CopySceneData.AttendTimes);

            string strlvl = lvl.ToString();
            MyStrBuilder.Recycle(lvl);

            m_CountLimit.text = strlvl;
            missionId = 0;
        }
        else
        {
            StringBuilder lvl = MyStrBuilder.Get();
            // With AttendTimes 3 and a stored value ending in 02, the label reads 1/3.
            lvl.Append(m_CopySceneData.AttendTimes - missionId % 100).Append("/").Append(m_CopySceneData.AttendTimes);

            string strlvl = lvl.ToString();
            MyStrBuilder.Recycle(lvl);
            m_CountLimit.text = strlvl;
        }
        //根据missionId获取信息
        Transform label = m_Btn3.transform.GetChild(0);

        // A remaining count of 3 means nothing has been used yet. The button shows text 16536 with
        // its cost hidden by zero scale, and m_cost is not updated.
        if (m_CopySceneData.AttendTimes - missionId % 100 == 3)
        {
            label.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16536);
            m_Btn3.transform.Find("Cost").localScale = Vector3.zero;

            label.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            label.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16537);
            m_Btn3.transform.Find("Cost").localScale = Vector3.one;

            // Cost is looked up by the number of attempts already used, from the record for
            // m_LevelSealCSId.
            m_cost = FB_LevelSealCopySceneProvider.Instance.GetDataById(m_LevelSealCSId).GetCostValueList(missionId % 100);
            m_Btn3.transform.Find("Cost/Label").GetComponent<UILabel>().text = m_cost.ToString();

            label.localPosition = new Vector3(0, 8, 0);
        }

        // Three used attempts override the branch above: text 16538, red count and hidden cost.
        if (missionId % 100 == 3)
        {
            label.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(16538);

            m_CountLimit.GetComponent<UILabel>().color = Utils.GetColorByString("FF5D6B");
            m_Btn3.transform.Find("Cost").localScale = Vector3.zero;

            label.localPosition = new Vector3(0, 0, 0);
        }

        //活动截止时间
        m_OldTime = GameManager.gameManager.ServerCfg.SealEnd;
    }

    /// <summary>
    /// Fills the activity-level fields and shows or hides the ticket slot by bIsNeedMenPiao.
    /// </summary>
    public void InitEnterPanel2(FB_ActivityBase vData, bool bIsCanBuyCount, bool bIsNeedMenPiao)
    {
        m_Data = vData;
        m_CopySceneData = FB_CopySceneLimitProvider.Instance.GetDataById(vData.CopySceneID);

        if (bIsNeedMenPiao)
        {
            m_MenPiaoCtrl.gameObject.SetActive(true);
        }
        else
        {
            m_MenPiaoCtrl.gameObject.SetActive(false);
        }
        //时间限制
        m_TimeLimit.text = m_Data.TimeDesc;

        //次数限制
        var missionCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        // Bought extra attempts are a separate packed record: day part over 100, count under 100.
        var buyMissionCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.BuyAttendTimesMDID);
        int missionId = TimeCheckHelp.CheckRefreshTime(missionCount / 100, ERefreshType.ERefreshType_Day);
        // Extra attempts granted by items, which are added to Rounds in every total below.
        int addCount = GetAddJoninCount();
        int NowCount = missionCount / 100;

        // The branches cover a stored day that differs from the refresh check, split into greater
        // and not greater, and a stored day that matches it.
        if (NowCount != missionId)
        {
            if (NowCount > missionId)
            {
                // NowCount becomes missionCount − missionId × 100. For 603 with refresh value 5
                // that gives 103; with a total of 2 the result −101 is clamped, so the label reads
                // 0/2.
                NowCount = missionCount - missionId * 100;
                int nTotalCount = m_Data.Rounds + addCount + buyMissionCount % 100;
                int curNum = nTotalCount - NowCount;
                curNum = curNum >= 0 ? curNum : 0;

                StringBuilder lvl = MyStrBuilder.Get();
                lvl.Append(curNum).Append("/").Append(nTotalCount);

                string strlvl = lvl.ToString();
                MyStrBuilder.Recycle(lvl);

                m_CountLimit.text = strlvl;
            }
            else
            {
                // The use record is older than today. If the buy record is also not from today,
                // only Rounds + addCount is shown; otherwise today's bought count is added to both
                // sides.
                if (buyMissionCount / 100 != missionId)
                {
                    StringBuilder lvl = MyStrBuilder.Get();
                    lvl.Append(m_Data.Rounds + addCount).Append("/").Append(m_Data.Rounds + addCount);

                    string strlvl = lvl.ToString();
                    MyStrBuilder.Recycle(lvl);

                    m_CountLimit.text = strlvl;
                }
                else
                {
                    StringBuilder lvl = MyStrBuilder.Get();
                    lvl.Append(m_Data.Rounds + addCount + buyMissionCount % 100).Append("/").Append(m_Data.Rounds + buyMissionCount % 100 + addCount);

                    string strlvl = lvl.ToString();
                    MyStrBuilder.Recycle(lvl);


                    m_CountLimit.text = strlvl;
                }
            }
        }
        else
        {
            // Same day: remaining = total − used, clamped at zero. With Rounds 2, addCount 1 and 2
            // used, the label reads 1/3.
            if (buyMissionCount / 100 != missionId)
            {
                int leftCount = m_Data.Rounds + addCount - missionCount % 100;

                if (leftCount < 0)
                {
                    leftCount = 0;
                }

                StringBuilder lvl = MyStrBuilder.Get();
                lvl.Append(leftCount).Append("/").Append(m_Data.Rounds + addCount);

                string strlvl = lvl.ToString();
                MyStrBuilder.Recycle(lvl);

                m_CountLimit.text = strlvl;
            }
            else
            {
                // Adds today's bought count to the total before subtracting the attempts used.
                int leftCount = m_Data.Rounds + addCount + buyMissionCount % 100 - missionCount % 100;

                if (leftCount < 0)
                {
                    leftCount = 0;
                }

                StringBuilder lvl = MyStrBuilder.Get();
                lvl.Append(leftCount).Append("/").Append(m_Data.Rounds + buyMissionCount % 100 + addCount);

                string strlvl = lvl.ToString();
                MyStrBuilder.Recycle(lvl);

                m_CountLimit.text = strlvl;
            }
        }

        m_CopySceneName.text = m_CopySceneData.Name;
        m_TypeLimit.text = m_Data.ActivityTxtType;

        // Types 0 and 2 are handled here; any other type leaves m_LevelLimit's text and color
        // unchanged.
        switch (vData.JoinLimitType)
        {
            case 0://level  等级
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level < vData.JoinLimit)
                {
                    // Red when the player is below the limit, blue when it is met.
                    m_LevelLimit.color = Utils.GetColorByString("ff0a0a");
                }
                else
                {
                    m_LevelLimit.color = Utils.GetColorByString("2983FF");
                }

                m_LevelLimit.text = vData.JoinLimit + StrDictionary.GetClientDictionaryString(1671003);//等级(1671003)
                break;
            case 2:
                // Only the last digit of ChangeJobId is compared with JoinLimit.
                int changeJobId = GameManager.gameManager.PlayerDataPool.ChangeJobId % 10;

                if (changeJobId < vData.JoinLimit)
                {
                    m_LevelLimit.color = Utils.GetColorByString("ff0a0a");
                }
                else
                {
                    m_LevelLimit.color = Utils.GetColorByString("2983FF");
                }

                m_LevelLimit.text = vData.JoinLimit + StrDictionary.GetClientDictionaryString(1671004);//转(1671004)
                break;
        }

        //副本说明
        m_CopySceneDesc.text = Regex.Replace(StrDictionary.GetClientDictionaryString(m_Data.IntroduceId), @"\[[^\[\]]+\]", "", RegexOptions.IgnoreCase);

        //奖励
        var nCount = 0;


        // Entries of −1 are skipped, and nCount packs the shown rewards into consecutive slots,
        // reusing existing children first.
        for (int i = 0; i < vData.RewardIDListLength; i++)
        {
            if (vData.GetRewardIDList(i) != -1)
            {
                GameObject giftItemObj = GetOrCreateGo(nCount, m_CopySceneGrid.transform, m_CopySceneGiftItemObj);

                nCount++;
                UIItemCtrl xItemCtrl = this.CheckAndAddComp<UIItemCtrl>(giftItemObj);
                CItem xItem = new CItem();
                xItem.ItemId = vData.GetRewardIDList(i);
                xItemCtrl.ChangeItem(xItem);

                // Clears the timer and get-path display on the reused item before it is shown as a
                // reward.
                xItemCtrl.m_TmpTime = null;
                xItemCtrl.m_ShowGetPath = false;

                xItemCtrl.m_ItemName.gameObject.SetActive(false);

                xItemCtrl.SetBtnOnClickNoneBtn();
                xItemCtrl.m_ItemName.gameObject.SetActive(false);
                xItemCtrl.m_Combat.gameObject.SetActive(false);
                xItemCtrl.ShowBetterEffect(false);

                xItemCtrl.SetQualityEffect();
            }
        }
        // Hides slots left over from an earlier fill that had more rewards, then re-lays out the
        // grid and scrolls it back to the start.
        SetChildActiveFalse(nCount, m_CopySceneGrid.transform);
        m_CopySceneGrid.Reposition();
        m_CopySceneScrollView.ResetPosition();
    }

    // 更新时间
    private void UpdateTime()
    {
        // Multiplying by 10000 turns a millisecond value into DateTime ticks of 100 ns.
        m_NowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        m_SealTime = m_OldTime - m_NowTime;
        // Once the end time has passed, the label keeps its last text and is not cleared.
        if (m_SealTime.Ticks > 0)
        {
            // Passes days, hours, minutes and seconds as the four arguments of format 16539.
            m_time.text = StrDictionary.GetClientDictionaryString(16539, new object[] { m_SealTime.Days, m_SealTime.Hours, m_SealTime.Minutes, m_SealTime.Seconds });
        }
    }

    //进入按钮
    public void Btn3OnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        var missionCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.MDId);
        // A stale day resets the used count to zero, so the modulo-100 check below sees all
        // attempts free.
        if (missionCount / 100 != TimeCheckHelp.CheckRefreshTime(missionCount / 100, ERefreshType.ERefreshType_Day))
        {
            missionCount = 0;
        }

        // m_bIsEnougth is computed here but checked only after the scene, level and cooldown
        // checks.
        if (m_CopySceneData.AttendTimes - missionCount % 100 == 0)
        {
            m_bIsEnougth = false;
        }
        else
        {
            m_bIsEnougth = true;
        }

        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);

        if (sceneClass == null)
        {
            return;
        }

        // Both ends of the level range are inclusive; a player outside it gets tip 8548.
        if (m_CopySceneData.MinLvl > GameManager.gameManager.PlayerDataPool.AttrData.Level || m_CopySceneData.MaxLvl < GameManager.gameManager.PlayerDataPool.AttrData.Level)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(8548, new object[] { "" }));
            return;
        }

        if (!sceneClass.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(8562, new object[] { StrDictionary.GetClientDictionaryString(16540) });
            return;
        }

        //自己的战斗场景
        if (sceneClass.Type == 2 || sceneClass.SceneID == 101)
        {
            MessageTipManager.ShowTips(24021);
            return;
        }

        // During the copy-scene cooldown the click does nothing and shows no tip.
        if (GameManager.gameManager.IsCopySceneCD(m_CopySceneData.Id))
        {
            return;
        }

        if (m_CopySceneData != null && !m_bIsEnougth)
        {
            MessageTipManager.ShowTips(16522);
            return;
        }

        // Blocks entry only if pack gold, diamonds and their sum are all below m_cost. For cost
        // 30, 10 gold and 15 diamonds (sum 25) it blocks and opens UI 281; 20 gold and 15 diamonds
        // pass.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_PACK_GOLD) < m_cost)
        {
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_DIAMOND) < m_cost)
            {
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_PACK_GOLD) +
                    GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MONEYTYPE.MONEYTYPE_DIAMOND) < m_cost)
                {
                    MessageTipManager.ShowTips(3103);
                    UIManager.ShowUI(281);
                    return;
                }
            }
        }

        CG_RequestGoToCopyScene netMsg = new CG_RequestGoToCopyScene();
        // The target is LevelSealCS as last set by InitEnterPanel or a world button, so switching
        // tiers changes which copy scene is requested.
        netMsg.CopySceneId = LevelSealCS.CopySceneId;
        NetworkSystem.Instance.SendMessage(netMsg);
    }

    //不同大世界切换
    public void OnSceneBtnClick(UGameObject go)//__大、中、小世界按钮
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // A button named "0" selects id + 1 and any other number selects id + 2; int.Parse throws
        // if the name is not an integer.
        m_LevelSealCSId = GameManager.gameManager.PlayerDataPool.WorldSealLevel * 100;

        if (int.Parse(go.name) == 0)
        {
            m_LevelSealCSId++;
        }
        else
        {
            m_LevelSealCSId += 2;
        }

        UpdateScene(m_LevelSealCSId);
    }

    //不同副本切换
    public void UpdateScene(int id)
    {
        // An unknown id returns early, and the grids keep their previous contents.
        LevelSealCS = FB_LevelSealCopySceneProvider.Instance.GetDataById(id);

        if (LevelSealCS == null)
        {
            return;
        }

        var nCount = 0;
        var nCount2 = 0;
        // Row slots are counted separately, so entries at index 6 and up start again at slot 0 of
        // m_Grid2.
        for (int i = 0; i < LevelSealCS.ShowItemListLength; i++)
        {
            if (LevelSealCS.GetShowItemList(i) != -1)//怪物
            {
                GameObject giftItemObj;

                if (i < 6)//第一行显示
                {
                    giftItemObj = GetOrCreateGo(nCount, m_Grid1.transform, m_CopySceneGiftItemObj);
                    nCount++;
                }
                else//第二行显示
                {
                    giftItemObj = GetOrCreateGo(nCount2, m_Grid2.transform, m_CopySceneGiftItemObj);
                    nCount2++;
                }

                giftItemObj.SetActive(true);

                CItem xItem = new CItem();
                xItem.ItemId = LevelSealCS.GetShowItemList(i);

                UIItemCtrl xItemCtrl = this.CheckAndAddComp<UIItemCtrl>(giftItemObj);

                // The click delegate is added each time a slot is filled, including on reuse.
                giftItemObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(xItemCtrl.BtnOnClickNoneBtn));
                xItemCtrl.m_TmpTime = null;
                xItemCtrl.ChangeItem(xItem);

                xItemCtrl.m_ItemName.gameObject.SetActive(false);
                xItemCtrl.m_Combat.gameObject.SetActive(false);
                xItemCtrl.ShowBetterEffect(false);
                xItemCtrl.SetQualityEffect();
            }
        }

        // Hides row slots beyond those filled this time, then re-lays out both rows.
        SetChildActiveFalse(nCount, m_Grid1.transform);
        SetChildActiveFalse(nCount2, m_Grid2.transform);
        m_Grid1.Reposition();
        m_Grid2.Reposition();

        // The selection marker is shown or hidden through scale: ids ending in 1 mark the first
        // tier, and any other ending marks the second.
        if (LevelSealCS.ID % 10 == 1)
        {
            transform.Find("SealInfo/chuanshuo/select").localScale = Vector3.one;
            transform.Find("SealInfo/shishi/select").localScale = Vector3.zero;
        }
        else
        {
            transform.Find("SealInfo/chuanshuo/select").localScale = Vector3.zero;
            transform.Find("SealInfo/shishi/select").localScale = Vector3.one;
        }
    }

    //关闭btn
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Closes the panel registered as UI 424.
        UIManager.CloseUI(424);
    }

    //帮助btn
    public void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(16510), StrDictionary.GetClientDictionaryString(16509));
    }

    /// <summary>
    /// Reuses the child at nIndex if one exists, otherwise instantiates prefab under parent. The
    /// object is activated in both cases.
    /// </summary>
    public GameObject GetOrCreateGo(int nIndex, Transform parent, GameObject prefab)
    {
        GameObject childObj = null;

        if (nIndex < parent.childCount)
        {
            childObj = parent.GetChild(nIndex).gameObject;
        }
        else
        {
            childObj = NGUITools.AddChild(parent.gameObject, prefab);
        }
        childObj.SetActive(true);

        return childObj;
    }

    /// <summary>
    /// Deactivates children from nStartIndex to the end; an index at or past childCount does
    /// nothing.
    /// </summary>
    public void SetChildActiveFalse(int nStartIndex, Transform parent)
    {
        for (int i = nStartIndex; i < parent.childCount; i++)
        {
            parent.GetChild(i).gameObject.SetActive(false);
        }
    }

    //副本能否进入
    public bool JugleGotoCopyScene()
    {
        // Runs the same scene checks as Btn3OnClick but returns the result, and its tip uses
        // string 1671005.
        FB_SceneClass sceneClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);

        if (sceneClass == null)
        {
            return false;
        }

        if (!sceneClass.CanEnterCopyScene)
        {
            MessageTipManager.ShowTips(8562, new object[] { StrDictionary.GetClientDictionaryString(1671005) });
            return false;
        }

        //自己的战斗场景
        if (sceneClass.Type == 2 || sceneClass.SceneID == 101)
        {
            MessageTipManager.ShowTips(24021);
            return false;
        }

        return true;
    }

    public void ShowTeamInfo()
    {
        UIManager.ShowUI(125);
        UIManager.CloseUI(314);
    }

    public void LeaveTeam()
    {
        // Asks the team manager to quit on behalf of the main player's GUID.
        GameManager.gameManager.TeamManager.RequestQuitTeam(Singleton<ObjManager>.Instance.MainPlayer.GUID);
    }

    public void BuildTeam()
    {
        GameManager.gameManager.TeamManager.RequestBuildTeam(m_CopySceneData.TeamPlatformId);
    }

    public void DoClearCD()
    {
        // Checks locally for 50 pack gold before asking the server to clear this copy scene's
        // cooldown.
        if (GameManager.gameManager.PlayerDataPool.Money.CanDelMoney(MONEYTYPE.MONEYTYPE_PACK_GOLD, 50))
        {
            CG_ClearCopySceneCD_Ask msg = new CG_ClearCopySceneCD_Ask();
            msg.CopySceneId = m_CopySceneData.Id;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            MessageTipManager.ShowTips(3103);
        }
    }

    public void JumpTeamUI(object param)
    {
        // Sets the auto-match target and a level window of 70 to 600 before the team UI opens. The
        // callback fires Event_UpdateTeamInfo once UI 125 has loaded.
        GameManager.gameManager.TeamManager.AutoMatchTargetId = m_CopySceneData.TeamPlatformId;
        GameManager.gameManager.TeamManager.MinLimit = 70;
        GameManager.gameManager.TeamManager.MaxLimit = 600;

        UIManager.ShowUI(125, (bool bSync, object[] vParam) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamInfo);
        });

        UIManager.CloseUI(314);
    }

    //离开队伍
    public void LeaveTeamAndGoCopyScene(object param)
    {
        // Quits the team with the passed GUID. For copy scene 702 it returns before closing UIs
        // 142 and 314.
        GameManager.gameManager.TeamManager.RequestQuitTeam(param);
        if (m_CopySceneData.Id == 702) //702为世界封印副本Id
        {
            return;
        }
        UIManager.CloseUI(142);
        UIManager.CloseUI(314);
    }

    public int GetAddJoninCount()
    {
        // A UseItemAddCountID of −1 means the copy scene has no item-granted attempts.
        if (m_CopySceneData.UseItemAddCountID == -1)
        {
            return 0;
        }

        var missiondata = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)m_CopySceneData.UseItemAddCountID);
        int missionTime = TimeCheckHelp.CheckRefreshTime(missiondata / 100, ERefreshType.ERefreshType_Day);
        int addCount = 0;

        // Uses the same packed format as the attempt records: a matching day gives the count
        // modulo 100, so 501 with refresh value 5 gives 1.
        if (missiondata / 100 != missionTime)
        {
            if (missiondata / 100 > missionTime)
            {
                // A day part greater than the refresh value takes missiondata − missionTime × 100,
                // and a smaller one gives 0.
                addCount = missiondata - missionTime * 100;
            }
            else
            {
                addCount = 0;
            }
        }
        else
        {
            addCount = missiondata % 100;
        }

        return addCount;
    }
    #endregion
}
