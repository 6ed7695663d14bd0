/*
 * Drives a realm-cultivation panel with five realm tabs. It reads the player's level in each realm
 * and the sect id, then looks up level-up rows keyed as realm*10000 + sect*100 + level. From them
 * it draws a center view of five spar slots, a right-hand view of attributes and cost, and red
 * points for affordable upgrades. Awake binds the UI references, registers the update event and
 * selects a first tab; after that OnTagBtnClick and UpdataPanel redraw through InitCenter, then
 * InitRight, which reads the curLevel that InitCenter stores. m_isTuPoing and m_tuPoCor carry
 * breakthrough-animation state between InitCenter, InitRight, the tween callback and OnDisable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 境界修炼界面
/// </summary>
public class RealmXiuLianPanel : ComponentBase
{
    /// <summary>
    /// 战力显示物体的Prefab
    /// </summary>
    private GameObject m_combatPrefab;
    /// <summary>
    /// 消耗物品对象
    /// </summary>
    private UIItemCtrl m_costItem;

    /// <summary>
    /// 几个Tag按钮的父物体对象
    /// </summary>
    private GameObject m_tagList;
    /// <summary>
    /// 几个释放槽的父物体对象
    /// </summary>
    private GameObject m_stageList;
    /// <summary>
    /// 战力显示物体的父物体对象
    /// </summary>
    private GameObject m_combatRoot;
    /// <summary>
    /// 大等级满级部分显示
    /// </summary>
    private GameObject m_maxLevelGo;
    /// <summary>
    /// 消耗部分的面板对象
    /// </summary>
    private GameObject m_consumPanel;
    /// <summary>
    /// 大等级升级部分的红点对象
    /// </summary>
    private GameObject m_levelUpRedPoint;
    /// <summary>
    /// 属性升级部分的红点对象
    /// </summary>
    private GameObject m_setUpRedPoint;

    /// <summary>
    /// 属性面板顶部的粒子特效挂点对象
    /// </summary>
    private GameObject[] m_attrsEffectPoints = new GameObject[5];
    /// <summary>
    /// 消耗面板的标题文本
    /// </summary>
    private UILabel m_consumPanelTitle;
    /// <summary>
    /// 属性面板的当前等级文本
    /// </summary>
    private UILabel m_levelName;
    /// <summary>
    /// 属性面板的当前等级值类标签文本
    /// </summary>
    private UILabel m_levelValue;
    /// <summary>
    /// 属性面板的基础属性名称文本
    /// </summary>
    private UILabel[] m_baseAttrNames = new UILabel[4];
    /// <summary>
    /// 属性面板的基础属性属性值文本
    /// </summary>
    private UILabel[] m_baseValues = new UILabel[4];
    /// <summary>
    /// 下一级属性值文本
    /// </summary>
    private UILabel m_nextLevelValue;
    /// <summary>
    /// 下一级属性名称文本
    /// </summary>
    private UILabel[] m_nextValues = new UILabel[4];

    /// <summary>
    /// 中心的旋转石头图片引用
    /// </summary>
    private UISprite m_curShowModel;

    /// <summary>
    /// 升级按钮
    /// </summary>
    private UIButton m_levelUpBtn;
    /// <summary>
    /// 突破按钮
    /// </summary>
    private UIButton m_tuPoBtn;

    /// <summary>
    /// 属性槽图片对象
    /// </summary>
    private GrayUISprite[] m_sparSparites = new GrayUISprite[5];

    /// <summary>
    /// 当前选中的Id
    /// </summary>
    private int m_curSelectId = -1;

    /// <summary>
    /// 战力显示对象
    /// </summary>
    private CombatShow m_combatShow = null;

    /// <summary>
    /// 槽的父物体做tween效果的脚本引用数组
    /// </summary>
    TweenPosition[] m_stageTweenPosiArry = new TweenPosition[5];
    /// <summary>
    /// 中心槽父物体做tween效果的脚本引用数组
    /// </summary>
    GameObject[] m_stageEffectRootArry = new GameObject[5];

    /// <summary>
    /// Bit count obtained in Awake and passed to m_costItem.ChangeItem whenever InitRight draws the
    /// cost item.
    /// </summary>
    private int bitNum = 0;

    /// <summary>
    /// 玩家上修炼的门派Id
    /// </summary>
    private int m_menPai = 0;
    /// <summary>
    /// 正在展示的境界修炼等级
    /// </summary>
    private int curLevel = 0;

    /// <summary>
    /// 横线特效的路径
    /// </summary>
    private const string EFFECT_NAME_HENGXIAN = "WS_UI_shuxingtisheng_01";
    
    /// <summary>
    /// 中心加载的特效的Parent名称
    /// </summary>
    private const string CENTEREFFECT = "CenterEffect";

    /// <summary>
    /// 中心加载特效的Transform挂载点对象
    /// </summary>
    private Transform m_modelEffectRoot;
    
    /// <summary>
    /// Stays false until the first tab selection, so the automatic selection made by InitPanel
    /// plays no click sound while every later tab change does.
    /// </summary>
    private bool m_isPlaySound = false;

    //初始化Awake
    void InitAttr()
    {
        // Every reference below is taken by fixed position, so the prefab's lists must keep this
        // order: game objects up to index 19, labels up to index 15, at least one sprite and at
        // least two buttons.
        AttributeList attrList = GetAttrList();
        List<GameObject> goList = attrList.m_lstGameObj;
        List<UILabel> labList = attrList.m_lstLabel;

        //人身上的战力展示预制体
        m_combatPrefab = goList[0];
        //消耗物品使用的ItemCtrl
        m_costItem = CheckAndAddComp<UIItemCtrl>(goList[1]);

        //图片按钮父物体
        m_tagList = goList[2];
        //五个细条父物体，其中有4个TweenPosision
        m_stageList = goList[3];
        // The spar and tween arrays hold five entries, so the stage list may have at most five
        // children; a child without a TweenPosition leaves a null entry, which InitCenter skips.
        for(int i = 0; i < m_stageList.transform.childCount; i++)
        {
            Transform child = m_stageList.transform.GetChild(i);
            m_stageTweenPosiArry[i] = child.GetComponent<TweenPosition>();
            // The first grandchild of each stage carries the gray-capable spar sprite that
            // NoramlUpdateSparSprites lights or greys.
            m_sparSparites[i] = child.GetChild(0).GetComponent<GrayUISprite>();
        }

        //左上角放战力的父物体
        m_combatRoot = goList[4];

        //FX属性槽的特效挂载点，挂在中心图片的子对象中，挂点指向这个
        for(int i = 0; i < m_attrsEffectPoints.Length; i++)
        {
            // Game objects 6 to 10 are the five attribute effect points where OnLevelUpSuccess
            // plays the line effect.
            m_attrsEffectPoints[i] = goList[6 + i];
        }

        //升级消耗面板
        m_consumPanel = goList[11];

        //大等级升级按钮红点对应的GameObject
        m_levelUpRedPoint = goList[12];
        //属性升级按钮红点对应的GameObject
        m_setUpRedPoint = goList[13];
        //最大等级中标记出来的Maxlevel部分父物体
        m_maxLevelGo = goList[5];

        // Children of this root are named by realm id; InitCenter shows only the child for the
        // selected realm, and the root's parent hosts the breakthrough effect.
        m_modelEffectRoot = goList[14].transform;

        //五个槽和一个球的中央挂点部分
        for(int i = 0; i < m_stageEffectRootArry.Length; i++)
        {
            // Game objects 15 to 19 are the per-slot effect roots, each holding children named by
            // quality colour.
            m_stageEffectRootArry[i] = goList[15 + i];
        }

        #region UILabels

        //等级限制
        m_consumPanelTitle = labList[0];

        //等级标记
        m_levelName = labList[1];
        //基础属性名称
        for(int i = 0; i < m_baseAttrNames.Length; i++)
        {
            // Labels 2 to 5 name up to four attributes, labels 7 to 10 show current values and
            // labels 12 to 15 show next-level increases.
            m_baseAttrNames[i] = labList[2 + i];
        }

        //当前等级
        m_levelValue = labList[6];
        //当前属性值
        for(int i = 0; i < m_baseValues.Length; i++)
        {
            m_baseValues[i] = labList[7 + i];
        }

        //下一级等级
        m_nextLevelValue = labList[11];
        //下一等级属性值
        for(int i = 0; i < m_nextValues.Length; i++)
        {
            m_nextValues[i] = labList[12 + i];
        }

        #endregion

        #region UIBtn, UISprites

        m_curShowModel = attrList.m_lstSprite[0];

        var btnList = attrList.m_lstUIButton;
        m_levelUpBtn = btnList[0];
        // Both buttons end in the same request; each handler rejects the step type that belongs to
        // the other button.
        m_levelUpBtn.onClick.Add(new EventDelegate(OnLevelUpBtnClick));

        m_tuPoBtn = btnList[1];
        m_tuPoBtn.onClick.Add(new EventDelegate(OnTuPoBtnClick));
        #endregion
    }

    public override void Awake()
    {
        // Computed before InitPanel so it is ready when InitRight first draws the cost item.
        bitNum = Utils.GetBitNumOfItemShowTypeList(11300);
        InitAttr();
        // The combat display is created once from the prefab under its root, since Awake runs once
        // per panel.
        GameObject goCombat = NGUITools.AddChild(m_combatRoot, m_combatPrefab);
        m_combatShow = CheckAndAddComp<CombatShow>(goCombat);

        // The event is registered in Awake and removed only in OnDestroy, so the panel keeps
        // receiving updates while it is disabled.
        HandleOnEnable();
        // InitPanel must follow InitAttr and the combat display setup, because selecting the first
        // tab draws into both.
        InitPanel();
    }

    private void HandleOnEnable()
    {
        // The handler receives the realm id and that realm's new level.
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateRealmPracticePanel, OnLevelUpSuccess);
    }

    /// <summary>
    /// Leaving the panel clears both effect groups; if m_tuPoCor is set it also stops it and
    /// restores the buttons the way OnTuPoTweenPosiEnd would.
    /// </summary>
    public override void OnDisable()
    {
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_HENGXIAN);
        EffectManager.Instance.RemoveByGroupName(CENTEREFFECT);
        if(m_tuPoCor != null)
        {
            StartCoroutineManager.inst.StopCor(m_tuPoCor);
            m_isTuPoing = false;
            //非播放的正常情况,把按钮还原成突破前的样子
            FB_RealmPracticeLevelUp data = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel);
            // The row for the shown level decides which button is visible: BreakThrough 0 shows
            // level-up, 1 shows breakthrough, and any other value leaves both buttons as they are.
            if(data != null)
            {
                if(data.BreakThrough == 0)
                {
                    m_levelUpBtn.gameObject.SetActive(true);
                    m_tuPoBtn.gameObject.SetActive(false);
                }
                else if(data.BreakThrough == 1)
                {
                    m_levelUpBtn.gameObject.SetActive(false);
                    m_tuPoBtn.gameObject.SetActive(true);
                }
            }
            // Re-enables the breakthrough button that InitRight disabled while the animation ran.
            m_tuPoBtn.isEnabled = true;
        }
    }

    public override void OnDestroy()
    {
        // Pairs with the registration in HandleOnEnable and uses the same handler.
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateRealmPracticePanel, OnLevelUpSuccess);
    }

    /// <summary>
    /// 初始化面板
    /// </summary>
    private void InitPanel()
    {
        // The sect id is part of every row key this panel builds, so it is read before any tag is
        // drawn.
        m_menPai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        // Collects the child indices of opened realms so that the second loop can draw the
        // remaining tags as locked.
        List<int> noNeedOpen = new List<int>();

        List<SMDRealmPracticeData> realmPracticeData = GameManager.gameManager.PlayerDataPool.RealmData.RealmPracticeData;
        for(int i = 0; i < realmPracticeData.Count; i++)
        {
            // RealmPracticeId is 1-based while tag children are 0-based, so realm 3 draws child 2.
            int tmpIndex = realmPracticeData[i].RealmPracticeId - 1;
            InitTag(m_tagList.transform.GetChild(tmpIndex), realmPracticeData[i]);
            noNeedOpen.Add(tmpIndex);
        }
        // Any tag child not claimed by an opened realm is drawn as locked.
        for(int i = 0; i < m_tagList.transform.childCount; i++)
        {
            if(!noNeedOpen.Contains(i))
            {
                InitNoOpenTag(m_tagList.transform.GetChild(i));
            }
        }

        // The first tab is shown when neither branch below picks another one.
        int firstShowIndex = 0;
        //特殊处理:经验丹的使用逻辑改成直接跳到使用的界面
        if(GameManager.gameManager.PlayerDataPool.RealmData.ItemSelectId != -1)
        {
            // When ItemSelectId is set, the first row in table order whose cost item matches it
            // picks the tab; ItemSelectId is reset to -1 only when such a row is found.
            List<FB_RealmPracticeLevelUp> upDatas = FB_RealmPracticeLevelUpProvider.Instance.ListData;
            for(int i = 0; i < upDatas.Count; i++)
            {
                if(upDatas[i].CostItemId == GameManager.gameManager.PlayerDataPool.RealmData.ItemSelectId)
                {
                    // Integer division strips sect and level from the key: 30207 / 10000 = 3,
                    // minus 1 gives tab index 2.
                    firstShowIndex = upDatas[i].Id / 10000 - 1;
                    //执行完毕要重置ItemSelectId的值
                    GameManager.gameManager.PlayerDataPool.RealmData.ItemSelectId = -1;
                    break;
                }
            }
        }
        else
        {
            //默认显示的Tag的判断逻辑:
            for(int i = 0; i < m_tagList.transform.childCount; i++)
            {
                // Tag children must be named by their realm id; a child whose name does not parse
                // is skipped.
                int tagId = 1;
                if(int.TryParse(m_tagList.transform.GetChild(i).name, out tagId))
                {
                    //找显示箭头的境界: 若有开启境界,则:
                    if(noNeedOpen.Contains(i))
                    {
                        //查找这个境界的数据
                        SMDRealmPracticeData tmpData = null;
                        // Linear search over the player's realms; if an id appears twice, the last
                        // match wins.
                        for(int findIndex = 0; findIndex < realmPracticeData.Count; findIndex++)
                        {
                            if(realmPracticeData[findIndex].RealmPracticeId == tagId)
                            {
                                tmpData = realmPracticeData[findIndex];
                            }
                        }
                        if(tmpData == null)
                            continue;
                        //1. 获取下一等级的数据,IsReach满足时,显示它,结束当前循环
                        FB_RealmPracticeLevelUp showData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(tmpData.RealmPracticeId * 10000 + m_menPai * 100 + tmpData.RealmPracticeLevel);
                        // A tag with no row for its current level is passed over.
                        if(showData == null)
                            continue;
                        int itemCountInBackPack = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(showData.CostItemId);
                        // An opened realm is picked only if a next-level row exists, meaning it is
                        // not maxed, and the backpack holds the cost of the current row; the first
                        // such tag in child order wins.
                        if(FB_RealmPracticeLevelUpProvider.Instance.GetDataById(tmpData.RealmPracticeId * 10000 + m_menPai * 100 + tmpData.RealmPracticeLevel + 1) != null
                            && itemCountInBackPack >= showData.CostItemCount)
                        {
                            firstShowIndex = showData.Id / 10000 - 1;
                            break;
                        }
                    }
                    else
                    {
                        // 若未开启:判断开启需要的物品是否足够,满足则显示开启的界面(需要判断精华是否足够)
                        FB_RealmPracticeLevelUp levelUpData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(tagId * 10000 + m_menPai * 100);
                        // For a locked realm the level-0 row holds the unlock cost; realm 4 with
                        // sect 2 gives key 40200.
                        if(levelUpData != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUpData.CostItemId) >= levelUpData.CostItemCount)
                        {
                            firstShowIndex = levelUpData.Id / 10000 - 1;
                            break;
                        }
                    }
                }
            }
        }
        noNeedOpen.Clear();
        // Selecting through OnTagBtnClick draws the whole panel; m_curSelectId starts at -1, so
        // this first call is never ignored as a reselect.
        OnTagBtnClick(m_tagList.transform.GetChild(firstShowIndex).gameObject);
    }

    /// <summary>
    /// 界面开启时未开启的境界的初始化
    /// </summary>
    /// <param name="tagTrans"></param>
    private void InitNoOpenTag(Transform tagTrans)
    {
        // Locked tags hide the level description and show the unlock marker.
        Transform child = tagTrans.Find("Desc");
        if(child != null)
        {
            child.gameObject.SetActive(false);
        }

        child = tagTrans.Find("UnLock");
        if(child != null)
        {
            child.gameObject.SetActive(true);
        }

        child = tagTrans.Find("RedPoint");
        if(child != null)
        {
            // The red point starts hidden and appears only when the unlock cost in the level-0 row
            // is affordable.
            child.gameObject.SetActive(false);
            int tagId = 1;
            if(int.TryParse(tagTrans.name, out tagId))
            {
                //查找这个境界的数据
                FB_RealmPracticeLevelUp levelUpData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(tagId * 10000 + m_menPai * 100);
                if(levelUpData != null)
                {
                    int itemCountInBackPack = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUpData.CostItemId);
                    child.gameObject.SetActive(itemCountInBackPack >= levelUpData.CostItemCount);
                }
            }
        }
        // Locked tags stay clickable, so their unlock cost can be viewed.
        UIEventListener.Get(tagTrans.gameObject).onClick = OnTagBtnClick;
    }

    /// <summary>
    /// 初始化五个Tag中的一个
    /// </summary>
    private void InitTag(Transform tagTrans, SMDRealmPracticeData data)
    {
        // True when no row exists for the next level, meaning the realm is at its top level; in
        // that case the red point stays hidden whatever the backpack holds.
        bool noNeedOpen = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(data.RealmPracticeId * 10000 + m_menPai * 100 + data.RealmPracticeLevel + 1) == null;

        Transform child = tagTrans.Find("Desc");
        if(child != null)
        {
            child.gameObject.SetActive(true);
            Transform level = child.Find("Level");
            if(level != null)
            {
                // Shows the player's level in this realm.
                level.GetComponent<UILabel>().text = data.RealmPracticeLevel.ToString();
            }
        }

        child = tagTrans.Find("UnLock");
        if(child != null)
        {
            child.gameObject.SetActive(false);
        }

        child = tagTrans.Find("RedPoint");
        if(child != null)
        {
            child.gameObject.SetActive(false);
            //查找这个境界的数据
            FB_RealmPracticeLevelUp levelUpData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(data.RealmPracticeId * 10000 + m_menPai * 100 + data.RealmPracticeLevel);
            // The current-level row holds the cost of the next step: with a cost of 3, holding 5
            // shows the red point and holding 2 hides it.
            if(levelUpData != null)
            {
                int itemCountInBackPack = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUpData.CostItemId);
                if(!noNeedOpen)
                {
                    child.gameObject.SetActive(itemCountInBackPack >= levelUpData.CostItemCount);
                }
            }
        }
        UIEventListener.Get(tagTrans.gameObject).onClick = OnTagBtnClick;
    }

    /// <summary>
    /// Repeats the red-point part of InitTag without touching the description or lock markers, for
    /// tags whose level did not change.
    /// </summary>
    private void UpdateTagRedPoint(Transform tagTrans, SMDRealmPracticeData data)
    {
        bool noNeedOpen = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(data.RealmPracticeId * 10000 + m_menPai * 100 + data.RealmPracticeLevel + 1) == null;

        Transform child = tagTrans.Find("RedPoint");
        if(child != null)
        {
            child.gameObject.SetActive(false);
            //查找这个境界的数据
            FB_RealmPracticeLevelUp levelUpData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(data.RealmPracticeId * 10000 + m_menPai * 100 + data.RealmPracticeLevel);
            if(levelUpData != null)
            {
                int itemCountInBackPack = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(levelUpData.CostItemId);
                if(!noNeedOpen)
                {
                    child.gameObject.SetActive(itemCountInBackPack >= levelUpData.CostItemCount);
                }
            }
        }
    }

    /// <summary>
    /// Sets the combat power delay, redraws the tag and the panel with animations, plays the
    /// attribute effects and fires the red-point event. It then refreshes the red points of the
    /// other opened realms, since their affordability is read from the same backpack.
    /// </summary>
    private void OnLevelUpSuccess(int id, int level)
    {
        // Tags are found by name, so an id with no matching tag skips the redraw but still
        // refreshes the other tags below.
        Transform tag = m_tagList.transform.Find(id.ToString());
        if(tag != null)
        {
            // The delay is 0.5 seconds, or 1 second when the level just left was a breakthrough
            // step (BreakThrough 1).
            GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
            FB_RealmPracticeLevelUp lastData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(id * 10000 + m_menPai * 100 + level - 1);
            if(lastData != null)
            {
                if(lastData.BreakThrough == 1)
                {
                    GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 1f;
                }
            }
            FB_RealmPracticeLevelUp data = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(id * 10000 + m_menPai * 100 + level);
            if(data != null)
            {
                Transform child = tag.Find("Desc");
                if(child != null)
                {
                    child.gameObject.SetActive(true);
                    Transform levelPost = child.Find("Level");
                    if(levelPost != null)
                    {
                        levelPost.GetComponent<UILabel>().text = level.ToString();
                    }
                }
                child = tag.Find("UnLock");
                if(child != null)
                {
                    child.gameObject.SetActive(false);
                }
                child = tag.Find("RedPoint");
                if(child != null)
                {
                    // A max row never shows a red point; otherwise the point follows whether the
                    // new row's cost is affordable.
                    if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBRP_Max)
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        int itemCountInBackPack = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId);
                        child.gameObject.SetActive(itemCountInBackPack >= data.CostItemCount);
                    }
                }
            }
            // Passing true makes InitCenter play the upgrade or breakthrough animation for the
            // level just reached.
            UpdataPanel(id, true);
            //属性数据有改变时,需要播放属性变化的特效
            for(int i = 0; i < m_attrsEffectPoints.Length; i++)
            {
                // All five effect points use one group name, so a single RemoveByGroupName clears
                // them together.
                EffectManager.Instance.CreateEffect(@"WSUIeffect/" + EFFECT_NAME_HENGXIAN, m_attrsEffectPoints[i], 0, EFFECT_NAME_HENGXIAN, 2000);
            }
            //事件系统响应: 界面红点也要随着升级进行刷新
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateRealmPracticeRedPoint);
        }
        //处理未点击的红点显示刷新:
        List<SMDRealmPracticeData> realmPracticeData = GameManager.gameManager.PlayerDataPool.RealmData.RealmPracticeData;
        for(int i = 0; i < realmPracticeData.Count; i++)
        {
            int tmpIndex = realmPracticeData[i].RealmPracticeId - 1;
            // Skips the tag already redrawn above.
            if(tmpIndex != id - 1)
                UpdateTagRedPoint(m_tagList.transform.GetChild(tmpIndex), realmPracticeData[i]);
        }
    }
    #region 对外的按钮回调函数们
    /// <summary>
    /// Tag names parse to the realm id; a non-numeric name, or a click on the tab that is already
    /// selected, does nothing.
    /// </summary>
    private void OnTagBtnClick(GameObject go)
    {
        int tagId = -1;

        if(!int.TryParse(go.name, out tagId))
        {
            return;
        }
        if(m_curSelectId == tagId)
        {
            return;
        }
        // Highlights the tab first, then stops the old tab's effects and any breakthrough
        // coroutine so they cannot finish on the new tab's slots.
        SetTagSelectStage(tagId);
        //切换标签需要销毁之前的那个标签的特效
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_HENGXIAN);
        EffectManager.Instance.RemoveByGroupName(CENTEREFFECT);
        if(m_tuPoCor != null)
        {
            StartCoroutineManager.inst.StopCor(m_tuPoCor);
            // Clearing the flag lets InitRight draw normal buttons for the new tab.
            m_isTuPoing = false;
        }
        UpdataPanel(tagId);
        if(m_isPlaySound)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        }
        else
        {
            m_isPlaySound = true;
        }
    }

    /// <summary>
    /// 更新面板
    /// </summary>
    /// <param name="id">Index表示的成就阶级是id</param>
    private void UpdataPanel(int id, bool isEventUpdate = false)
    {
        // The id is stored before drawing because InitCenter and InitRight both build row keys
        // from m_curSelectId.
        m_curSelectId = id;
        InitCenter(isEventUpdate);
        // Order matters: InitCenter sets curLevel, which InitRight reads.
        InitRight();
    }

    /// <summary>
    /// 设置标签页控件位于选中状态或普通状态
    /// </summary>
    /// <param name="curSelect">Cur select.</param>
    private void SetTagSelectStage(int curSelect)
    {
        // Tab i counts as selected when curSelect equals i + 1, matching the 1-based realm ids;
        // its Normal child hides and its Select child shows.
        for(int i = 0; i < m_tagList.transform.childCount; i++)
        {
            Transform child = m_tagList.transform.GetChild(i).Find("Normal");
            if(child != null)
            {
                if(curSelect == i + 1)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                }
            }
            child = m_tagList.transform.GetChild(i).Find("Select");
            if(child != null)
            {
                if(curSelect == i + 1)
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 初始化中心部分的数据
    /// </summary>
    private void InitCenter(bool isEventUpdate = false)
    {
        // Maps the realm id to the quality colour name used in sprite names and effect child
        // names.
        string quality = "";
        switch(m_curSelectId)
        {
            case (int)EFBRealmPracticeID.EFBRealmPractice_Noraml:
            quality = "Green";
            break;
            case (int)EFBRealmPracticeID.EFBRealmPractice_Excellent:
            quality = "Blue";
            break;
            case (int)EFBRealmPracticeID.EFBRealmPractice_Rare:
            quality = "Purple";
            break;
            case (int)EFBRealmPracticeID.EFBRealmPractice_Epic:
            quality = "Orange";
            break;
            case (int)EFBRealmPracticeID.EFBRealmPractice_Master:
            quality = "Red";
            break;
            default:
            break;
        }

        m_curShowModel.spriteName = @"XiuLian_ShowBall_" + quality;

        // Only the center effect child named after the selected realm id stays visible.
        for(int i = 0; i < m_modelEffectRoot.childCount; i++)
        {
            Transform child = m_modelEffectRoot.GetChild(i);
            if(child.name.Equals(m_curSelectId.ToString()))
            {
                child.gameObject.SetActive(true);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        //这个数据更新一定不能使用Sprite自己的数量以及任务完成情况,因为小等级是会刷新的
        int realmlevel = 0;
        // The level is read from player data on every redraw; a realm missing from the list counts
        // as level 0.
        List<SMDRealmPracticeData> data = GameManager.gameManager.PlayerDataPool.RealmData.RealmPracticeData;
        for(int i = 0; i < data.Count; i++)
        {
            if(data[i].RealmPracticeId == m_curSelectId)
            {
                realmlevel = data[i].RealmPracticeLevel;
            }
        }
        curLevel = realmlevel;
        // Five levels form one stage: level 7 gives slot 2, level 10 gives 5 (all lit) instead of
        // 0, and level 0 gives 0 (all grey).
        int curSparIndex = curLevel % 5;
        //处理每5个等级做一个大的突破，大等级满级的情况
        if(curSparIndex == 0 && curLevel != 0)
        {
            curSparIndex = 5;
        }

        // Animations play only for event-driven redraws, and only when a row exists for the
        // previous level.
        if(isEventUpdate)
        {
            FB_RealmPracticeLevelUp lastData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel - 1);
            if(lastData != null)
            {
                // For a normal step (BreakThrough 0), the upgrade effect plays on the newly lit
                // slot curSparIndex - 1 and the slots redraw at once.
                if(lastData.BreakThrough == 0)
                {
                    //刷新特效的播放
                    EffectManager.Instance.CreateEffect(@"WSUIeffect/WS_UI_jingjieXL_0" + m_curSelectId.ToString() + "_shengji", m_sparSparites[curSparIndex - 1].gameObject, 0, CENTEREFFECT, 1500);
                    NoramlUpdateSparSprites(quality, curSparIndex);
                }
                else if(lastData.BreakThrough == 1)
                {
                    // Breakthrough effect names use the realm id plus 5, padded to two digits:
                    // realm 3 gives "08" and realm 5 gives "10".
                    string s;
                    if(m_curSelectId + 5 < 10)
                    {
                        s = "0" + (m_curSelectId + 5).ToString();
                    }
                    else
                    {
                        s = "" + (m_curSelectId + 5);
                    }

                    // Marks the animation as running, so InitRight, called right after, shows a
                    // disabled breakthrough button.
                    m_isTuPoing = true;
                    EffectManager.Instance.CreateEffect(@"WSUIeffect/WS_UI_jingjieXL_" + s + "_tupo", m_modelEffectRoot.parent.gameObject, 0, CENTEREFFECT, 2000);

                    bool finishSet = false;
                    // Every stage tween restarts from its beginning, but only the first non-null
                    // one gets OnTuPoTweenPosiEnd, after its callback list is cleared, so the
                    // button restore runs once per breakthrough.
                    for(int i = 0; i < m_stageTweenPosiArry.Length; i++)
                    {
                        if(m_stageTweenPosiArry[i] == null)
                            continue;
                        m_stageTweenPosiArry[i].ResetToBeginning();
                        if(!finishSet)
                        {
                            finishSet = true;
                            m_stageTweenPosiArry[i].onFinished.Clear();
                            m_stageTweenPosiArry[i].SetOnFinished(OnTuPoTweenPosiEnd);
                        }
                        m_stageTweenPosiArry[i].PlayForward();
                    }
                    // The slots redraw after a delay instead of at once, so the breakthrough
                    // effect plays over the old slot layout.
                    m_tuPoCor = StartCoroutineManager.inst.StartCoroutine(OnTuPoEffectEnd(quality, curSparIndex));
                }
                //特效: 消耗物品数量减1
                EffectManager.Instance.CreateEffect(@"WSUIEffect/" + "WS_UI_djshiyong_01_Tip", m_costItem.gameObject, 0, "WS_UI_djshiyong_01_Tip", 1000);
            }
        }
        else
        {
            NoramlUpdateSparSprites(quality, curSparIndex);
        }

        // Combat power sums value times ratio over attributes whose id is not negative, at the
        // current level or at level 1 for an unopened realm. For example, values 100 and 50 with
        // ratios 2 and 0.5 give 225; the float is truncated to long.
        float realmlevelPowerPoint = 0.0f;
        FB_RealmPracticeLevelUp tmpData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + (curLevel == 0 ? 1 : curLevel));
        if(tmpData != null)
        {
            for(int i = 0; i < tmpData.AttrValueListLength; i++)
            {
                if(tmpData.GetAttrIdList(i) >= 0)
                {
                    int attrVal = tmpData.GetAttrValueList(i);
                    realmlevelPowerPoint += attrVal * FB_AttrPowerBaseProvider.Instance.GetDataById(tmpData.GetAttrIdList(i)).Ratio;
                }
            }
        }
        m_combatShow.SetCombat((long)realmlevelPowerPoint);
    }

    /// <summary>
    /// 更新属性槽图片以及神灵装饰部分的状态
    /// 
    /// 为了显示特效,播放过程中不能开启勾玉的寿面效果，否则会覆盖已经用于播放特效的UI
    /// </summary>
    /// <param name="curSelectQuality">Cur select quality.</param>
    /// <param name="curSparIndex">Currently spar that player is trying to get.</param>
    private void NoramlUpdateSparSprites(string curSelectQuality, int curSparIndex)
    {
        // For each of the five slots, quality children with other names are hidden and the
        // matching one is kept. Slot i (0-based) is lit and shows that child when i + 1 <=
        // curSparIndex; otherwise it is greyed and hidden. Every effect root needs a child named
        // after the quality.
        for(int i = 0; i < m_sparSparites.Length; i++)
        {
            GameObject rightSprite = null;
            Transform childTrans = m_stageEffectRootArry[i].transform;
            for(int childIndex = 0; childIndex < childTrans.childCount; childIndex++)
            {
                GameObject skSprite = childTrans.GetChild(childIndex).gameObject;
                if(skSprite.name.Equals(curSelectQuality))
                {
                    rightSprite = skSprite;
                }
                else
                {
                    skSprite.SetActive(false);
                }
            }
            m_sparSparites[i].spriteName = @"XiuLian_Spar_" + curSelectQuality;
            if(i + 1 <= curSparIndex)
            {
                m_sparSparites[i].ClearGray();
                rightSprite.SetActive(true);
            }
            else
            {
                m_sparSparites[i].SetGray();
                rightSprite.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handle of the coroutine that delays the slot redraw after a breakthrough; OnDisable and
    /// OnTagBtnClick stop it.
    /// </summary>
    private Coroutine m_tuPoCor = null;
    /// <summary>
    /// True from the start of a breakthrough animation until the first stage tween finishes or the
    /// tab changes.
    /// </summary>
    private bool m_isTuPoing = false;
    /// <summary>
    /// Waits 0.7 seconds of scaled time, then redraws the slots for the level reached.
    /// </summary>
    private IEnumerator OnTuPoEffectEnd(string curSelectQuality, int curSparIndex)
    {
        yield return new WaitForSeconds(0.7f);
        NoramlUpdateSparSprites(curSelectQuality, curSparIndex);
    }

    /// <summary>
    /// Runs when the first stage tween ends: clears the flag, picks the visible button from the
    /// current row's BreakThrough value and re-enables the breakthrough button.
    /// </summary>
    private void OnTuPoTweenPosiEnd()
    {
        m_isTuPoing = false;
        FB_RealmPracticeLevelUp data = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel);
        if(data != null)
        {
            if(data.BreakThrough == 0)
            {
                m_levelUpBtn.gameObject.SetActive(true);
                m_tuPoBtn.gameObject.SetActive(false);
            }
            else if(data.BreakThrough == 1)
            {
                m_levelUpBtn.gameObject.SetActive(false);
                m_tuPoBtn.gameObject.SetActive(true);
            }
        }
        m_tuPoBtn.isEnabled = true;
    }

    /// <summary>
    /// 右侧部分的数据初始化
    /// </summary>
    private void InitRight()
    {
        // Without a row for the current level, the right side is left as it was.
        FB_RealmPracticeLevelUp data = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel);
        if(data == null)
        {
            return;
        }

        // A max row hides the next-level column and the cost panel and shows the max marker
        // instead.
        bool isMaxed = data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBRP_Max;
        // The cost title depends on the step type; any other type keeps the previous text.
        if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBRP_JieBreak)
        {
            m_consumPanelTitle.text = StrDictionary.GetClientDictionaryString(11732);
        }
        else if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBTP_Tupo)
        {
            m_consumPanelTitle.text = StrDictionary.GetClientDictionaryString(11733);
        }
        m_levelName.text = StrDictionary.GetClientDictionaryString(1663117);
        UITool.AdjustLabelXSpace(m_levelName, "：");
        // Attribute rows with a negative id hide their whole row; the label arrays hold four
        // entries, so a row may list at most four attributes.
        for(int i = 0; i < data.AttrIdListLength; i++)
        {
            if(data.GetAttrIdList(i) < 0)
            {
                m_baseAttrNames[i].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                // The attribute id also serves as the dictionary string id for its name.
                m_baseAttrNames[i].transform.parent.gameObject.SetActive(true);
                m_baseAttrNames[i].text = StrDictionary.GetClientDictionaryString(data.GetAttrIdList(i));
                UITool.AdjustLabelXSpace(m_baseAttrNames[i], "：");
            }
        }
        // Level 0 means the realm is not opened: the right side previews level 1's values and
        // hides the next-level column.
        if(curLevel == 0)
        {
            m_levelValue.text = "1";
            //读1阶的属性数据
            FB_RealmPracticeLevelUp basedata = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + 1);
            if(basedata != null)
            {
                for(int i = 0; i < basedata.AttrValueListLength; i++)
                {
                    m_baseValues[i].text = UIManager.GetAttrValueTxt(basedata.GetAttrValueList(i), (EPropertyType)basedata.GetAttrIdList(i));
                }
            }
        }
        else
        {
            m_levelValue.text = curLevel.ToString();
            for(int i = 0; i < data.AttrValueListLength; i++)
            {
                m_baseValues[i].text = UIManager.GetAttrValueTxt(data.GetAttrValueList(i), (EPropertyType)data.GetAttrIdList(i));
            }
        }

        if(isMaxed)
        {
            m_nextLevelValue.gameObject.SetActive(false);
            for(int i = 0; i < m_nextValues.Length; i++)
            {
                m_nextValues[i].gameObject.SetActive(false);
            }
            m_consumPanel.SetActive(false);
            m_maxLevelGo.SetActive(true);
        }
        else
        {
            m_consumPanel.SetActive(true);
            m_maxLevelGo.SetActive(false);

            if(curLevel == 0)
            {
                m_nextLevelValue.gameObject.SetActive(false);
                for(int i = 0; i < m_nextValues.Length; i++)
                {
                    m_nextValues[i].gameObject.SetActive(false);
                }
            }
            else
            {
                m_nextLevelValue.gameObject.SetActive(true);
                m_nextLevelValue.text = (curLevel + 1).ToString();
                // Disabling the tween, zeroing its factor and enabling it again restarts the label
                // tween from the start on each redraw.
                TweenPosition nextLevelTweenPosition = m_nextLevelValue.transform.GetChild(0).GetComponent<TweenPosition>();
                nextLevelTweenPosition.enabled = false;
                nextLevelTweenPosition.tweenFactor = 0f;
                nextLevelTweenPosition.enabled = true;
                FB_RealmPracticeLevelUp nextLevelAttData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel + 1);
                if(nextLevelAttData != null)
                {
                    for(int i = 0; i < nextLevelAttData.AttrValueListLength; i++)
                    {
                        // The next-level column shows only increases: a current value of 120 and a
                        // next value of 150 shows "+30", and an unchanged or lower value hides the
                        // label.
                        int valueAdd = nextLevelAttData.GetAttrValueList(i) - data.GetAttrValueList(i);
                        m_nextValues[i].gameObject.SetActive(valueAdd > 0);
                        if(valueAdd > 0)
                        {
                            string valueAddStr = UIManager.GetAttrValueTxt(valueAdd, (EPropertyType)nextLevelAttData.GetAttrIdList(i));
                            UIManager.SetLabel(m_nextValues[i], @"+" + valueAddStr);
                            TweenPosition baseNextValuesTweenPosition = m_nextValues[i].transform.GetChild(0).GetComponent<TweenPosition>();
                            baseNextValuesTweenPosition.enabled = false;
                            baseNextValuesTweenPosition.tweenFactor = 0f;
                            baseNextValuesTweenPosition.enabled = true;
                        }
                    }
                }
            }

            int itemCountInBackPack = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId);
            // A temporary item carries the backpack count so the cost widget can show the held
            // amount against the needed amount.
            CItem tmpItem = new CItem();
            tmpItem.ItemId = data.CostItemId;
            tmpItem.ItemCount = itemCountInBackPack;
            m_costItem.ChangeItem(tmpItem, bitNum);
            m_costItem.SetNeedCount(data.CostItemCount, true, true);
            m_costItem.SetBtnOnClickNoneBtn();

            // During a breakthrough animation the breakthrough button stays visible but disabled
            // until OnTuPoTweenPosiEnd runs.
            if(m_isTuPoing)
            {
                m_tuPoBtn.isEnabled = false;
                m_levelUpBtn.gameObject.SetActive(false);
                m_tuPoBtn.gameObject.SetActive(true);
            }
            else
            {
                if(data.BreakThrough == 0)
                {
                    m_levelUpBtn.gameObject.SetActive(true);
                    m_tuPoBtn.gameObject.SetActive(false);
                }
                else if(data.BreakThrough == 1)
                {
                    m_levelUpBtn.gameObject.SetActive(false);
                    m_tuPoBtn.gameObject.SetActive(true);
                }
                m_tuPoBtn.isEnabled = true;
            }

            // Both red points follow one rule: shown when the backpack holds at least the cost.
            if(itemCountInBackPack < data.CostItemCount)
            {
                m_levelUpRedPoint.SetActive(false);
                m_setUpRedPoint.SetActive(false);
            }
            else
            {//物品充足就显示红点
                m_levelUpRedPoint.SetActive(true);
                m_setUpRedPoint.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Acts only on breakthrough-type rows and returns at once for level-up rows or a maxed realm
    /// with no next row. With enough items it sends CG_RealmPractice for the selected realm;
    /// otherwise it shows a tip.
    /// </summary>
    private void OnTuPoBtnClick()
    {
        FB_RealmPracticeLevelUp data = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel);
        if(data == null)
        {
            return;
        }

        if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBRP_JieBreak)
        {
            return;
        }
        else if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBTP_Tupo)
        {
            // The sound plays before the affordability check, so it also plays when only the tip
            // is shown.
            GameManager.gameManager.SoundManager.PlaySoundEffect(21045);
        }

        //检测是否满级，
        FB_RealmPracticeLevelUp nextLevelData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel + 1);
        if(nextLevelData == null)
        {
            return;
        }

        if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId) < data.CostItemCount)
        {
            if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBRP_JieBreak)
            {
                //道行不足
                MessageTipManager.ShowTips(11734);
            }
            else if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBTP_Tupo)
            {
                //道行已满，点击突破
                MessageTipManager.ShowTips(11735);
            }
        }
        else
        {
            CG_RealmPractice cg = new CG_RealmPractice();
            cg.RealmPracticeId = m_curSelectId;
            // Only the realm id is sent; the panel changes only when OnLevelUpSuccess receives the
            // update event.
            NetworkSystem.Instance.SendMessage(cg);
        }
    }

    /// <summary>
    /// Mirrors OnTuPoBtnClick for level-up rows: breakthrough rows return at once, and the level-up
    /// sound plays before the same max and cost checks.
    /// </summary>
    private void OnLevelUpBtnClick()
    {
        FB_RealmPracticeLevelUp data = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel);
        if(data == null)
        {
            return;
        }
        if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBRP_JieBreak)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(21044);
        }
        else if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBTP_Tupo)
        {
            return;
        }

        //检测是否满级，
        FB_RealmPracticeLevelUp nextLevelData = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(m_curSelectId * 10000 + m_menPai * 100 + curLevel + 1);
        if(nextLevelData == null)
        {
            return;
        }

        if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CostItemId) < data.CostItemCount)
        {
            if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBRP_JieBreak)
            {
                //道行不足
                MessageTipManager.ShowTips(11734);
            }
            else if(data.BreakThrough == (int)EFBRealmPracticeLevelUpType.EFBTP_Tupo)
            {
                //道行已满，点击突破
                MessageTipManager.ShowTips(11735);
            }
        }
        else
        {
            CG_RealmPractice cg = new CG_RealmPractice();
            cg.RealmPracticeId = m_curSelectId;
            NetworkSystem.Instance.SendMessage(cg);
        }
    }
    #endregion
}
