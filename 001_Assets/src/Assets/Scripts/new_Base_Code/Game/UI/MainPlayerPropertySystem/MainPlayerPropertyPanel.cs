/*
 * Drives the player property screen, which has a main stats tab and achievement, title, JuHun and
 * LingBao tabs. Awake first binds every widget from the attribute list by fixed slot index, then
 * runs Init, Start and OnEnable itself, in that order. Stats, experience, level and red dots are
 * pulled from GameManager's PlayerDataPool and ObjManager's main player. CEventManager events
 * registered in OnEnable push later changes in, and OnDisable unregisters them. Experience changes
 * are animated by a timer that steps the bar toward a target value, and a rendered model of the
 * player is shown through a camera texture.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Games.GlobeDefine;
using Shark;
using Games.Animation_Modle;
using static Games.GlobeDefine.GameDefine_Globe;

///玩家主属性界面
public class MainPlayerPropertyPanel : ComponentBase
{
	#region 编辑器设置的面板对象
	private GameObject m_mainPlanel;								// 主面板      
    private GameObject m_normalPropertyContainer;					// 一级属性列表   
    private UISlider m_exp;									        // 经验条      
    private GameObject m_advanceGridContainer;					    // 二级属性列表   
    private Transform m_advanceGridContainerTr;					    // 二级属性列表   
    private GameObject m_achvRedPoint;                              //成就红点
    private UILabel m_combatPowerLabel;				                //战斗力
    private UILabel m_playerNamel;					                //玩家昵称
    private UILabel m_levelLabel;					                //玩家等级                                        
    private UISprite m_jingJieSprite;					            //玩家境界Sprite
    private GameObject m_titleWarePanel;                            //称号栏
    private GameObject m_propertyIntrolPanel;                       //属性说明
    private GameObject m_combatEffectPoint;                         //战斗力特效挂接点
    private GameObject m_worldLevelInfoPanel;                       //世界等级详情面板
    private UILabel m_worldLevelLabel;                              //世界等级等级标签
    private UILabel m_expPercentLabel;                              //世界等级经验加成
    private UILabel m_worldTips1Label;                              //世界等级Tip信息
    private UILabel m_worldTips2Label;                              //世界等级Tip信息
    private UILabel m_worldTips3Label;                              //世界等级Tip信息

    private GameObject m_titleRedPoint;                             //称号标签的红点
    private GameObject m_JuHunRedPoint;                             // 拘魂的红点
    private GameObject m_LingBaoRedPoint;                           // 灵宝的红点
    private UISprite m_dianFengIcon;								//玩家巅峰镖师图标

    private UIAttributePage RightTabAttributePage;
    private GameObject m_mainPropertyTabPanel;
    private GameObject m_achievementTabPanel;
    private GameObject m_titleTabPanel;
    private GameObject m_JuHunPanel;
    private GameObject m_LingBaoPanel;
    private UITexture m_TexFakeObj;                                 //假的动画

    #region 灵蕴
    /// <summary>
    /// Each value doubles as an index into m_lstNormalPropertyValueLabel, which is filled in child
    /// order from m_normalPropertyContainer. The order must therefore match the container's
    /// children: HP, attack, defence, crit, hit, miss.
    /// </summary>
    public enum eNormalPropIndex
    {
        NP_HpMax,
        NP_Attack,			
        NP_Defence,			
        NP_Critical,			
        NP_Hit,			
        NP_Miss					
    }
    #endregion
    #region 灵蕴

    /// <summary>
    /// Each value indexes m_lstAdvPropertyValueLabel. Only the first eight have a label, one per
    /// entry of m_advancePropertyNameId. The Xing* values are 8 and up, so
    /// UpdateAdvancedPropertyLine's bounds check drops them.
    /// </summary>
    public enum eAdvancedPropIndex
    {
        ADP_AttackSpeed,		//攻击速度	
        ADP_MoveSpeed,		    //移动速度	
        ADP_ElemAttack,		    //灵蕴伤害	
        ADP_ElemDefence,		//灵蕴减伤	
        ADP_DamageIncPercent,	//战斗增伤	
        ADP_PMDamageDecPercent,	//战斗免伤	
        ADP_CritDamInc,		    //暴击	
        ADP_CritDamDec,		    //强韧	

        ADP_XingHuoAttack,      //星火攻击
        ADP_XingHuoDefense,     //星火防御
        ADP_XingHuiAttack,      //星慧攻击
        ADP_XingHuiDefense,     //星慧防御
        ADP_XingHunAttack,      //星魂攻击
        ADP_XingHunDefense,     //星魂防御

        ADP_XingHuoIncPercent,  //星火增伤
        ADP_XingHuiIncPercent,  // 星慧增伤
        ADP_XingHunIncPercent,  // 星魂增伤
    };

    #region 切换标签用到
    private GameObject RightTabBtns;
    private GameObject m_RedPoint_PeiShi1; // 头像框红点
    private GameObject m_RedPoint_PeiShi2; // 气泡红点
    #endregion
    #endregion
    #region 灵蕴
    private GameObject MainPropertyRedPoint; // 祈福红点
    #endregion 
    private GameObject m_expBlessBtn;
    private GameObject m_expBlessRedPoint;
    private GameObject m_ShowPropBtn;

    //自动转动的假物体
    private Games.FakeObject.FakeObject m_FakeObject;
    #endregion

    /// <summary>
    /// Set by SetActiveContentTab each time a tab is shown.
    /// </summary>
    private MainProperUITabType m_currentTabIndex = MainProperUITabType.MainPropertyTab;
    /// <summary>
    /// Guards Init so the lists, data caches and combat effect are set up only once per instance.
    /// </summary>
    private bool m_binit;

    float lastX;
    #region 灵蕴
    private const int MAX_ELEMENT_PROPERTY_COUNT = 8;
    /// <summary>
    /// Dictionary ids for the six base-stat names, in container child order. SetNormalProperties
    /// overwrites slot 1 with 1 or 2 depending on attack type. Adding 20000 to an entry gives its
    /// description id.
    /// </summary>
    private int[] m_basePropertyNameId = { 0, 1, 31, 7, 5, 6 }; //HP 物攻 物防 暴击 命中 闪避
    /// <summary>
    /// Dictionary ids for the eight advanced-stat names, in grid child order; their count sets how
    /// many advanced labels are collected.
    /// </summary>
    private int[] m_advancePropertyNameId = { 47, 13, 60, 61, 27, 45, 11, 12 };//攻速,移速,灵蕴伤害,灵蕴减伤,增伤,减伤,爆伤提升,爆伤降低
    #endregion
    private FB_RoleBaseAttr m_RoleBaseAttr;
    private PlayerData m_playerDataPool;

    private const int TABLE_ITEM_HEIGHT = 34;
    private RoleAttrData m_roleAttrData;

    //exp
    private bool m_isExpUpdateInvoked = false;
    /// <summary>
    /// Fraction of the remaining gap the bar moves per timer tick. With a gap of 1000 the step is
    /// 200, so the bar arrives in five ticks.
    /// </summary>
    private float EXP_UPDATE_PERCENT = 0.2f;
    /// <summary>
    /// Value the bar currently shows. SetExp writes it on every non-full update, and CheckExpUpdate
    /// steps it toward m_tgtExp.
    /// </summary>
    private long m_curExp = 0;
    /// <summary>
    /// Experience the bar is animating toward; StartUpdateExp sets it from the event value.
    /// </summary>
    private long m_tgtExp = 0;// 0,0 代表满级经验已满
    /// <summary>
    /// Maximum passed by the latest StartUpdateExp. A change in it with an unchanged target resets
    /// m_curExp to 0.
    /// </summary>
    private long m_maxExp = 0;
    /// <summary>
    /// Signed step added per tick; it is never 0, because StartUpdateExp turns a truncated 0 into
    /// 1.
    /// </summary>
    private long m_detaExp = 0;
    /// <summary>
    /// Id of the experience timer, valid only while m_isExpUpdateInvoked is true; OnDisable removes
    /// it.
    /// </summary>
    private int m_TimerId = -1;

    /// <summary>
    /// Offset added to a name id to get its description entry in FB_StrDictionary, e.g. 31 becomes
    /// 20031.
    /// </summary>
    private const int PROPERTY_DESC_STR_DICT_ID_STA = 20000;
    private string EFFECT_NAME_COMBAT = "BG_ui_role_zhandouli_01";

    //提示用到
    private List<UILabel> m_lstNormalPropertyValueLabel;
    private List<UILabel> m_lstAdvPropertyValueLabel;

    #region 效果
    
    /// <summary>
    /// Earliest Time.time at which UpdateAnima may replay the idle clip. Starting at 0 lets the
    /// first play happen as soon as the model's animation logic exists.
    /// </summary>
    private float AnimaTime = 0;
    private AnimationLogic AnimaLogic;

    #endregion
    #region 切换标签

    // 切换标签
    void SwitchTab(MainProperUITabType type)
    {
        SetActiveContentTab(type);
        // Tab buttons under RightTabBtns are named after the enum value, e.g. "TitleTab", so the
        // enum's ToString locates the matching button.
        var button = RightTabBtns.transform.Find(type.ToString()).gameObject;
        if (button != null)
        {
            var descBtn = button.transform.Find("InactiveBtn").GetComponent<ProUIButton>();
            if (descBtn != null)
            {
                // Invoking the inactive button's click handler switches the tab button visuals
                // too, so the content panel and the tab strip stay in step.
                if (descBtn.onClickObj != null)
                {
                    // 最佳方法
                    descBtn.onClickObj.Invoke(descBtn);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// 显示
    /// </summary>
    public override void Awake()
    {
        // SetAttributes must come first, because Init and the later calls read the fields it binds
        // from the attribute list.
        SetAttributes();
        Init();

        ///Tab界面预加载
        this.CheckAndAddComp<LingBaoPanel>(m_LingBaoPanel);
        this.CheckAndAddComp<JuHunUILogic>(m_JuHunPanel);
        // Start and OnEnable are called here directly, so opening the panel restores the cached
        // tab, registers events and refreshes red dots right away.
        Start();
        OnEnable();

        // Makes Update run every frame, which drives the idle replay in UpdateAnima.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void Start()
    {
        // The cached value packs the tab code in the units digit and a rename flag in the tens
        // digit. For 14, the tab code is 4 and 14 / 10 = 1, so the JuHun-coded tab opens and then
        // the rename window. A value of 0 or less falls back to the main tab.
        int nTabIndex = UIManager.GetCacheUIInfo();

        if( nTabIndex > 0 )
        {
            // The units digit is cast straight to MainProperUITabType, so the codes written by
            // AddCacheUIInfo must equal the enum's values.
            int iType = nTabIndex % 10;
            SwitchTab((MainProperUITabType)iType);
            if( ( nTabIndex / 10 ) > 0 )
            {
                OnChangeNameBtnClick();
            }
        }
        else
        {
             SetActiveContentTab(MainProperUITabType.MainPropertyTab);
        }

        // CreatFakeObject runs only for the main tab, so this shows a model left from earlier when
        // another tab was restored.
        if (m_FakeObject != null)
        {
            m_FakeObject.ShowFakeObj();
        }
    }

    public override void Update()
    {
        // 发呆播放
        UpdateAnima();
    }

    #region 播放动画
    private void UpdateAnima()
    {
        // Throttles the idle replay to once every 15 seconds after the last play.
        if (AnimaTime >= Time.time)
            return;

        if (m_FakeObject == null)
        {
            return;
        }

        // 任何时候去获取
        if (AnimaLogic == null && m_FakeObject.ObjAnim != null && m_FakeObject.ObjAnim.AnimLogic != null)
        {
            AnimaLogic = m_FakeObject.ObjAnim.AnimLogic;
        }

        // AnimaLogic is cached once the model's animation logic is loaded. Until then nothing
        // plays and AnimaTime stays unchanged, so the check repeats every frame.
        if (AnimaLogic != null)
        {
            m_FakeObject.PlayAnim((int)AnimationStateEnum.Idel);

            AnimaTime = Time.time + 15;
        }
    }
    #endregion
    private void CreatFakeObject()
    {
        if (m_FakeObject == null)
        {
            m_FakeObject = new Games.FakeObject.FakeObject();
        }

        // The model config id is MenPai times 100 plus 1; MenPai 3 gives 301.
        int nPlayerModelConfId = Singleton<ObjManager>.Instance.MainPlayer.MenPai * 100 + 1;

        m_FakeObject.initFakeObject(nPlayerModelConfId,
            GameManager.gameManager.ActiveScene.FakeObjTrans,
            EFakeObjType.MainPlayer,
            -1,
            GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.WingId,
            GameManager.gameManager.PlayerDataPool.AttrData.MenPai,
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
            GameManager.gameManager.PlayerDataPool.OldStarCount,
            -1,
            GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId,
            EFakeObjActivityAvatarType.Type_MainPlayer);

        // The model is drawn by the fake-object root's camera into its target texture, and that
        // texture is what the UITexture displays.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        // Applies the equipment-star effect to the new model, using the same star count passed to
        // initFakeObject.
        Utils.ProcessEquipStarEffect(
            m_FakeObject.FakeObjModel.gameObject,
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount(),
            GameManager.gameManager.PlayerDataPool.AttrData.MenPai
        );
    }

    /// <summary>
    /// 显示假物体
    /// </summary>
    void ShowFakeObject()
    {
        m_FakeObject.ShowFakeObj();
    }

    public override void OnDestroy()
    {
        // Runs OnDisable's teardown first, then hides the model with true, where OnDisable itself
        // passes false.
        OnDisable();
        if (m_FakeObject != null)
        {
            m_FakeObject.HideFakeObj(true);
        }
    }

    public void UpdateProperties()
    {
        // Full refresh of the main tab. UpdateLevel also refreshes the world-level labels, and
        // UpdateExp sets the bar directly without animating it.
        m_combatPowerLabel.text = m_roleAttrData.CombatValue.ToString();
        m_playerNamel.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        UpdateLevel(Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level);
        UpdateNormalProperties();
        UpdateRealmLevel(m_playerDataPool.RealmData.BigLevel);
        UpdateExp(m_roleAttrData.CurExp, m_roleAttrData.MaxExp);
        UpdateAdvancedProperties();
    }

    /// <summary>
    /// 更新服务器等级
    /// </summary>
    public void UpdateServerLevel()
    {
        // The world level label shows the server level. The extra experience rate is read only
        // when the server is at 150 or above and the player at 110 or above; otherwise it stays 0.
        int nServerLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
        int nPlayerLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;

        m_worldLevelLabel.text = nServerLevel + Utils.Ji;
        int ExtraExpRate = 0;
        if (nServerLevel >= 150 && nPlayerLevel >= 110)
        {
            GameManager.gameManager.PlayerDataPool.GetExtraExpRate(nPlayerLevel, ref ExtraExpRate);
        }

        // The rate is in hundredths and integer division drops the remainder: 2550 shows "25%".
        m_expPercentLabel.text = (ExtraExpRate / 100).ToString() + "%";

        m_worldTips3Label.gameObject.SetActive(false);
        // Below level 110, tip 3 previews the rate the player would get at 110, and only if that
        // rate is positive; otherwise the tip stays hidden.
        if (nPlayerLevel < 110)
        {
            int ExtraExpRate2 = 0;
            GameManager.gameManager.PlayerDataPool.GetExtraExpRate( 110, ref ExtraExpRate2 );
            if (ExtraExpRate2 > 0)
            {
                m_worldTips3Label.gameObject.SetActive(true);
                UIManager.SetLabel(m_worldTips3Label, StrDictionary.GetClientDictionaryString(7021, ExtraExpRate2 / 100));
            }
        }
    }

    public void UpdateExp(long curExp, long maxExp)
    {
        // The curExp argument is shown as is; the bar's maximum comes from m_roleAttrData.MaxExp.
        SetExp(curExp, m_roleAttrData.MaxExp);
    }

    /// <summary>
    /// Timer callback for each tick: it adds m_detaExp to m_curExp and clamps at m_tgtExp from
    /// either side, so the last step lands exactly on the target.
    /// </summary>
    private void CheckExpUpdate(object o)
    {
        if (m_curExp != m_tgtExp)
        {
            long newValue = m_curExp + m_detaExp;
            // Example: cur 100, tgt 97 gives a truncated step of 0, which becomes 1. Then 101 > 97
            // with a positive step, so newValue is clamped to 97 and the animation ends.
            if ((m_detaExp > 0 && newValue > m_tgtExp) || (m_detaExp < 0 && newValue < m_tgtExp))
            {
                newValue = m_tgtExp;
            }
            // Keeps a downward step from showing negative experience.
            if (newValue < 0)
            {
                newValue = 0;
            }
            UpdateExp(newValue, m_maxExp);
        }
    }

    /// <summary>
    /// Handler for Event_UpdateMainPropertyExp: it sets a new target and step, and creates the tick
    /// timer only if none is running.
    /// </summary>
    private void StartUpdateExp(long curValue, long maxValue)
    {
        // The flag stops a second timer from being created while one exists; OnDisable clears it
        // when the timer is removed.
        if (!m_isExpUpdateInvoked)
        {
            m_isExpUpdateInvoked = true;
            m_TimerId = this.CreateAndAddTimer(0, 0.08f, -1, false, new Timer.ProcessOnceCallBack(this.CheckExpUpdate), null);
        }
		
        m_tgtExp = curValue;
        // If the new value equals the displayed one but the maximum changed, the bar restarts from
        // 0 and animates up to the value.
        if (m_tgtExp == m_curExp && m_maxExp != maxValue){
			m_curExp = 0;
		}
		
		m_maxExp = maxValue;
        m_detaExp = 0;
        // The step is 20% of the signed gap, fixed for the whole animation. From 1000 to 2000 it
        // is 200; from 900 down to 100 it is -160.
        m_detaExp = (long)((m_tgtExp - m_curExp) * EXP_UPDATE_PERCENT);
        // A gap under 5 truncates to 0, and a 0 step would never advance, so at least 1 is used;
        // CheckExpUpdate clamps any overshoot.
        if (m_detaExp == 0)
        {
            m_detaExp = 1;
        }
    }

    private void SetExp(long curValue, long maxValue)
    {
        // The "Bar" and "ValueLabel" children are looked up on each call; only the label is used
        // below.
        var bar = m_exp.transform.Find("Bar").gameObject;


        var valueLabel = m_exp.transform.Find("ValueLabel").GetComponent<UILabel>();

        float value = 0;
        if (maxValue == -1) /// 等于 -1 的时候,进度条满,未满级
        {
            value = 1;
            valueLabel.text = StrDictionary.GetClientDictionaryString(1667022);
        }
        else
        {
            m_curExp = curValue;
            // With a maximum of 0 and no experience, 0/0 yields NaN, which the next check turns
            // into an empty bar.
            value = (float)m_curExp / maxValue;

            // NaN would otherwise reach the slider value.
            if (float.IsNaN(value))
            {
                value = 0;
            }
            StringBuilder exp = new StringBuilder();
            // The label reads "current/maximum", both formatted by Utils.GetHpString.
            exp.Append(Utils.GetHpString(m_curExp)).Append("/").Append(Utils.GetHpString(maxValue));
            valueLabel.text = exp.ToString();
        }
        m_exp.value = value;
    }

    /// <summary>
    /// 更新境界
    /// </summary>
    private void UpdateRealmLevel(eBigLevel bigLevel)
    {
        m_jingJieSprite.spriteName = UITool.GetJingJieSprite((int)bigLevel);
    }

    /// <summary>
    /// 更新基础属性
    /// </summary>
    public void UpdateNormalProperties()
    {
        SetNormalProperties();
    }

    /// <summary>
    /// 更新二级属性
    /// </summary>
    public void UpdateAdvancedProperties()
    {
        SetAdvancedProperties();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public void Init()
    {
        // Later calls return at once, so the lists and effect are not duplicated when Init is
        // reached again.
        if (m_binit) return;
        m_binit = true;

        // The lists must exist before BindPropLabelEvent adds to them.
        m_lstNormalPropertyValueLabel = new List<UILabel>();
        m_lstAdvPropertyValueLabel = new List<UILabel>();

        m_roleAttrData = GameManager.gameManager.PlayerDataPool.AttrData;
        m_playerDataPool = GameManager.gameManager.PlayerDataPool;

        m_RoleBaseAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.RoleBaseID);
        // This must follow the list creation and come before any property update, which indexes
        // these label lists.
        BindPropLabelEvent();
        ShowAchvRedPoint(false);
        UpdateTitleRedPoint(m_playerDataPool.HonorData.IsHasNewTitle());
        SetAdvancePropertyNames();
        GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();

        // The effect path is "UIEffect/" plus the effect name, and the same name is its group
        // name. OnEnable removes effects in that group by name.
        StringBuilder str = new StringBuilder();
        str.Append("UIEffect/" + EFFECT_NAME_COMBAT);
        EffectManager.Instance.CreateEffect(str.ToString(), m_combatEffectPoint, EffectManager.EffectDestroyType.BySpecialID, EFFECT_NAME_COMBAT);
    }

    /// <summary>
    /// 设置面板上的对象
    /// </summary>
    void SetAttributes()
    {
        // Every widget is read from a fixed slot of the attribute list, so the slot order set up
        // for the panel must match these indices exactly.
        AttributeList uiAttrList = GetAttrList();

        // Every FunctionOpen component added by this method is added through CheckAndAddComp.
        m_mainPlanel = uiAttrList.m_lstGameObj[0];
        /// FunctionOpen
        this.CheckAndAddComp<FunctionOpen>(m_mainPlanel);
        m_normalPropertyContainer = uiAttrList.m_lstGameObj[1];
        m_exp = uiAttrList.m_lstGameObj[2].GetComponent<UISlider>();
        m_advanceGridContainer = uiAttrList.m_lstGameObj[3];
        m_advanceGridContainerTr = m_advanceGridContainer.transform;
        m_achvRedPoint = uiAttrList.m_lstGameObj[4];
        m_combatPowerLabel = uiAttrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_playerNamel = uiAttrList.m_lstGameObj[6].GetComponent<UILabel>();
        m_levelLabel = uiAttrList.m_lstGameObj[7].GetComponent<UILabel>();
        m_jingJieSprite = uiAttrList.m_lstGameObj[8].GetComponent<UISprite>();
        m_titleWarePanel = uiAttrList.m_lstGameObj[9];
        m_propertyIntrolPanel = uiAttrList.m_lstGameObj[10];
        /// 战力特效
        m_combatEffectPoint = uiAttrList.m_lstGameObj[11];
        /// 世界等级
        m_worldLevelInfoPanel = uiAttrList.m_lstGameObj[12];
        m_worldLevelLabel = uiAttrList.m_lstGameObj[13].GetComponent<UILabel>();
        m_expPercentLabel = uiAttrList.m_lstGameObj[14].GetComponent<UILabel>();
        m_worldTips1Label = uiAttrList.m_lstGameObj[15].GetComponent<UILabel>();
        m_worldTips2Label = uiAttrList.m_lstGameObj[16].GetComponent<UILabel>();
        m_worldTips3Label = uiAttrList.m_lstGameObj[17].GetComponent<UILabel>();
        /// 称号标签红点
        m_titleRedPoint = uiAttrList.m_lstGameObj[18];
        /// 拘魂标签的红点
        m_JuHunRedPoint = uiAttrList.m_lstGameObj[19];
        /// 灵宝标签的红点
        m_LingBaoRedPoint = uiAttrList.m_lstGameObj[20];
        /// 巅峰镖师图标
        m_dianFengIcon = uiAttrList.m_lstGameObj[21].GetComponent<UISprite>();
        RightTabAttributePage = uiAttrList.m_lstGameObj[23].GetComponent<UIAttributePage>();

        m_mainPropertyTabPanel = uiAttrList.m_lstGameObj[24];
        m_achievementTabPanel = uiAttrList.m_lstGameObj[25];
        m_titleTabPanel = uiAttrList.m_lstGameObj[26];
        m_JuHunPanel = uiAttrList.m_lstGameObj[28];
        m_LingBaoPanel = uiAttrList.m_lstGameObj[29];
        m_TexFakeObj = uiAttrList.m_lstGameObj[30].GetComponent<UITexture>();
        RightTabBtns = uiAttrList.m_lstGameObj[31];
        this.CheckAndAddComp<FunctionOpen>(RightTabBtns);
        m_RedPoint_PeiShi1 = uiAttrList.m_lstGameObj[32];
        m_RedPoint_PeiShi2 = uiAttrList.m_lstGameObj[33];
        // TABLE_ITEM_HEIGHT is 34, so this reads slot 34, the one between slots 33 and 35.
        MainPropertyRedPoint = uiAttrList.m_lstGameObj[TABLE_ITEM_HEIGHT];

        var closeBtn = uiAttrList.m_lstGameObj[35].GetComponent<UIButton>();
        closeBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));

        var worldLevelInfoBtn = uiAttrList.m_lstGameObj[36].GetComponent<UIButton>();
        worldLevelInfoBtn.onClick.Add(new EventDelegate(ShowWorldLevelInfoBtnOnClick));

        m_expBlessBtn = uiAttrList.m_lstGameObj[37];
        m_expBlessBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ShowExpBlessingBtnOnClick));

        var propIntroBtn = uiAttrList.m_lstGameObj[38].GetComponent<UIButton>();
        propIntroBtn.onClick.Add(new EventDelegate(ShowIntroBtnOnClick));

        var changeBgIconBtn = uiAttrList.m_lstGameObj[39].GetComponent<UIButton>();
        changeBgIconBtn.onClick.Add(new EventDelegate(QiPaoBtnOnClick));

        var changeHeadIconBtn = uiAttrList.m_lstGameObj[40].GetComponent<UIButton>();
        changeHeadIconBtn.onClick.Add(new EventDelegate(TouXiangKuangBtnOnClick));

        var changeNameBtn = uiAttrList.m_lstGameObj[41].GetComponent<UIButton>();
        changeNameBtn.onClick.Add(new EventDelegate(OnChangeNameBtnClick));

        var titleBtn = uiAttrList.m_lstGameObj[42].GetComponent<UIButton>();
        titleBtn.onClick.Add(new EventDelegate(TitleBtnOnClick));

        var titleWarePanelCloseBtn = uiAttrList.m_lstGameObj[43].GetComponent<UIButton>();
        titleWarePanelCloseBtn.onClick.Add(new EventDelegate(TitleWarePanelCloseBtnOnClick));

        var worldInfoPanelCloseBtn = uiAttrList.m_lstGameObj[44].GetComponent<UIButton>();
        worldInfoPanelCloseBtn.onClick.Add(new EventDelegate(WorldLevelInfoCloseBtnOnClick));

        var introPanelCloseBtn = uiAttrList.m_lstGameObj[45].GetComponent<UIButton>();
        introPanelCloseBtn.onClick.Add(new EventDelegate(IntroCloseBtnOnClick));

        var btn_mainproperity = uiAttrList.m_lstGameObj[46].GetComponent<ProUIButton>();
        btn_mainproperity.onClick.Add(new EventDelegate(SwitchMainPropertyTab));

        var btn_achievement = uiAttrList.m_lstGameObj[47].GetComponent<ProUIButton>();
        btn_achievement.onClick.Add(new EventDelegate(SwitchAchievementTab));

        var btn_title = uiAttrList.m_lstGameObj[48].GetComponent<ProUIButton>();
        btn_title.onClick.Add(new EventDelegate(SwitchTitleTab));

        var btn_JuHun = uiAttrList.m_lstGameObj[50].GetComponent<ProUIButton>();
        btn_JuHun.onClick.Add(new EventDelegate(SwitchJuHunTag));

        var btn_LingBao = uiAttrList.m_lstGameObj[51].GetComponent<ProUIButton>();
        btn_LingBao.onClick.Add(new EventDelegate(SwitchLingBaoTag));

        m_expBlessRedPoint = uiAttrList.m_lstGameObj[52];
        m_ShowPropBtn = uiAttrList.m_lstGameObj[53];

        // Attaches the sub-panel logic components now, so later CheckAndAddComp calls in tab
        // switches and button handlers reach the same components.
        this.CheckAndAddComp<AchievementPanel>(m_achievementTabPanel);
        this.CheckAndAddComp<TitleWarePanel>(m_titleWarePanel);
        this.CheckAndAddComp<PropertyIntroPanel>(m_propertyIntrolPanel);
        this.CheckAndAddComp<TitlePanel>(m_titleTabPanel);
    }

    /// <summary>
    /// 收集一二级属性值标签
    /// </summary>
    private void BindPropLabelEvent()
    {
        GameObject valueLabelItem;
        // Reads the ValueLabel of the first six and first eight children, in order, so child order
        // decides which label each enum index updates.
        Transform normalPropContainerTran = m_normalPropertyContainer.transform;

        for (int i = 0; i < m_basePropertyNameId.Length; ++i)
        {
            valueLabelItem = normalPropContainerTran.GetChild(i).gameObject;
            m_lstNormalPropertyValueLabel.Add(valueLabelItem.transform.Find("ValueLabel").GetComponent<UILabel>());
            // Renaming each row to its index lets the click handlers recover the row with
            // int.Parse(vGo.name).
            valueLabelItem.name = i.ToString();
        }

        for (int i = 0; i < m_advancePropertyNameId.Length; ++i)
        {
            valueLabelItem = m_advanceGridContainerTr.GetChild(i).gameObject;
            m_lstAdvPropertyValueLabel.Add(valueLabelItem.transform.Find("ValueLabel").GetComponent<UILabel>());
            valueLabelItem.name = i.ToString();
        }
    }

    private void NormalPropertyLabelOnClick(GameObject vGo)
    {
        if (vGo == null) return;

        // The row name set by BindPropLabelEvent is the index into m_basePropertyNameId.
        int index = int.Parse(vGo.name);

        // Example: row "2" has name id 31, so the description is entry 20031. A missing entry
        // shows nothing.
        FB_StrDictionary descStr = FB_StrDictionaryProvider.Instance.GetDataById(m_basePropertyNameId[index] + PROPERTY_DESC_STR_DICT_ID_STA);
        if (descStr == null) return;

        var msg = descStr.StrDictionary;

        ShowTips(vGo, msg, index);
    }

    private void ShowTips(GameObject go, string strMsg, int Index)
    {
        // The x offset depends on the row's collider width and on even or odd index: width 200
        // gives 135 for even rows and -340 for odd rows.
        int iWidth = (int)go.transform.GetComponent<BoxCollider>().size.x;
        var iChange = iWidth - 65;
        if (Index % 2 == 0)
            iChange = iWidth - 65;
        else
            iChange = -iWidth - 140;

        ShowProperDescTips(go, strMsg, new Vector3(iChange, 0, 0));
    }

    private void AdvancedPropertyLabelOnClick(GameObject vGo)
    {
        if (vGo == null) return;

        int index = int.Parse(vGo.name);

        FB_StrDictionary descStr = FB_StrDictionaryProvider.Instance.GetDataById(m_advancePropertyNameId[index] + PROPERTY_DESC_STR_DICT_ID_STA);
        if (descStr == null) return;

        var msg = descStr.StrDictionary;

        ShowTips(vGo, msg, index);
    }

    private void ShowProperDescTips(GameObject go, string msg, Vector3 offset)
    {
        Transform parent = go.transform.parent.transform;
        UIRoot root = UIRoot.list[0];
        go.transform.parent = root.transform;
        go.transform.parent = parent;
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public void Close()
    {
        // ChangeShader handlers run before the panel closes; this panel's handler hides the model
        // texture and the combat effect point.
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);
        UIManager.CloseUI(EUIType.MainPropertyPanel);
    }

    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        Close();
    }

    public bool IsOnShow
    {
        get
        {
            // True only while the main stats panel itself is active, so it is false on the other
            // tabs.
            return m_mainPlanel.activeSelf;
        }
    }

    public void UseBtnOnClick()
    {
    }

    private void SetNormalProperties()
    {
        // Attack type 0 names the attack row with id 1 and any other value with id 2. Both
        // branches show PMAttack, so only the row's name differs.
        if(m_RoleBaseAttr.AttackType == 0)
        {
            ///物理攻击
            m_basePropertyNameId[1] = 1;
            UpdateNormalPropertyLine(eNormalPropIndex.NP_Attack, m_roleAttrData.PMAttack);
        }
        else
        {
            ///魔法攻击
            m_basePropertyNameId[1] = 2;
            UpdateNormalPropertyLine(eNormalPropIndex.NP_Attack, m_roleAttrData.PMAttack);
        }
        UILabel vDescLabel;

        Transform normalPropContainerTran = m_normalPropertyContainer.transform;
        // Name labels are rewritten on each refresh so the attack-row name follows the current
        // attack type.
        for (var i = 0; i < m_basePropertyNameId.Length; ++i)
        {
            vDescLabel = normalPropContainerTran.GetChild(i).Find("NameLabel").gameObject.GetComponent<UILabel>();
            vDescLabel.text = StrDictionary.GetClientDictionaryString(m_basePropertyNameId[i]);
            AdjustLabelXSpace(vDescLabel);
        }

        UpdateNormalPropertyLine(eNormalPropIndex.NP_Defence, m_roleAttrData.PMDefence);

        UpdateNormalPropertyLine(eNormalPropIndex.NP_HpMax, m_roleAttrData.MaxHP);

        UpdateNormalPropertyLine(eNormalPropIndex.NP_Critical, m_roleAttrData.Critical);

        UpdateNormalPropertyLine(eNormalPropIndex.NP_Hit, m_roleAttrData.Hit);

        UpdateNormalPropertyLine(eNormalPropIndex.NP_Miss, m_roleAttrData.Miss);
    }

    public void UpdateNormalPropertyLine(eNormalPropIndex propertyIndex, long value)
    {
        // The EPropertyType passed to GetAttrValueTxt sets how the value is formatted; any index
        // not listed falls back to MAXHP.
        EPropertyType eType = EPropertyType.MAXHP;
        switch (propertyIndex)
        {
            case eNormalPropIndex.NP_Attack:
                // 如果是物理 (魔法是2)
                eType = EPropertyType.PHY_ATTACK;
                break;
            case eNormalPropIndex.NP_Defence:
                eType = EPropertyType.DMAGIATK;
                break;
            case eNormalPropIndex.NP_HpMax:
                eType = EPropertyType.MAXHP;
                break;
            case eNormalPropIndex.NP_Critical:
                eType = EPropertyType.SUBSHOOTRATE;
                break;
            case eNormalPropIndex.NP_Hit:
                eType = EPropertyType.SHOOTVALUE;
                break;
            case eNormalPropIndex.NP_Miss:
                eType = EPropertyType.MISSVALUE;
                break;

        }
        // The six enum values match the six collected labels, so this index stays in range.
        m_lstNormalPropertyValueLabel[(int)propertyIndex].text = UIManager.GetAttrValueTxt(value, eType);
    }


    private void SetAdvancePropertyNames()
    {
        Transform advPropertyGridTran = m_advanceGridContainerTr;
        UILabel vDescLabel;
        // Runs once from Init; the advanced names don't change afterwards.
        for (int gridIndex = 0; gridIndex < m_advancePropertyNameId.Length; ++gridIndex)
        {
            vDescLabel = advPropertyGridTran.GetChild(gridIndex).Find("NameLabel").gameObject.GetComponent<UILabel>();
            vDescLabel.text = StrDictionary.GetClientDictionaryString(m_advancePropertyNameId[gridIndex]);

            AdjustLabelXSpace(vDescLabel);
        }
    }

    public void SetAdvancedProperties()
    {
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_AttackSpeed, (int)m_roleAttrData.AttackSpeed);
        // MoveSpeed is scaled by 20 and truncated before display, so 5.5 shows as 110.
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_MoveSpeed, (int)(m_playerDataPool.MainPlayerBaseAttr.MoveSpeed * 20f));
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_ElemAttack, m_roleAttrData.ElemAttack);
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_ElemDefence, m_roleAttrData.ElemDefence);
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_DamageIncPercent, m_roleAttrData.GetDamageIncPercent());
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_PMDamageDecPercent, m_roleAttrData.GetPMDamageDecPercent());
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_CritDamInc, m_roleAttrData.CritDamInc);
        UpdateAdvancedPropertyLine(eAdvancedPropIndex.ADP_CritDamDec, m_roleAttrData.CritDamDec);
    }

    public void UpdateAdvancedPropertyLine(eAdvancedPropIndex adPropertyIndex, int value)
    {
        // Index values outside the eight cases, such as the Xing* entries, keep the ADD_SUCKHP
        // default.
        EPropertyType eType = EPropertyType.ADD_SUCKHP;
        switch (adPropertyIndex)
        {
            case eAdvancedPropIndex.ADP_AttackSpeed:
                eType = EPropertyType.ATTACKSPEED; ;
                break;
            case eAdvancedPropIndex.ADP_CritDamDec:
                eType = EPropertyType.SUBSHOOTDEMAGE;
                break;
            case eAdvancedPropIndex.ADP_CritDamInc:
                eType = EPropertyType.ADD_SHOOTDEMAGE;
                break;
            case eAdvancedPropIndex.ADP_DamageIncPercent:
                eType = EPropertyType.ADDDEMAGERATE;
                break;
            case eAdvancedPropIndex.ADP_ElemAttack:
                eType = EPropertyType.DEMAGEABSORB;
                break;
            case eAdvancedPropIndex.ADP_ElemDefence:
                eType = EPropertyType.DEMAGETRANS;
                break;
            case eAdvancedPropIndex.ADP_MoveSpeed:
                eType = EPropertyType.MOVESPEED;
                break;
            case eAdvancedPropIndex.ADP_PMDamageDecPercent:
                eType = EPropertyType.SUBDEMAGERATE;
                break;
        }

        // Only the eight collected labels can be set; indices 8 and above are silently skipped.
        if (adPropertyIndex >= 0 && (int)adPropertyIndex < m_lstAdvPropertyValueLabel.Count)
        {
            m_lstAdvPropertyValueLabel[(int)adPropertyIndex].text = UIManager.GetAttrValueTxt(value, eType);
        }
    }
    /// <summary>
    /// 字少的话，调整label控件的间距关系
    /// </summary>
    /// <param name="vLabel"></param>
    private void AdjustLabelXSpace(UILabel vLabel)
    {
        // Two-character names get spacing 36 and three-character names 10. Other lengths keep the
        // spacing they already have.
        if (vLabel.text.Length == 2)
            vLabel.floatSpacingX = 36;
        else if (vLabel.text.Length == 3)
            vLabel.floatSpacingX = 10;
    }

    private void SetActiveContentTab(MainProperUITabType tabIndex)
    {
        // HonorData also records the tab, so other code reading MainProperUICurTabIndex sees the
        // switch.
        m_currentTabIndex = tabIndex;
        GameManager.gameManager.PlayerDataPool.HonorData.MainProperUICurTabIndex = tabIndex;
        switch (tabIndex)
        {
            case MainProperUITabType.MainPropertyTab:
                // Refreshes all stats and the bar first, then shows the panel.
                UpdateProperties();
                // ---- 激活主属性第二级属性栏 ----
                m_mainPlanel.SetActive(true);
                UpdateBlessingBtn();
                UpdateBlessingRed();
                // ---- 关闭成就第三级属性栏 ----
                m_achievementTabPanel.SetActive(false);
                // ---- 关闭称号属性第三等级栏 ----
                m_titleTabPanel.SetActive(false);
                //关闭拘魂
                m_JuHunPanel.SetActive(false);
                //关闭灵宝
                m_LingBaoPanel.SetActive(false);
                // Rebuilds or updates the displayed model each time the main tab is entered.
                CreatFakeObject();
                // Caches the tab code for the next open: 0 here, 1 achievement, 2 title, 4 JuHun
                // and 5 LingBao. Start reads the code back from the units digit.
                UIManager.AddCacheUIInfo(0);
                break;

            // 激活成就第二级属性栏
            case MainProperUITabType.AchievementTab:
                m_mainPlanel.SetActive(false);
                m_achievementTabPanel.SetActive(true);
                m_titleTabPanel.SetActive(false);
                m_JuHunPanel.SetActive(false);
                m_LingBaoPanel.SetActive(false);
                // The achievement panel is re-initialised on each entry; the title tab only makes
                // sure its component exists.
                this.CheckAndAddComp<AchievementPanel>(m_achievementTabPanel).Init();
                UIManager.AddCacheUIInfo(1);
                break;

            //激活称号属性第二等级栏
            case MainProperUITabType.TitleTab:
                m_mainPlanel.SetActive(false);
                m_achievementTabPanel.SetActive(false);
                m_titleTabPanel.SetActive(true);
                m_JuHunPanel.SetActive(false);
                m_LingBaoPanel.SetActive(false);
                this.CheckAndAddComp<TitlePanel>(m_titleTabPanel);
                UIManager.AddCacheUIInfo(2);
                break;
            //激活拘魂
            case MainProperUITabType.JuHunTab:
                m_mainPlanel.SetActive(false);
                m_achievementTabPanel.SetActive(false);
                m_titleTabPanel.SetActive(false);
                m_JuHunPanel.SetActive(true);
                m_LingBaoPanel.SetActive(false);
                UIManager.AddCacheUIInfo(4);
                break;
            //激活灵宝
            case MainProperUITabType.LingBaoTab:
                m_mainPlanel.SetActive(false);
                m_achievementTabPanel.SetActive(false);
                m_titleTabPanel.SetActive(false);
                m_JuHunPanel.SetActive(false);
                m_LingBaoPanel.SetActive(true);
                UIManager.AddCacheUIInfo(5);
                break;
        }
        // The switch sound plays for every case, including a tab value that matches none of them.
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
    }

    public void SwitchMainPropertyTab()
    {
        // Switches only when the attribute page's current page has one of the five known tab
        // names. The target tab is fixed by this handler, not taken from that name.
        string tabName = RightTabAttributePage.curActivePage.gameObject.name;
        if (GetMainProperUITabType(tabName) == MainProperUITabType.InvalidTab)
            return;
        SetActiveContentTab(MainProperUITabType.MainPropertyTab);
    }

    public void SwitchAchievementTab()
    {
        string tabName = RightTabAttributePage.curActivePage.gameObject.name;
        if (GetMainProperUITabType(tabName) == MainProperUITabType.InvalidTab)
            return;
        SetActiveContentTab(MainProperUITabType.AchievementTab);
    }

    public void SwitchTitleTab()
    {
        string tabName = RightTabAttributePage.curActivePage.gameObject.name;
        if (GetMainProperUITabType(tabName) == MainProperUITabType.InvalidTab)
            return;
        SetActiveContentTab(MainProperUITabType.TitleTab);
    }

    // 拘魂
    public void SwitchJuHunTag()
    {
        string tabName = RightTabAttributePage.curActivePage.gameObject.name;
        if (GetMainProperUITabType(tabName) == MainProperUITabType.InvalidTab)
            return;
        SetActiveContentTab(MainProperUITabType.JuHunTab);
    }

    // 灵宝
    public void SwitchLingBaoTag()
    {
        string tabName = RightTabAttributePage.curActivePage.gameObject.name;
        if (GetMainProperUITabType(tabName) == MainProperUITabType.InvalidTab)
            return;
        SetActiveContentTab(MainProperUITabType.LingBaoTab);
    }

    private MainProperUITabType GetMainProperUITabType(string FB_Name)
    {
        // Maps a page object's name to its tab; any other name gives InvalidTab.
        switch (FB_Name)
        {
            case "MainPropertyTab":
                return MainProperUITabType.MainPropertyTab;
            case "AchievementTab":
                return MainProperUITabType.AchievementTab;
            case "TitleTab":
                return MainProperUITabType.TitleTab;
            case "JuHunTab":
                return MainProperUITabType.JuHunTab;
            case "LingBaoTab":
                return MainProperUITabType.LingBaoTab;
        }
        return MainProperUITabType.InvalidTab;
    }

    private void UpdateLevel(int nLevel)
    {
        StringBuilder sb = new StringBuilder();
        // Levels above 350 show the peak icon and count from 350: level 362 shows 12. The "lv."
        // prefix there is wrapped in NGUI colour markup.
        if (nLevel > 350)
        {
            m_dianFengIcon.gameObject.SetActive(true);
            sb.Append("[00000000]lv.[-]").Append(nLevel - 350);
        }
        else
        {
            m_dianFengIcon.gameObject.SetActive(false);
            sb.Append("lv.").Append(nLevel);
        }

        UIManager.SetLabel(m_levelLabel, sb.ToString());

        // The world-level bonus depends on player level, so a level change refreshes it too.
        UpdateServerLevel();
    }

    private void ShowAchvRedPoint(bool isShow)
    {
        m_achvRedPoint.SetActive(isShow);
    }

    private void SwitchToAchievementPanel(int nAchvId)
    {
        // Stores the achievement to show and caches tab code 1 without switching, so the
        // achievement tab opens when this panel opens next.
        GameManager.gameManager.PlayerDataPool.HonorData.ToShowAchvId = nAchvId;
        UIManager.AddCacheUIInfo(1);
    }

    private void SwitchToAchievementPage(int nAchvId)
    {
        GameManager.gameManager.PlayerDataPool.HonorData.ToShowAchvId = nAchvId;
        // Unlike SwitchToAchievementPanel, this switches tabs now, through the tab button so the
        // tab strip follows.
        SwitchTab(MainProperUITabType.AchievementTab);
    }

    public void VitalityBtnOnClick()
    {
        UIManager.ShowUI(EUIType.KnapsackPanel);
    }

    public void OnAvatarBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001, 1f);
        Singleton<FittingManager>.Instance.ShowFittingUI();
    }

    public void TitleBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        // Pops the title wardrobe panel up, then initialises its content.
        UIAnimationUtil.AddPopUIAnimation(UIAnimationEnum.PopUpFromUp, m_titleWarePanel.gameObject);
        this.CheckAndAddComp<TitleWarePanel>(m_titleWarePanel).Init();
    }

    public TitleWarePanel GetTitleWarePanel()
    {
        return this.CheckAndAddComp<TitleWarePanel>(m_titleWarePanel);
    }
    public void ShowIntroBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        UIAnimationUtil.AddPopUIAnimation(UIAnimationEnum.PopUpFromUp, m_propertyIntrolPanel.gameObject);
        this.CheckAndAddComp<PropertyIntroPanel>(m_propertyIntrolPanel).Init();
    }

    public void ShowExpBlessingBtnOnClick()
    {
        UIManager.ShowUI(EUIType.ExpBlessWnd);
    }

    public void IntroCloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        // The panel is deactivated only in the close animation's callback, after the animation
        // ends.
        UIAnimationUtil.CommonCloseUI(m_propertyIntrolPanel.gameObject, IntroPanelCloseFinished);
    }

    private void IntroPanelCloseFinished()
    {
        m_propertyIntrolPanel.gameObject.SetActive(false);
    }

    public void ShowWorldLevelInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        // The tip texts are filled on each open, from dictionary entries 7019 and 7020.
        UIAnimationUtil.AddPopUIAnimation(UIAnimationEnum.ShowScaleCtrl, m_worldLevelInfoPanel);

        m_worldTips1Label.text = StrDictionary.GetClientDictionaryString(7019);
        m_worldTips2Label.text = StrDictionary.GetClientDictionaryString(7020);
    }

    public void WorldLevelInfoCloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        UIAnimationUtil.CommonCloseUI(m_worldLevelInfoPanel, OnTweenDisappearOver);
    }

    public void OnTweenDisappearOver()
    {
        m_worldLevelInfoPanel.SetActive(false);
    }

    private void TitleWarePanelCloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        UIAnimationUtil.CommonCloseUI(m_titleWarePanel, TitleWarePanelCloseFinished);
    }

    private void TitleWarePanelCloseFinished()
    {
        m_titleWarePanel.SetActive(false);
    }

    private void UpdateTitleRedPoint(bool bShow)
    {
        m_titleRedPoint.SetActive(bShow);
    }

    public override void OnEnable()
    {
        // Each registration here has a matching UnRegisterEvent in OnDisable. Any handler added
        // here also needs an entry there, or it stays registered after the panel is disabled.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateServerLevel, UpdateServerLevel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePlayerLevel, (System.Action<int>)UpdateLevel);
        CEventManager.Instance.RegisterEvent<eBigLevel>(EEventType.Event_UpdateMainPropertyPanelRealmLevel, UpdateRealmLevel);

        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AchievementTabShowRedPoint, ShowAchvRedPoint);

        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_UpdateMainPropertyExp, StartUpdateExp);
        CEventManager.Instance.RegisterEvent<eNormalPropIndex, long>(EEventType.Event_UpdateMainPropertyNormalPropertis, UpdateNormalPropertyLine);
        CEventManager.Instance.RegisterEvent<eAdvancedPropIndex, int>(EEventType.Event_UpdateMainPropertyAdvancedPropertis, UpdateAdvancedPropertyLine);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitchToAchievementPanel, SwitchToAchievementPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitchToAchievementPage, SwitchToAchievementPage);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateTitleRedPoint, UpdateTitleRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJuHunRedPoint, UpdateJuHunPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnChangeName, this.UpdateProperties);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLingBaoRedPoint, UpdateLingBaoRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_MainBlessingRed, UpdateBlessingRed);

        if (m_FakeObject != null)
        {
            m_FakeObject.ShowFakeObj();
        }

        // Removes any effect grouped under the combat effect name.
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_COMBAT);

        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, ChangeShader);

        // Red dots are recomputed on enable, since their events could not reach the panel while it
        // was disabled.
        UpdateJuHunPoint();
        UpdateLingBaoRedPoint();
        UpdatePeiShiRedPoint();

        // OnDisable removes the tick timer. If the bar was still short of its target, this
        // restarts the animation toward the saved target.
        if (m_curExp != m_tgtExp)
        {
            StartUpdateExp(m_tgtExp, m_maxExp);
        }
    }

    public override void OnDisable()
    {
        // Mirrors OnEnable's registrations one for one.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateServerLevel, UpdateServerLevel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePlayerLevel, (System.Action<int>)UpdateLevel);
        CEventManager.Instance.UnRegisterEvent<eBigLevel>(EEventType.Event_UpdateMainPropertyPanelRealmLevel, UpdateRealmLevel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AchievementTabShowRedPoint, ShowAchvRedPoint);

        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_UpdateMainPropertyExp, StartUpdateExp);
        CEventManager.Instance.UnRegisterEvent<eNormalPropIndex, long>(EEventType.Event_UpdateMainPropertyNormalPropertis, UpdateNormalPropertyLine);
        CEventManager.Instance.UnRegisterEvent<eAdvancedPropIndex, int>(EEventType.Event_UpdateMainPropertyAdvancedPropertis, UpdateAdvancedPropertyLine);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitchToAchievementPanel, SwitchToAchievementPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitchToAchievementPage, SwitchToAchievementPage);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateTitleRedPoint, UpdateTitleRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJuHunRedPoint, UpdateJuHunPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnChangeName, this.UpdateProperties);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLingBaoRedPoint, UpdateLingBaoRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MainBlessingRed, UpdateBlessingRed);


        // Removes the tick timer and clears the flag, so the next StartUpdateExp creates a fresh
        // one.
        if (m_isExpUpdateInvoked)
        {
            this.RemoveTimer(m_TimerId);
            m_isExpUpdateInvoked = false;
        }

        if (m_FakeObject != null)
        {
            // Passes false here; OnDestroy calls this method first, then hides the model again
            // with true.
            m_FakeObject.HideFakeObj(false);
        }

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, ChangeShader);

        // Clears effects by fixed group names, so effects created under those names by other code
        // are removed as well.
        EffectManager.Instance.RemoveByGroupName("BG_UI_lingqu_list_01");
        EffectManager.Instance.RemoveByGroupName("BG_UI_VIP_01");
        EffectManager.Instance.RemoveByGroupName("BG_UI_VIP_02");
        EffectManager.Instance.RemoveByGroupName("BG_UI_VIP_03");
        EffectManager.Instance.RemoveByGroupName("BG_UI_VIP_04");
        EffectManager.Instance.RemoveByGroupName("BG_UI_VIP_05");
    }

    private void ChangeShader()
    {
        // Hides the model texture and the combat effect point when Event_ChangeShader fires; Close
        // fires that event.
        m_TexFakeObj.gameObject.SetActive(false);
        m_combatEffectPoint.gameObject.SetActive(false);
    }

    void UpdateJuHunPoint()
    {
        // The JuHun and LingBao dots each follow a single check on their player data.
        m_JuHunRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.JuHunData.CanShowRedPoint());
    }

    void UpdateLingBaoRedPoint()
    {
        m_LingBaoRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.LingBaoData.CanShowLingBaoTabRedPoint());
    }

    public void OnChangeNameBtnClick()
    {
        // Opens the rename window and caches 10, whose tens digit makes Start open that window
        // again on a later open.
        UIManager.ShowUI(EUIType.PVPChange);
        UIManager.AddCacheUIInfo(10);
    }

    /// <summary>
    /// 更新祝福按钮
    /// </summary>
    private bool isBlessingOpen;
    private void UpdateBlessingBtn()
    {
        // When the Bless function bit is off, the bless button is hidden and the other button
        // moves to x 230. When on, the two buttons sit side by side at x 160 and 310.
        if( !BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,(int)EFunctionOpenType.Bless))
        {
            m_expBlessBtn.SetActive (false);
            m_ShowPropBtn.transform.localPosition = new Vector3( 230,-222,0);
            return;
        }
        m_expBlessBtn.SetActive (true);
        m_expBlessBtn.transform.localPosition = new Vector3( 160,-222,0);
        m_ShowPropBtn.transform.localPosition = new Vector3( 310,-222,0);
        // Only set to true here, so once true it stays true for this instance; UpdateBlessingRed
        // checks it.
        isBlessingOpen = true;
    }

    private void UpdateBlessingRed()
    {
        // The dot is shown if any of three item ids is in the backpack, or if the stored plus
        // current blessing experience reaches the level's requirement. It is forced off at the
        // maximum blessing level.
        bool isShow = false;
        if (isBlessingOpen )
        {
            FB_LevelSealAttr atrr = FB_LevelSealAttrProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.BlessingLevel);
            // With no config row for the current blessing level, the method returns early and both
            // dots keep their previous state.
            if (atrr == null)
                return;

            // Checks three consecutive item ids: this one and the next two.
            int itemId = 103000710;

            for (int i = 0; i < 3; i++)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) > 0)
                {
                    m_expBlessRedPoint.transform.localScale = Vector3.one;
                    isShow = true;
                }
                itemId++;
            } 

            // Example: 300 stored plus 250 current is 550, which meets a requirement of 500 and
            // shows the dot.
            if (GameManager.gameManager.PlayerDataPool.BlessingExp + GameManager.gameManager.PlayerDataPool.curBlessingExp >= atrr.Exp)
            {
                m_expBlessRedPoint.transform.localScale = Vector3.one;
                isShow = true;
            }
        }
        // The maximum-level check runs even when blessing is not open, and overrides both earlier
        // conditions.
        if(GameManager.gameManager.PlayerDataPool.BlessingLevel >= GameDefines.BlessingMax)
        {
            isShow = false;
        }
        if (!isShow)
        {
            // The bless button's dot is hidden by scaling it to zero, not by deactivating it.
            m_expBlessRedPoint.transform.localScale = Vector3.zero;
        }

        // The main tab's red dot follows the same result.
        MainPropertyRedPoint.SetActive(isShow);
    }

    public void TouXiangKuangBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        // The callback fires the init event with the accessory type after the window is shown.
        UIManager.ShowUI(EUIType.PeiShiWnd, (bSync, param) =>
        {
            CEventManager.Instance.FireEvent<EPeiShiType>(EEventType.Event_InitPeiShiPanel, EPeiShiType.TouXiangKuang);
        });
        // The assignment clears the shared GameManager flag and passes false, hiding this dot;
        // UpdatePeiShiRedPoint later sets both dots from the same flag.
        m_RedPoint_PeiShi2.SetActive(GameManager.PeiShiOpRedPoint = false);
    }

    public void QiPaoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundDefine.Switch_UI_Close, 1f);
        UIManager.ShowUI(EUIType.PeiShiWnd, (bSync, param) =>
        {
            CEventManager.Instance.FireEvent<EPeiShiType>(EEventType.Event_InitPeiShiPanel, EPeiShiType.QiPao);
        });
        m_RedPoint_PeiShi1.SetActive(GameManager.PeiShiOpRedPoint = false);
    }

    // 更新配饰红点
    public void UpdatePeiShiRedPoint()
    {
        // Both accessory dots mirror the one shared flag, so clearing it from either button hides
        // both on the next update.
        m_RedPoint_PeiShi1.SetActive(GameManager.PeiShiOpRedPoint);
        m_RedPoint_PeiShi2.SetActive(GameManager.PeiShiOpRedPoint);
    }
}
