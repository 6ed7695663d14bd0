/*
 * Fills the character panel's standard attribute labels from the player data pool and drives a
 * world-level info popup. Awake fetches the AttributeList, and InitInspector binds labels, objects
 * and sprites from it by fixed index. Start then writes every label through SetLabelNum and
 * SetLabel and sets the experience bar. The world-level popup is loaded on its button's first
 * click; the load callback parents it under AtrBagPanel, binds its labels in InitWorldLevelInfo
 * and shows it, while later clicks only refresh and reshow it. UpdateServerLevel builds the text
 * that ShowWorldLevelInfoShow copies into the popup labels.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;
using Shark;

//标准属性
public class StandardAttributeLogic : ComponentBase
{
    //属性数据
    private AttributeList mAttributeLst;

    //要显示的数据的Label
    UILabel playerName;     //玩家名
    UILabel levelNum;       //等级数量
    UILabel guildName;      //帮派名
    UILabel currExp;        //当前经验
    UILabel expLmt;         //最大经验
    UISlider expSlider;     //经验条
    UILabel hpNum;          //生命数量
    GameObject hpNumObj;

    UILabel atk;            //攻击力
    UILabel atkLabel;       //攻击描述文本
    GameObject atkObj;
    UILabel def;            //防御力
    GameObject defObj;

    UILabel critNum;        //暴击
    GameObject critNumObj;
    UILabel hitNum;         //命中
    GameObject hitNumObj;
    UILabel dodgeNum;       //闪避
    GameObject dodgeNumObj;
    UILabel playerMenpai;   //玩家门派
    GameObject m_worldLevelInfoPanel;       //"世界经验"界面
    GameObject m_worldLevelInfoPanelPrefab;       //"世界经验"预制体
    UILabel m_worldLevelLabel;              //世界等级数量
    UILabel m_expPercentLabel;              //世界加成数量
    //标签
    UILabel m_worldTips1Label;              //世界等级标签
    UILabel m_worldTips2Label;              //世界加成标签
    UILabel m_worldTips3Label;              //世界加成百分比的标签

    UISlider slider;
    private UISprite m_ChaoFanIcon;

    private UISprite m_jingJieSprite;   //境界icon;
    private GameObject EquipExp;
    private  UISprite expBg;//经验条

    UISprite m_MenPaiIcon;  //门派图标

    GameObject AtrBagPanel;

    /// <summary>
    /// Sub-panel ids already attached; guards the asynchronous popup load so a second delivery of
    /// panel 611 is recycled instead of being attached twice.
    /// </summary>
    List<int> m_AlreadyLoadElement;
    private string m_worldLevelTitleName;

    private GameObject effect;

    /// <summary>
    /// Filled by UpdateServerLevel and copied into the popup labels by ShowWorldLevelInfoShow, so
    /// they stay empty until the first refresh.
    /// </summary>
    private string m_worldLevelLabelString = "";
    private string m_expPercentLabelSting = "";

    /// <summary>
    /// 门派图标数组
    /// </summary>
    private string[] m_professionIcons = new string[]
        {"New_team_profession_01" , "New_team_profession_02" , "New_team_profession_03" , "New_team_profession_04"};

    //标准属性标签类型，包括等级、姓名、帮派等
    enum StandardLabelType
    {
        /// <summary>
        /// Values start at 1 because SetLabelNum casts label index i to i + 1, so the order here
        /// must match the order of mAttributeLst.m_lstLabel.
        /// </summary>
        PlayerName = 1,
        LevelNum = 2,
        GuildName = 3,
        CurrExp = 4,
        ExpLmt = 5,
        HPNum = 6,
        ATK = 7,
        DEF = 8,
        CritNum = 9,
        HitNum = 10,
        DodgeNum = 11,
        Menpai = 12,
    };
    string m_Wu;

    //初始化Inspector
    void InitInspector()
    {
        // Fallback text for the guild label when the player has no guild name.
        m_Wu = StrDictionary.GetClientDictionaryString(1662020);
        //将玩家姓名、等级、帮派名字等数据存储在属性中，负责显示等操作
        playerName = mAttributeLst.m_lstLabel[0];
        levelNum = mAttributeLst.m_lstLabel[1];
        guildName = mAttributeLst.m_lstLabel[2];
        currExp = mAttributeLst.m_lstLabel[3];
        expLmt = mAttributeLst.m_lstLabel[4];
        hpNum = mAttributeLst.m_lstLabel[5];
        atk = mAttributeLst.m_lstLabel[6];
        def = mAttributeLst.m_lstLabel[7];
        critNum = mAttributeLst.m_lstLabel[8];
        hitNum = mAttributeLst.m_lstLabel[9];
        dodgeNum = mAttributeLst.m_lstLabel[10];
        playerMenpai = mAttributeLst.m_lstLabel[11];

        slider = mAttributeLst.m_lstGameObj[0].GetComponent<UISlider>();
        atkLabel = mAttributeLst.m_lstGameObj[14].GetComponent<UILabel>();

        hpNumObj = mAttributeLst.m_lstGameObj[7];
        atkObj = mAttributeLst.m_lstGameObj[8];
        defObj = mAttributeLst.m_lstGameObj[9];
        critNumObj = mAttributeLst.m_lstGameObj[10];
        hitNumObj = mAttributeLst.m_lstGameObj[11];
        dodgeNumObj = mAttributeLst.m_lstGameObj[12];
        EquipExp = mAttributeLst.m_lstGameObj[13];
        effect = mAttributeLst.m_lstGameObj[15];

        m_ChaoFanIcon = mAttributeLst.m_lstSprite[0];

        m_jingJieSprite = mAttributeLst.m_lstSprite[1];
        expBg = mAttributeLst.m_lstSprite[2];
        m_MenPaiIcon = mAttributeLst.m_lstSprite[3];

        UIEventListener.VoidDelegate onChange = new UIEventListener.VoidDelegate(this.OnChangeNameBtnClick);
        // Slot 16 opens the rename UI and slot 17 opens the world-level popup.
        UIEventListener.Get(mAttributeLst.m_lstGameObj[16]).onClick = onChange;

        //将“世界经验”界面的传送按钮添加点击事件
        UIEventListener.VoidDelegate onShowWorldLevelInfo = new UIEventListener.VoidDelegate(this.ShowWorldLevelInfoBtnOnClick);
        UIEventListener.Get(mAttributeLst.m_lstGameObj[17]).onClick = onShowWorldLevelInfo;
        AtrBagPanel = mAttributeLst.m_lstGameObj[19];
        m_worldLevelTitleName = StrDictionary.GetClientDictionaryString(2010122);
    }

    /// <summary>
    /// 开始前调用
    /// </summary>
    public override void Awake()
    {
        mAttributeLst = GetAttrList();

        // Created before the null check so that OnDestroy can clear it even when initialisation
        // stops early.
        m_AlreadyLoadElement = new List<int>();
        //非空判断
        if (mAttributeLst == null)
        {
            LogModule.ErrorLog("faild to get attribute list:" + gameObject.name);
            // Returning here leaves every widget field unset, and Start is not run, so no label is
            // written.
            return;
        }

        InitInspector();
        // The over-level icon starts hidden; SetLabel turns it on only when the level exceeds 350.
        m_ChaoFanIcon.gameObject.SetActive(false);

        // Start and OnEnable are invoked directly, so the labels are filled as soon as the
        // component wakes.
        Start();

        OnEnable();
    }

    //初始化标准属性
    private void Start()
    {
        SetLabelNum(); //设置标签

        // The level cap comes from the level-experience row whose id is 10000 plus the level, the
        // same lookup the ExpLmt label uses; level 50 reads row 10050.
        SetExpSlider(GameManager.gameManager.PlayerDataPool.AttrData.CurExp, FB_LevelExpProvider.Instance.GetDataById(10000 + GameManager.gameManager.PlayerDataPool.AttrData.Level).Exp); //升级经验
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    public override void OnDestroy()
    {
        m_AlreadyLoadElement.Clear();

        OnDisable();
    }

    //设置标签
    void SetLabelNum()
    {
        // Label i is treated as type i + 1, so index 0 becomes PlayerName and index 11 Menpai; a
        // label past index 11 matches no case and is blanked with an error log.
        for (int i = 0; i < mAttributeLst.m_lstLabel.Count; i++)
        {
            SetLabel(mAttributeLst.m_lstLabel[i], (StandardLabelType)(i + 1)); //递增次序设置标签
        }
    }

    /// <summary>
    /// 更新大境界
    /// </summary>
    public void UpdateJingJie(Shark.eBigLevel RealmLevel = eBigLevel.C)
    {
        // Does nothing if no realm sprite was bound; otherwise the sprite is made visible and its
        // image is chosen from the realm level.
        if (m_jingJieSprite == null)
            return;
        if (!m_jingJieSprite.gameObject.activeSelf)
        {
            m_jingJieSprite.gameObject.SetActive(true);
        }
        m_jingJieSprite.spriteName = UITool.GetJingJieSprite((int)RealmLevel);
    }

    //设置标签
    private void SetLabel(UILabel lbl, StandardLabelType type)
    {
        string s = string.Empty;
        RoleAttrData data = GameManager.gameManager.PlayerDataPool.AttrData;
        switch (type)
        {
            case StandardLabelType.PlayerName: //玩家名
                s = ObjManager.Instance.MainPlayer.BaseAttr.RoleName;
                // The name case also refreshes the realm icon, so the icon only updates when the
                // name label is written.
                RealmData RealmData = GameManager.gameManager.PlayerDataPool.RealmData;
                UpdateJingJie(RealmData.BigLevel);
                break;
            case StandardLabelType.LevelNum:  //玩家等级
                int Level = data.Level; //大于转职等级显示为D*
                // Levels above 350 are shown minus 350, with the extra icon on and the label
                // shifted right. For level 360 the text gets 10 and x moves from 31 to 67. Nothing
                // here hides the icon again.
                int ChaoFanVal = 350;
                lbl.transform.localPosition = new Vector3(31, 1, 0);
                if (data.Level > ChaoFanVal)
                {
                    Level = data.Level - ChaoFanVal;
                    m_ChaoFanIcon.gameObject.SetActive(true);
                    lbl.transform.localPosition = new Vector3(67, 1, 0);
                }
                s = string.Format("{0}", Level);
                break;
            case StandardLabelType.Menpai://玩家门派
                int menpai = ObjManager.Instance.MainPlayer.MenPai;
                // The job row id is the change-job level plus the menpai value; for menpai 20 and
                // change-job level 2 the row id is 22.
                int changJobLevel = (ObjManager.Instance.MainPlayer.BaseAttr.ChangeJobLevel + menpai);
                FB_ChangeJobBase menpaiName = FB_ChangeJobBaseProvider.Instance.GetDataById(changJobLevel);
                s = menpaiName.MenPaiName;
                m_MenPaiIcon.spriteName = m_professionIcons[menpai / 10 - 1];
                break;
            case StandardLabelType.GuildName: //帮派名
                string guildName = GameManager.gameManager.PlayerDataPool.GuildName;
                // A null or empty guild name falls back to the dictionary text loaded in
                // InitInspector.
                if (guildName != null && !guildName.Equals(""))
                    s = guildName;
                else
                    s = m_Wu;
                break;
            case StandardLabelType.CurrExp: //当前经验
                s = Utils.GetExpString(data.CurExp);
                break;
            case StandardLabelType.ExpLmt: //最大经验
                FB_LevelExp fbExpLimit = FB_LevelExpProvider.Instance.GetDataById(10000 + data.Level);
                s = Utils.GetExpString(fbExpLimit.Exp);
                break;

            case StandardLabelType.HPNum: //生命数量
                s = UIManager.GetAttrValueTxt(data.MaxHP, EPropertyType.MaxHP);
                SetPropertyIntroInfo(EPropertyType.MaxHP, hpNumObj, false);
                break;
            case StandardLabelType.ATK: //攻击力
                int mainPlayer_menpai = ObjManager.GetInstance().MainPlayer.MenPai;
                // The attack caption and intro use PMAttack for menpai 10 and 30 and MMAttack for
                // 20 and 40, and the shown value is read from data.PMAttack in every branch; any
                // other menpai leaves s empty.
                switch (mainPlayer_menpai)
                {
                    case 10:
                        atkLabel.text = UIManager.GetAttrNameById((int)EPropertyType.PMAttack) + "：";
                        s = UIManager.GetAttrValueTxt(data.PMAttack, EPropertyType.PMAttack);
                        SetPropertyIntroInfo(EPropertyType.PMAttack, atkObj, false);
                        break;
                    case 20:
                        atkLabel.text = UIManager.GetAttrNameById((int)EPropertyType.MMAttack) + "：";
                        s = UIManager.GetAttrValueTxt(data.PMAttack, EPropertyType.MMAttack);
                        SetPropertyIntroInfo(EPropertyType.MMAttack, atkObj, false);
                        break;
                    case 30:
                        atkLabel.text = UIManager.GetAttrNameById((int)EPropertyType.PMAttack) + "：";
                        s = UIManager.GetAttrValueTxt(data.PMAttack, EPropertyType.PMAttack);
                        SetPropertyIntroInfo(EPropertyType.PMAttack, atkObj, false);
                        break;
                    case 40:
                        atkLabel.text = UIManager.GetAttrNameById((int)EPropertyType.MMAttack) + "：";
                        s = UIManager.GetAttrValueTxt(data.PMAttack, EPropertyType.MMAttack);
                        SetPropertyIntroInfo(EPropertyType.MMAttack, atkObj, false);
                        break;
                }

                break;
            case StandardLabelType.DEF: //防御力
                s = UIManager.GetAttrValueTxt(data.PMDefence, EPropertyType.PMDef);
                SetPropertyIntroInfo(EPropertyType.PMDef, defObj, false);
                break;
            case StandardLabelType.CritNum: //暴击
                s = UIManager.GetAttrValueTxt(data.Critical, EPropertyType.Crit);
                SetPropertyIntroInfo(EPropertyType.Crit, critNumObj, false);
                break;
            case StandardLabelType.HitNum: //命中
                s = UIManager.GetAttrValueTxt(data.Hit, EPropertyType.Hit);
                SetPropertyIntroInfo(EPropertyType.Hit, hitNumObj, false);
                break;
            case StandardLabelType.DodgeNum: //闪避
                s = UIManager.GetAttrValueTxt(data.Miss, EPropertyType.Miss);
                SetPropertyIntroInfo(EPropertyType.Miss, dodgeNumObj, false);
                break;
        }
        // An empty result is logged but still written, so the label is blanked rather than keeping
        // its old text.
        if (string.IsNullOrEmpty(s) == true)
        {
            LogModule.ErrorLog("拿不到人物屬性，請檢查代碼,StandardAttributeLogic.cs:" + type.ToString());
        }
        lbl.text = s;
        if (type == StandardLabelType.LevelNum)
        {
            // The level label's final text is the dictionary format with the computed level as its
            // argument, replacing the plain number set just above.
            lbl.text = StrDictionary.GetClientDictionaryString(1672035, s);
        }
    }

    //设置经验条
    void SetExpSlider(long nowExp, long expLmt)
    {
        // Zero experience over a zero limit gives 0/0 = NaN, which becomes an empty bar; 500 of
        // 2000 gives 0.25.
        float ratio = (float)nowExp / (float)expLmt;

        if (float.IsNaN(ratio))
        {
            ratio = 0.0f;
        }

        slider.value = ratio;
    }

    public void OnProgressBarValueChange()
    {
        // Places the effect along the bar at x = minWidth + value × (width − minWidth); with width
        // 300, minWidth 20 and value 0.5 the effect sits at x 160.
        Vector3 temp = EquipExp.GetComponent<UIProgressBar>().value *(new Vector3(expBg.width - expBg.minWidth, 0, 0)) + new Vector3(expBg.minWidth, 0, 0) ;
        effect.transform.localPosition = temp;
    }

    /// <summary>
    /// 加载“世界等级”界面回调
    /// </summary>
    public void LoadWorldLevelInfoPanelOverBackCall(GameObject resItem, object param1)
    {
        // 611 is the sub-panel id requested in ShowWorldLevelInfoBtnOnClick; a duplicate delivery,
        // or one arriving without a parent panel, is handed back to the asset bundle manager.
        if (m_AlreadyLoadElement.Contains(611) || AtrBagPanel == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }
        m_AlreadyLoadElement.Add(611);

        this.m_worldLevelInfoPanel = resItem;

        Transform item = m_worldLevelInfoPanel.transform;

        item.parent = AtrBagPanel.transform;

        // Local transform is reset after reparenting so the panel sits at the parent's origin with
        // unit scale and no rotation.
        item.localPosition = Vector3.zero;
        item.localScale = Vector3.one;
        item.localRotation = Quaternion.identity;

        InitWorldLevelInfo();
    }

    /// <summary>
    /// 展示“世界等级”界面
    /// </summary>
    public void ShowWorldLevelInfoShow()
    {
        UIAnimationUtil.AddPopUIAnimation(2, m_worldLevelInfoPanel);

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // The cached strings are refreshed before they are copied into the labels.
        UpdateServerLevel();
        m_worldLevelLabel.text = m_worldLevelLabelString;

        m_expPercentLabel.text = m_expPercentLabelSting;
    }

    /// <summary>
    /// 初始化“世界等级”界面
    /// </summary>
    void InitWorldLevelInfo()
    {
        // The loaded popup prefab must contain these child paths for the labels and buttons to
        // bind.
        m_worldLevelLabel = m_worldLevelInfoPanel.transform.Find("MessageBg/Tips3/Label").GetComponent<UILabel>();
        m_expPercentLabel = m_worldLevelInfoPanel.transform.Find("MessageBg/Tips4/Label").GetComponent<UILabel>();


        m_worldTips1Label = m_worldLevelInfoPanel.transform.Find("MessageBg/Tips1").GetComponent<UILabel>();
        m_worldTips1Label.text = StrDictionary.GetClientDictionaryString(7019);
        m_worldTips2Label = m_worldLevelInfoPanel.transform.Find("MessageBg/Tips2").GetComponent<UILabel>();
        m_worldTips2Label.text = StrDictionary.GetClientDictionaryString(7020);
        m_worldTips3Label = m_worldLevelInfoPanel.transform.Find("MessageBg/Tips4/Label/ServerLevelTip").GetComponent<UILabel>();

        m_worldLevelInfoPanel.transform.Find("UICommonTitle4/Name").GetComponent<UILabel>().text = m_worldLevelTitleName;

        UIEventListener.VoidDelegate onCloseList = new UIEventListener.VoidDelegate(this.WorldLevelInfoCloseBtnOnClick);
        UIEventListener.Get(m_worldLevelInfoPanel.transform.Find("UICommonTitle4/Close").gameObject).onClick = onCloseList;
        UIEventListener.Get(m_worldLevelInfoPanel.transform.Find("ConfirmBtn").gameObject).onClick = onCloseList;

        // The first load ends by showing the popup, so the click that started the load also
        // displays it.
        ShowWorldLevelInfoShow();
    }

    /// <summary>
    /// 展示“世界等级”界面按钮
    /// </summary>
    public void ShowWorldLevelInfoBtnOnClick(GameObject go)
    {
        // Until the callback stores the panel, each click requests a new load; the 611 entry in
        // m_AlreadyLoadElement recycles any extra copies.
        if (m_worldLevelInfoPanel == null)
        {
            UIManager.LoadUISubPanel(611, LoadWorldLevelInfoPanelOverBackCall);
        }
        else
        {
            ShowWorldLevelInfoShow();
        }
    }

    /// <summary>
    /// 关闭“世界等级”界面按钮
    /// </summary>
    public void WorldLevelInfoCloseBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIAnimationUtil.CommonCloseUI(m_worldLevelInfoPanel, OnTweenDisappearOver);
        m_worldLevelInfoPanel.SetActive(false);
    }

    public void OnChangeNameBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.ShowUI(351);

        UIManager.AddCacheUIInfo(10);
    }

    public void OnTweenDisappearOver()
    {
        m_worldLevelInfoPanel.SetActive(false);
    }

    /// <summary>
    /// 设置属性介绍信息
    /// </summary>
    private void SetPropertyIntroInfo(Shark.EPropertyType id, GameObject obj, bool isOtherPlayer = false)
    {
        // Attribute types with no intro row leave the object untouched; otherwise an intro
        // component is ensured on the object and initialised with the row.
        Shark.FB_PropertyIntro prop = FB_PropertyIntroProvider.Instance.GetDataById((int)id);

        if (prop != null)
        {
            PropertyIntroItem item = CheckAndAddComp<PropertyIntroItem>(obj);
            item.Init(prop, isOtherPlayer);
        }
    }

    /// <summary>
    /// 更新“服务器等级”
    /// </summary>
    public void UpdateServerLevel()
    {
        int serverLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
        int playerLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;

        // The world level text is the server level followed by the Utils.Ji suffix.
        m_worldLevelLabelString = (new StringBuilder().Append(serverLevel).Append(Utils.Ji)).ToString();

        int expRate = 0;
        // The extra experience rate is only queried once the server level reaches 150 and the
        // player level reaches 110; otherwise 0% is shown.
        if (serverLevel >= 150 && playerLevel >= 110)
        {
                GameManager.gameManager.PlayerDataPool.GetExtraExpRate(playerLevel, ref expRate);
        }

        // The rate is divided by 100 in integer arithmetic, so 2550 shows as 25%.
        m_expPercentLabelSting = (new StringBuilder()).Append(expRate / 100).Append("%").ToString();

        // Below level 110 the third tip previews the rate the player would get at 110, and is
        // shown only when that rate is positive; at 110 or above the tip is hidden.
        if(playerLevel < 110)
        {
            int nextExpRate = 0;
            GameManager.gameManager.PlayerDataPool.GetExtraExpRate(110, ref nextExpRate);
            if(nextExpRate > 0)
            {
                if(m_worldTips3Label != null)
                {
                    m_worldTips3Label.gameObject.SetActive(true);
                }
                UIManager.SetLabel(m_worldTips3Label, StrDictionary.GetClientDictionaryString(7021, nextExpRate / 100));
            }
        }
        else
        {
            if(m_worldTips3Label != null)
            {
                m_worldTips3Label.gameObject.SetActive(false);
            }
        }
    }
}
