/*
 * Shows the player's blood level with its attack, HP and defence, the gains at the next level, a
 * combat power figure, an experience bar, the skill list and a preview model for each blood form,
 * and lets the player decompose three kinds of culture items. Awake binds the prefab's objects in
 * InitAttr, calls OnEnable to register the two blood events, and builds the view through
 * InitAllLevelUpPanel, which reads BloodData from the player data pool. Pressing decompose copies
 * the current experience and level into both the Now and Old fields, sends CG_BloodDecompose_Ask
 * and plays the item effects. The level-up event later reloads only the Now fields, and Update
 * then animates the bar from OldExp/OldLevel up to NowExp/NowLevel, wrapping at a full bar and
 * playing the level-up effects. CurShowId holds the blood form being previewed and is moved by the
 * left and right buttons.
 */
using Common;
using System.Collections;
using UnityEngine;
using Games.GlobeDefine;
using Games.Item;
using Games.Blood;
using Shark;
using System.Collections.Generic;
using System.Text;

public class BloodLevelUpPanel : ComponentBase
{
    /// <summary>
    /// 血脉升级特效
    /// </summary>
    const string EFFECT_NAME_JinDuTiao = "WSUIeffect/WS_UI_jindutiao_04_POP";

    /// <summary>
    /// Level cap. At or above it the bar is full, the experience text becomes a dictionary string,
    /// the level-up button is swapped for its grey version and OnClickLevelUp will not open the
    /// decompose view.
    /// </summary>
    public const int BloodMaxLvl = 200;

    /// <summary>
    /// One flag per entry of ItemId, set by InitFenJie to whether the backpack holds any of that
    /// item; InitItemEff plays the decompose effect only on slots whose flag is true.
    /// </summary>
    bool[] ItemNum = new bool[3];

    /// <summary>
    /// The initial value is replaced in Awake by the result of
    /// Utils.GetBitNumOfItemShowTypeList(2201), which InitFenJie then passes to ChangeItem for all
    /// three item slots.
    /// </summary>
    int m_bloodCultureItemlBitNum = 1048575;

    /// <summary>
    /// Four anchors taken from object list entries 1 to 4 in InitAttr; PlayAttrEff spawns one
    /// attribute effect on each, so its loop bound must match this length.
    /// </summary>
    GameObject[] m_AttrEff;

    /// <summary>
    /// Item特效Root节点
    /// </summary>
    GameObject[] m_EffItem; 

    #region 界面和预设

    GameObject FenJie;

    GameObject m_DeBtn;                                                          //可分解按钮

    GameObject m_NoDeBtn;                                                        //不可分解

    UIItemCtrl FJItem1;

    UIItemCtrl FJItem2;

    UIItemCtrl FJItem3;

    UIScrollView m_AllSkillList;

    UIGrid m_AllSkillGrid;

    GameObject m_LevelBtn;                                                        //可点击开启

    GameObject m_LevelUpHui;

    CombatShow  combatLevelUp;                                                     //右上角战斗力显示

    GameObject m_ExpLvEfff;                                                       //箭头闪的特效

    GameObject m_PeopleEff;                                                       //人身上的药瓶特效

    UIProgressBar UIProgressBar;                                                      //经验进度条

    GameObject m_FenJieRed;

    GameObject m_RightBtn;

    GameObject m_LeftBtn;

    GameObject UnLockSprite;                                                      //未点亮状态

    GameObject m_LevelUpPlayerEffectRoot;                                                     //升级特效根节点

    GameObject m_LevelUpEffectRoot;                                                       //升级特效父节点

    GameObject m_ActiveSkillNormal;

    GameObject m_ActiveSkillSelect;

    GameObject m_PassiveSkillNormal;

    GameObject m_PassiveSkillSelect;

    GameObject m_LevelUpPlayerEffect;

    GameObject m_AllSkillObj;

    UILabel Level;

    UILabel NextLevel;

    UILabel Attack;

    UILabel NextAttack;

    UILabel Hp;

    UILabel NextHp;

    UILabel Defense;

    UILabel NextDefense;

    UILabel m_FenJieMoney;

    UILabel m_DicInfo;                                                            //底部解锁条件文字

    UILabel m_CurLevel;                                                           //当前等级文字

    UILabel m_CurExp;                                                             //当前经验文字

    UILabel m_BloodName;                                                          //血脉名称

    UILabel m_LockInfo;

    UISprite m_LevelName;                                                         //血脉等级上面的图标

    GameObject itemRoot01;

    UITexture FakeTexture;                                                        //形象

    /// <summary>
    /// Created with the panel. OnDestroy hides it, and InitFakeObj recreates it if the field has
    /// been cleared.
    /// </summary>
    Games.FakeObject.FakeObject FakeObj = new Games.FakeObject.FakeObject();

    #endregion

    /// <summary>
    /// 对应的数据[血脉ID]
    /// </summary>
    int[] m_TypeId = new int[] { 600004, 600005, 600006, 600007 };

    //购买药物ID[3个]
    int[] ItemId = new int[] { 103000600, 103000601, 103000602 };  //购买药物ID

    /// <summary>
    /// Target values reloaded from BloodData by InitAllLevelUpPanel and OnClickFenJie; Update
    /// animates the displayed values toward them.
    /// </summary>
    int NowExp;                //当前经验

    /// <summary>
    /// Displayed experience. Update raises it a little each frame until it reaches NowExp, and
    /// resets it to 0 whenever the bar wraps.
    /// </summary>
    int OldExp;                //12点钟方向发亮前的经验

    int NowLevel;              //当前等级

    int OldLevel;              //12点钟方向发亮前的等级            
       
    /// <summary>
    /// Set to true by OnRunLevelUp only after its refresh, because InitAllLevelUpPanel clears it.
    /// Update consumes it on the next full-bar wrap and jumps OldLevel straight to NowLevel.
    /// </summary>
    bool IsLevelUp;            //是否等级提升了

    /// <summary>
    /// The order of steps matters. InitAttr must bind the objects before OnEnable touches
    /// m_PeopleEff. The item bit number must be set before InitPanel, because InitPanel reaches
    /// InitFenJie, which passes it to ChangeItem.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot01 == null)
        {
            // itemRoot01 is passed with the skill grid to NGUITools.HideChildren and GetChild each
            // time either skill tab rebuilds its list, so it has to exist before InitPanel runs
            // ActiveSkillBtnClick.
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        InitAttr();
        // OnEnable is called here directly, so the panel hides the potion effect and registers its
        // event handlers as soon as the objects are bound.
        OnEnable();

        m_bloodCultureItemlBitNum = Utils.GetBitNumOfItemShowTypeList(2201);

        InitPanel();

        //每次打开就显示 出来分解界面
        if (OpenBloodFenJie)
        {
            // The static request is cleared before use, so each outside request opens the
            // decompose view only once.
            OpenBloodFenJie = false;
            // Opens the decompose view. Nothing happens if the blood is already at BloodMaxLvl.
            OnClickLevelUp();
        }

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// 0 means the base form, whose model comes from m_TypeId by sect; any other value is an
    /// FB_BloodMix row ID. GetCurId sets it, and the arrow buttons change it.
    /// </summary>
    private int CurShowId;

    /// <summary>
    /// Static, so another part of the game can set it before the panel's Awake, which then opens
    /// the decompose view straight away.
    /// </summary>
    public static bool OpenBloodFenJie = false;

    private void InitPanel()
    {
        // Adds an instance of the player level-up effect under its root and keeps the root hidden;
        // OnRunLevelUp shows it for about two seconds after a level-up.
        NGUITools.AddChild(m_LevelUpPlayerEffectRoot, m_LevelUpPlayerEffect, true);
        m_LevelUpPlayerEffectRoot.SetActive(false);

        NowExp = GameManager.gameManager.PlayerDataPool.BloodData.Exp;
        // Old is set equal to Now for both experience and level, so the first Update finds nothing
        // to animate and just draws the current fraction.
        OldExp = NowExp;

        NowLevel = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        OldLevel = NowLevel;

        // The preview texture shows whatever the scene's fake-object camera renders into its
        // target texture.
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        InitAllLevelUpPanel();

        UpdateFenJieRedPoint();

        // Because Old equals Now at this point, InitExp1 sets the bar straight to the current
        // fraction, or to full at the cap.
        InitExp1();
    }

    /// <summary>
    /// 主动技能
    /// </summary>
    private void ActiveSkillBtnClick()
    {
        // Swaps the tab sprites so the active-skill tab looks selected; PassiveSkillBtnClick does
        // the reverse.
        m_ActiveSkillNormal.SetActive(false);
        m_ActiveSkillSelect.SetActive(true);

        m_PassiveSkillNormal.SetActive(true);
        m_PassiveSkillSelect.SetActive(false);


        // Hides the entries from the previous list before the grid is refilled.
        NGUITools.HideChildren(m_AllSkillGrid, itemRoot01, 0);

        // The sect code divided by 10 is the row ID of FB_BloodPossessedModel; for example, a
        // MenPai of 23 gives row 2.
        int MenPaiType = GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10;
        FB_BloodPossessedModel data = FB_BloodPossessedModelProvider.Instance.GetDataById(MenPaiType);
        if (data != null)
        {
            // Five skill slots are read from the row. Each one gets an entry through
            // InitBloodSkill(SkillId, -1), with no check on the skill ID.
            for (int i = 0; i < 5; i++)
            {
                int SkillId = data.GetSkillIDList(i);

                GameObject child = NGUITools.GetChild(m_AllSkillGrid.gameObject, itemRoot01, m_AllSkillObj);
                this.CheckAndAddComp<BloodSkillItem>(child).InitBloodSkill(SkillId, -1);
            }
        }


        // The grid is repositioned after the entries are added, and then the scroll view is reset,
        // so the list starts at its beginning with the new layout.
        m_AllSkillGrid.Reposition();
        m_AllSkillList.ResetPosition();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    //进行经验和等级UI的根据升级表初始化
    public void InitExp()
    {

        // Writes "Lv." plus the level. Below the cap it also writes the current experience over
        // the Exp of the next level's FB_BloodBase row. At the cap it returns before touching the
        // experience text.
        BloodData valueData = GameManager.gameManager.PlayerDataPool.BloodData;
 
        // Builders come from the MyStrBuilder pool and go back with Recycle once ToString has
        // copied the text out.
        StringBuilder strbuild = MyStrBuilder.Get();
        strbuild.Append("Lv.");
        strbuild.Append(valueData.Level);
        string strLevel = strbuild.ToString();
        MyStrBuilder.Recycle(strbuild);


        m_CurLevel.text = strLevel;
        if (valueData.Level >= BloodMaxLvl)
        {
            return;
        }


        FB_BloodBase baseData = FB_BloodBaseProvider.Instance.GetDataById(valueData.Level + 1);
        if (baseData != null)
        {
            StringBuilder strbuild1 = MyStrBuilder.Get();
            strbuild1.Append(valueData.Exp);
            strbuild1.Append("/");
            strbuild1.Append(baseData.Exp);
            strLevel = strbuild1.ToString();
            MyStrBuilder.Recycle(strbuild1);


            m_CurExp.text = strLevel;
        }
    }

    //显示右上角的战力显示
    public void InitPowerByLevel()
    {
        // Power is the sum of ratio × stat over FB_AttrPowerBase rows 0, 30 and 31, paired with
        // HP, Attack and Defence, the same pairing InitAllAtt uses. Each product is cut to an int
        // on its own. For example, HP ratio 0.5 × 1000 plus attack ratio 2 × 100 gives 700. A
        // missing ratio row drops its term, and a missing level row leaves the previous value on
        // screen.
        BloodData valueData = GameManager.gameManager.PlayerDataPool.BloodData;

        FB_BloodBase baseData = FB_BloodBaseProvider.Instance.GetDataById(valueData.Level);
        if (baseData != null)
        {
            FB_AttrPowerBase powerData = FB_AttrPowerBaseProvider.Instance.GetDataById(0);
            int power = 0;
            if (powerData != null)
            {
                power += (int)((powerData.Ratio) * baseData.HP);
            }
            powerData = FB_AttrPowerBaseProvider.Instance.GetDataById(30);
            if (powerData != null)
            {
                power += (int)((powerData.Ratio) * baseData.Attack);
            }
            powerData = FB_AttrPowerBaseProvider.Instance.GetDataById(31);
            if (powerData != null)
            {
                power += (int)((powerData.Ratio) * baseData.Defence);
            }

            combatLevelUp.SetCombat(power);
        }
    }

    /// <summary>
    /// 销毁界面和形象
    /// </summary>
    public override void OnDestroy()
    {
        if (FakeObj != null)
        {
            FakeObj.HideFakeObj(true);
        }

    }

    //显示最左边血脉界面上面的属性
    public void InitAttPanel()
    {
        BloodData valueData = GameManager.gameManager.PlayerDataPool.BloodData;

        // At the cap the four next-value labels are hidden. The current values below are still
        // filled from this level's row.
        if (valueData.Level >= BloodMaxLvl)//满级的时候
        {

            NextAttack.gameObject.SetActive(false);
            NextDefense.gameObject.SetActive(false);
            NextHp.gameObject.SetActive(false);
            NextLevel.gameObject.SetActive(false);

        }

        FB_BloodBase baseData = FB_BloodBaseProvider.Instance.GetDataById(valueData.Level);
        if (baseData != null)
        {

            Level.text = valueData.Level.ToString();
            Attack.text = baseData.Attack.ToString();
            Hp.text = baseData.HP.ToString();
            Defense.text = baseData.Defence.ToString();

        }

        // The next-level gains are differences between the two rows. For example, Attack 120 at
        // this level and 130 at the next shows "+10". If the next row is missing, these labels
        // keep their old text.
        FB_BloodBase nextbaseData = FB_BloodBaseProvider.Instance.GetDataById(valueData.Level + 1);
        if (nextbaseData != null)
        {

            NextLevel.text = (valueData.Level + 1).ToString();

            StringBuilder strbuild = MyStrBuilder.Get();
            strbuild.Append("+");
            strbuild.Append(nextbaseData.Attack - baseData.Attack);
            string tempStr = strbuild.ToString();
            MyStrBuilder.Recycle(strbuild);

            NextAttack.text = tempStr;

            StringBuilder strbuild1 = MyStrBuilder.Get();
            strbuild1.Append("+");
            strbuild1.Append(nextbaseData.HP - baseData.HP);
            tempStr = strbuild1.ToString();
            MyStrBuilder.Recycle(strbuild1);

            NextHp.text = tempStr;

            StringBuilder strbuild2 = MyStrBuilder.Get();
            strbuild2.Append("+");
            strbuild2.Append(nextbaseData.Defence - baseData.Defence);
            tempStr = strbuild2.ToString();
            MyStrBuilder.Recycle(strbuild2);

            NextDefense.text = tempStr;

        }


    }

    //打开界面时初始化经验进度条
    public void InitExp1()
    {
        // At the cap the bar is set to full, the experience text shows dictionary entry 2145, and
        // the level-up button is swapped for its grey version.
        if (NowLevel >= BloodMaxLvl)
        {
            m_CurExp.text = StrDictionary.GetClientDictionaryString(2145);
            UpdateExp(1);

            m_LevelBtn.SetActive(false);
            m_LevelUpHui.SetActive(true);

            return;
        }

        //首先判断级别
        float expLessThan12 = 0;
        FB_BloodBase nowbaseData = FB_BloodBaseProvider.Instance.GetDataById(NowLevel);
        FB_BloodBase oldbaseData = FB_BloodBaseProvider.Instance.GetDataById(OldLevel);

        if (nowbaseData != null && oldbaseData != null)
        {

            // This is the fraction of the current level's Exp. For example, 300 out of a row Exp
            // of 1000 gives 0.3.
            expLessThan12 = ((float)NowExp) / ((float)nowbaseData.Exp);

            float expOld = (OldExp * 1.0f) / oldbaseData.Exp;

            // The bar is only drawn here when the displayed values have caught up with the
            // targets. Otherwise Update animates it.
            if (OldExp >= NowExp && OldLevel >= NowLevel)
            {

                OldExp = NowExp;
                OldLevel = NowLevel;
                UpdateExp(expLessThan12);

            }
        }
    }

    //监听事件
    public override void OnEnable()
    {
        // The potion effect on the character starts hidden each time.
        m_PeopleEff.SetActive(false);

        // Level-up events from the blood data run OnLevelUp, and red-point events refresh the
        // decompose red point. OnDisable removes both handlers again.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataBloodLevelUp, OnLevelUp);

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBloodRed, UpdateFenJieRedPoint);
    }

    //移除事件
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataBloodLevelUp, OnLevelUp);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBloodRed, UpdateFenJieRedPoint);
    }

    /// <summary>
    /// 更新分解红点
    /// </summary>
    private void UpdateFenJieRedPoint()
    {
        // The decompose red point follows BloodData.JudgeLevelUpRedPoint.
        m_FenJieRed.SetActive(GameManager.gameManager.PlayerDataPool.BloodData.JudgeLevelUpRedPoint());
    }

    #region 获取单个物件并初始化

    void InitAttr()
    {
        // Every object, label and button is bound by a fixed index into the prefab's
        // AttributeList. Inserting or reordering an entry there shifts every later binding in this
        // method.
        AttributeList attrList = GetAttrList();

        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        m_AttrEff = new GameObject[4];
        m_EffItem = new GameObject[3];

        FenJie = lstGameObj[0];  //显示分解界面
        m_AttrEff[0] = lstGameObj[1];  //攻击力旁边光圈
        m_AttrEff[1] = lstGameObj[2];  //气血旁的光圈
        m_AttrEff[2] = lstGameObj[3];  
        m_AttrEff[3] = lstGameObj[4];
        //分解Item的节点
        m_EffItem[0] = lstGameObj[5];  
        m_EffItem[1] = lstGameObj[6];
        m_EffItem[2] = lstGameObj[7];


        FJItem1 = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[8]);
        FJItem2 = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[9]);
        FJItem3 = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[10]);

        m_DeBtn = lstGameObj[11];  //分解按钮
        m_NoDeBtn = lstGameObj[12];  //暂不分解

        m_AllSkillList = lstGameObj[13].GetComponent<UIScrollView>();
        m_AllSkillGrid = lstGameObj[14].GetComponent<UIGrid>();

        m_AllSkillObj = lstGameObj[15];

        m_LevelBtn = lstGameObj[16];

        m_LevelUpHui = lstGameObj[17];

        // Instantiates the combat display prefab (entry 18) under entry 19 and adds CombatShow to
        // the copy. InitPowerByLevel writes into that copy.
        combatLevelUp = this.CheckAndAddComp<CombatShow>(NGUITools.AddChild(lstGameObj[19], lstGameObj[18], false));

        m_ExpLvEfff = lstGameObj[20];

        m_PeopleEff = lstGameObj[21];

        UIProgressBar = lstGameObj[22].GetComponent<UIProgressBar>();

        m_FenJieRed = lstGameObj[23];

        m_RightBtn = lstGameObj[24];

        m_LeftBtn = lstGameObj[25];

        UnLockSprite = lstGameObj[26];

        m_LevelUpPlayerEffectRoot = lstGameObj[27];

        m_LevelUpEffectRoot = lstGameObj[28];

        m_ActiveSkillNormal = lstGameObj[29];

        m_ActiveSkillSelect = lstGameObj[30];

        m_PassiveSkillNormal = lstGameObj[31];

        m_PassiveSkillSelect = lstGameObj[32];

        m_LevelUpPlayerEffect = lstGameObj[33];

        // Instantiates entry 35 under entry 34. No reference to the new object is kept.
        NGUITools.AddChild(lstGameObj[34], lstGameObj[35], true);

        List<UILabel> lstLabel = attrList.m_lstLabel;
        Level = lstLabel[0];
        NextLevel = lstLabel[1];
        Attack = lstLabel[2];
        NextAttack = lstLabel[3];
        Hp = lstLabel[4];
        NextHp = lstLabel[5];
        Defense = lstLabel[6];
        NextDefense = lstLabel[7];
        m_DicInfo = lstLabel[8];
        m_CurLevel = lstLabel[9];
        m_CurExp = lstLabel[10];
        m_BloodName = lstLabel[11];
        m_LockInfo = lstLabel[12];
        m_FenJieMoney = lstLabel[13];

        m_LevelName = attrList.m_lstSprite[0];

        FakeTexture = attrList.m_lstTexture[0];

        List<UIButton> btnList = attrList.m_lstUIButton;
        // The button order in the list decides the handlers: close decompose, decompose, all
        // attributes, open decompose, left, right, active tab, passive tab.
        btnList[0].onClick.Add(new EventDelegate(OnClickCloseFenJie));
        btnList[1].onClick.Add(new EventDelegate(OnClickFenJie));
        btnList[2].onClick.Add(new EventDelegate(OpenAllAttOnClick));
        btnList[3].onClick.Add(new EventDelegate(OnClickLevelUp));
        btnList[4].onClick.Add(new EventDelegate(OnLeftBtnClick));
        btnList[5].onClick.Add(new EventDelegate(OnRightBtnClick));
        btnList[6].onClick.Add(new EventDelegate(ActiveSkillBtnClick));
        btnList[7].onClick.Add(new EventDelegate(PassiveSkillBtnClick));
    }

    /// <summary>
    /// 被动技能
    /// </summary>
    private void PassiveSkillBtnClick()
    {
        m_ActiveSkillNormal.SetActive(true);
        m_ActiveSkillSelect.SetActive(false);

        m_PassiveSkillNormal.SetActive(false);
        m_PassiveSkillSelect.SetActive(true);

        // The passive list covers every FB_BloodMix row, not only unlocked ones. Each passive
        // skill ID above 0 gets an entry, flagged as locked when BloodData has no mix unit for
        // that row, with the row's position plus one passed as its index.
        NGUITools.HideChildren(m_AllSkillGrid, itemRoot01, 0);

        List<FB_BloodMix> BloodMixListData = GetBloodMixList();

        BloodData valueData = GameManager.gameManager.PlayerDataPool.BloodData;


        for (int i = 0; i < BloodMixListData.Count; i++)
        {
            for (int j = 0; j < BloodMixListData[i].PassiveSkillListLength; j++)
            {
                SMDBloodMixUnit bloodMixUnit = valueData.GetBloodMixById(BloodMixListData[i].ID);

                if (BloodMixListData[i].GetPassiveSkillList(j) > 0)
                {
                    GameObject child = NGUITools.GetChild(m_AllSkillGrid.gameObject, itemRoot01, m_AllSkillObj);

                    this.CheckAndAddComp<BloodSkillItem>(child).InitSkillItem(BloodMixListData[i].GetPassiveSkillList(j), bloodMixUnit == null, i + 1);
                }
            }


        }

        m_AllSkillGrid.Reposition();
        m_AllSkillList.ResetPosition();

        // Refreshes each entry's highlight against the form currently previewed.
        ActivitySkillEff();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    public void OnLeftBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // A negative ID means there is no earlier form, so only the click sound plays.
        int id = GetLeftId();

        if (id < 0)
        {
            return;
        }

        // CurShowId is set first, because both ActivitySkillEff and UpdateModel read it.
        CurShowId = id;

        ActivitySkillEff();
        UpdateModel(id);

    }

    #endregion

    public int GetCurId()
    {
        // The sect code divided by 10, minus one, indexes m_TypeId and each mix row's model
        // column. For example, 23 gives index 1 and the base model 600005.
        int MenPaiType = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

        int fakeObjId = m_TypeId[MenPaiType / 10 - 1];


        List<FB_BloodMix> BloodMixListData = GetBloodMixList();

        // The scan keeps the last unlocked mix row that has a model for this sect, so the latest
        // form in table order wins. If none qualify, CurShowId stays 0 and the base model is
        // returned.
        CurShowId = 0;

        for (int i = 0; i < BloodMixListData.Count; i++)
        {
            if (JugleIsMix(BloodMixListData[i].ID) && BloodMixListData[i].GetFakeobjIdList(MenPaiType / 10 - 1) != -1)
            {
                fakeObjId = BloodMixListData[i].GetFakeobjIdList(MenPaiType / 10 - 1);

                CurShowId = BloodMixListData[i].ID;
            }
        }

        if (CurShowId == 0)
        {
            // The name string ID is 3460 + sectIndex × 3, plus NameIconId for a mix form. For
            // example, sect index 1 with NameIconId 2 gives 3465; the sprite name becomes
            // "Level_2".
            UIManager.SetLabel(m_BloodName, StrDictionary.GetClientDictionaryString(3460 + (MenPaiType / 10 - 1) * 3));
            m_LevelName.spriteName = "Level_0";
        }
        else
        {

            FB_BloodMix bm = FB_BloodMixProvider.Instance.GetDataById(CurShowId);

            if (bm != null && bm.NameIconId >= 0)
            {
                UIManager.SetLabel(m_BloodName, StrDictionary.GetClientDictionaryString(3460 + (MenPaiType / 10 - 1) * 3 + bm.NameIconId));


                StringBuilder strbuild = MyStrBuilder.Get();
                strbuild.Append("Level_");
                strbuild.Append(bm.NameIconId);
                string tempStr = strbuild.ToString();
                MyStrBuilder.Recycle(strbuild);

                m_LevelName.spriteName = tempStr;
            }
        }


        return fakeObjId;
    }

    /// <summary>
    /// True when BloodData holds a mix unit for the given ID, meaning that form is unlocked.
    /// </summary>
    public bool JugleIsMix(int Index)
    {
        BloodData valueData = GameManager.gameManager.PlayerDataPool.BloodData;

        SMDBloodMixUnit BloodMixUnit = valueData.GetBloodMixById(Index);
        if (BloodMixUnit == null)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// The fake object is rebuilt only when its current ID differs from the wanted model. Otherwise
    /// it is just shown again. ID 0 shows the base sect model with the base name and "Level_0".
    /// </summary>
    void UpdateModel(int nId)
    {
        int MenPaiType = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

        FB_BloodMix bm = FB_BloodMixProvider.Instance.GetDataById(nId);

        if (nId == 0)
        {
            if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != m_TypeId[MenPaiType / 10 - 1])
            {
                FakeObj.initFakeObject(m_TypeId[MenPaiType / 10 - 1], GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer);
            }
            else
            {
                FakeObj.ShowFakeObj();
            }

            UIManager.SetLabel(m_BloodName, StrDictionary.GetClientDictionaryString(3460 + (MenPaiType / 10 - 1) * 3));
            m_LevelName.spriteName = "Level_0";

        }
        else
        {
            if (bm == null)
            {
                return;
            }
            if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != bm.GetFakeobjIdList(MenPaiType / 10 - 1))
            {
                FakeObj.initFakeObject(bm.GetFakeobjIdList(MenPaiType / 10 - 1), GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer);
            }
            else
            {
                FakeObj.ShowFakeObj();
            }
            if (bm.NameIconId >= 0)
            {
                UIManager.SetLabel(m_BloodName, StrDictionary.GetClientDictionaryString(3460 + (MenPaiType / 10 - 1) * 3 + bm.NameIconId));

                StringBuilder strbuild = MyStrBuilder.Get();
                strbuild.Append("Level_");
                strbuild.Append(bm.NameIconId);
                string tempStr = strbuild.ToString();
                MyStrBuilder.Recycle(strbuild);

                m_LevelName.spriteName = tempStr;
            }
        }

        // The lock text names the previewed form through dictionary entry 3439, and is shown only
        // while that form is not unlocked.
        if (CurShowId == 0 || JugleIsMix(CurShowId))
        {
            m_LockInfo.gameObject.SetActive(false);
        }
        else
        {
            if (bm == null)
            {
                return;
            }
            m_LockInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(3439, bm.Name);
            m_LockInfo.gameObject.SetActive(true);
        }

        // After the preview changes, the lock sprite and both arrows are refreshed from CurShowId.
        UnLockSprite.SetActive(!JugleIsMix(CurShowId) && CurShowId != 0);
        m_LeftBtn.SetActive(GetLeftId() >= 0);
        m_RightBtn.SetActive(GetRightId() >= 0);
    }


    public void ActivitySkillEff()
    {
        // Each entry under the skill grid gets OpenReEff(CurShowId), for whichever tab filled the
        // grid.
        for (int i = 0; i < m_AllSkillGrid.GetChildList().Count; i++)
        {
            this.CheckAndAddComp<BloodSkillItem>(m_AllSkillGrid.GetChildList()[i].gameObject).OpenReEff(CurShowId);
        }
    }

    /// <summary>
    /// 底部解锁条件文字
    /// </summary>
    public void InitDic()
    {
        //解锁的条件根据血脉化形表

        List<FB_BloodMix> BloodMixListData = GetBloodMixList();

        // Looks for the first mix row, in table order, whose first level condition is above the
        // current level. For example, at level 45 with rows needing 30 and then 60, the row
        // needing 60 is shown.
        int nowLevel = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        int index = -1;
        for (int i = 0; i < BloodMixListData.Count; i++)
        {
            if (BloodMixListData[i].GetLevelUpConditionValueList(0) > nowLevel)
            {
                index = i;
                break;
            }
        }

        // Once no row needs a higher level, the unlock hint is hidden.
        if (index == -1)
        {
            m_DicInfo.gameObject.SetActive(false);
            return;
        }

        m_DicInfo.gameObject.SetActive(true);

        m_DicInfo.text = StrDictionary.GetClientDictionaryString_WithNameSex(3436, BloodMixListData[index].GetLevelUpConditionValueList(0), BloodMixListData[index].Name);

    }

    List<FB_BloodMix> GetBloodMixList()
    {
        // The provider's rows are copied into a new list, so callers get their own list while the
        // row objects stay shared.
        List<FB_BloodMix> BloodMixListData = new List<FB_BloodMix>();

        List<FB_BloodMix> temp = (FB_BloodMixProvider.Instance.ListData);

        for (int i = 0; i < temp.Count; i++)
        {

            FB_BloodMix bm = temp[i];

            BloodMixListData.Add(bm);

        }

        return BloodMixListData;
    }

    /// <summary>
    /// 获取当前门派血脉的最小的血脉化形ID
    /// </summary>
    /// <returns></returns>
    public int GetMinId()
    {
        // Returns the ID of the first row that has a model for this sect, or -1 if no row has one.
        int reId = -1;

        int MenPaiType = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;


        List<FB_BloodMix> BloodMixListData = GetBloodMixList();

        for (int i = 0; i < BloodMixListData.Count; i++)
        {
            if (BloodMixListData[i].GetFakeobjIdList(MenPaiType / 10 - 1) != -1)
            {
                reId = BloodMixListData[i].ID;
                break;
            }
        }

        return reId;
    }

    /// <summary>
    /// 获取当前未解锁血脉化形的上一个血脉ID。
    /// 如果已经是第一个（按钮置灰）则返回-1;
    /// 如果是已解锁的血脉则自动跳转到上一个未解锁的血脉（按钮保持亮起）
    /// </summary>
    /// <returns></returns>
    public int GetLeftId()
    {
        // Returns 0 when the preview is on the first form, so the left arrow leads back to the
        // base model. It returns -1 when already on the base model and a first form exists.
        int reId = -1;

        int minId = GetMinId();

        int MenPaiType = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

        if (CurShowId > minId)
        {
            List<FB_BloodMix> BloodMixListData = GetBloodMixList();

            // The loop bound uses CurShowId as a count of rows, so it matches IDs only when the
            // row at index i has ID i + 1; the last qualifying row before the current one is kept.
            for (int i = 0; i < CurShowId - 1; i++)
            {
                if (BloodMixListData[i].GetFakeobjIdList(MenPaiType / 10 - 1) != -1)
                {
                    reId = BloodMixListData[i].ID;
                }
            }
        }
        else if (CurShowId == minId)
        {
            reId = 0;
        }

        return reId;
    }

    public void OnRightBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        int id = GetRightId();

        if (id < 0)
        {
            return;
        }

        CurShowId = id;

        ActivitySkillEff();
        UpdateModel(id);

    }


    /// <summary>
    /// 获取当前未解锁血脉的下一个血脉ID。
    /// 如果最后一个都解锁了（按钮置灰）则返回-1;
    /// 如果是未解锁的血脉则自动跳转到下一个未点亮的血脉（按钮保持亮起）
    /// </summary>
    /// <returns></returns>
    public int GetRightId()
    {
        int reId = -1;

        List<FB_BloodMix> BloodMixListData = GetBloodMixList();

        // If the previewed form is still locked, the right arrow is disabled, so browsing stops at
        // the first locked form.
        if (!JugleIsMix(CurShowId) && CurShowId != 0)
        {
            return reId;
        }

        int MenPaiType = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        // The scan starts at index CurShowId, which is the row after the current one when the row
        // at index i has ID i + 1; the first row with a model for this sect is returned.
        for (int i = CurShowId; i < BloodMixListData.Count; i++)
        {
            if (BloodMixListData[i].GetFakeobjIdList(MenPaiType / 10 - 1) != -1)
            {
                reId = BloodMixListData[i].ID;
                break;
            }
        }
        return reId;
    }

    /// <summary>
    /// 打开所有属性界面
    /// </summary>
    public void InitAllAtt()
    {

        // Collects attribute type/value pairs: 0 for HP, 31 for Defence and 30 for Attack from the
        // level row, each skipped when it is zero. Long values are used so that the sums below
        // have room.
        List<int> lstAttrType = new List<int>();
        List<long> lstAttrValue = new List<long>();

        //加载等级属性
        int level = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        FB_BloodBase data = FB_BloodBaseProvider.Instance.GetDataById(level);
        if (data != null)
        {
            if (data.HP != 0)
            {
                lstAttrType.Add(0);
                lstAttrValue.Add(data.HP);
            }

            if (data.Defence != 0)
            {
                lstAttrType.Add(31);
                lstAttrValue.Add(data.Defence);
            }

            if (data.Attack != 0)
            {
                lstAttrType.Add(30);
                lstAttrValue.Add(data.Attack);
            }

        }

        //加载血脉化形属性
        for (int i = 1; i < 8; i++)
        {
            if (JugleIsMix(i))
            {
                FB_BloodMixLevel levelData = FB_BloodMixLevelProvider.Instance.GetDataById(i * 1000 + 1);

                for (int j = 0; j < levelData.AttrIdListLength; j++)
                {
                    if (lstAttrType.Contains(levelData.GetAttrIdList(j)))
                    {
                        for (int k = 0; k < lstAttrType.Count; k++)
                        {
                            if (lstAttrType[k] == levelData.GetAttrIdList(j))
                            {
                                lstAttrValue[k] = lstAttrValue[k] + levelData.GetAttrValueList(j);
                                break;
                            }
                        }
                    }
                    else
                    {
                        lstAttrType.Add(levelData.GetAttrIdList(j));
                        lstAttrValue.Add(levelData.GetAttrValueList(j));
                    }

                }
            }

        }




        string title = StrDictionary.GetClientDictionaryString(2010001);

        // Shows the combined totals in the shared attribute tip at a fixed position, titled with
        // dictionary entry 2010001.
        Singleton<TipsManager>.Instance.ShowAttrTips(new Vector3(-385, -130, 0), lstAttrType, lstAttrValue, title);
    }

    public void OpenAllAttOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        InitAllAtt();
    }

    public void OnClickCloseFenJie()
    {

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The decompose view is deactivated only in the callback of the shared close animation.
        UIAnimationUtil.CommonCloseUI(FenJie, () =>
        {
            FenJie.SetActive(false);
        });
    }

    #region 升级逻辑相关

    public void OnLevelUp()
    {
        // The level-up sequence runs as a coroutine, so its waits do not block the event that
        // triggered it.
        AddAndProcessCoroutine(OnRunLevelUp());
    }

    IEnumerator OnRunLevelUp()
    {
        // The counts show red zeros and the decompose button is swapped for its disabled version
        // at once. The real counts are reloaded by the refresh that follows.
        FJItem1.SetCountLabel("[FF5D6B]0");
        FJItem2.SetCountLabel("[FF5D6B]0");
        FJItem3.SetCountLabel("[FF5D6B]0");

        m_NoDeBtn.SetActive(true);
        m_DeBtn.SetActive(false);

        yield return new WaitForSeconds(1f);

        //关闭分解界面
        OnClickCloseFenJie();

        // The sequence is: wait 1 s, close the decompose view, show the player effect, wait 0.1 s,
        // refresh the panel and flag the level-up, then hide the effect after 2 s.
        m_LevelUpPlayerEffectRoot.SetActive(true);

        yield return new WaitForSeconds(0.1f);
        InitAllLevelUpPanel();

        IsLevelUp = true;

        yield return new WaitForSeconds(2f);

        m_LevelUpPlayerEffectRoot.SetActive(false);
    }

    public void InitAllLevelUpPanel()
    {
        // Only the Now values are reloaded. OldExp and OldLevel keep their earlier values, and
        // that gap is what Update animates.
        IsLevelUp = false;

        NowExp = GameManager.gameManager.PlayerDataPool.BloodData.Exp;
        NowLevel = GameManager.gameManager.PlayerDataPool.BloodData.Level;

        InitAttPanel();
        InitPowerByLevel();
        InitExp();
        // Switches the skill list back to the active tab on every refresh.
        ActiveSkillBtnClick();

        InitFenJie();
        // Recomputes CurShowId, the preview model and both arrows from the newest unlocked form.
        InitFakeObj();
        InitDic();
        InitFenJie();
    }

    public void OnClickLevelUp()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The sound plays even at the cap, where the view does not open.
        if (GameManager.gameManager.PlayerDataPool.BloodData.Level >= BloodMaxLvl)
        {
            return;
        }

        InitFenJie();
        // Removes any decompose item effects still playing from an earlier decompose before the
        // view pops up again.
        DeleItemEff();
        UIAnimationUtil.AddPopUIAnimation(2, FenJie);
    }

    /// <summary>
    /// 删除当前的特效效果
    /// </summary>
    public void DeleItemEff()
    {
        // The group name matches the one InitItemEff uses, so this clears exactly those effects.
        EffectManager.Instance.RemoveByGroupName("WS_ui_xuemai_04");
    }

    //初始化分解界面显示
    public void InitFenJie()
    {
        // Each of the three slots shows its backpack count. A count of 0 gets red "0" markup and
        // clears its ItemNum flag.
        CItem t1 = new CItem();
        t1.ItemShowGetPath = true;
        t1.ItemId = ItemId[0];
        t1.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId[0]);
        FJItem1.ChangeItem(t1, m_bloodCultureItemlBitNum);
        FJItem1.SetBtnOnClickNoneBtn();
        FJItem1.m_ShowGetPath = true;
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId[0]) == 0)
        {
            FJItem1.SetCountLabel("[FF5D6B]0");
            ItemNum[0] = false;
        }
        else
        {
            FJItem1.SetCountLabel(t1.ItemCount.ToString());
            ItemNum[0] = true;
        }

        CItem t2 = new CItem();
        t2.ItemShowGetPath = true;
        t2.ItemId = ItemId[1];
        t2.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId[1]);
        FJItem2.ChangeItem(t2, m_bloodCultureItemlBitNum);
        FJItem2.SetBtnOnClickNoneBtn();
        FJItem2.m_ShowGetPath = true;
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId[1]) == 0)
        {
            FJItem2.SetCountLabel("[FF5D6B]0");
            ItemNum[1] = false;
        }
        else
        {
            FJItem2.SetCountLabel(t2.ItemCount.ToString());
            ItemNum[1] = true;
        }

        CItem t3 = new CItem();
        t3.ItemShowGetPath = true;
        t3.ItemId = ItemId[2];
        t3.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId[2]);
        FJItem3.ChangeItem(t3, m_bloodCultureItemlBitNum);
        FJItem3.SetBtnOnClickNoneBtn();
        FJItem3.m_ShowGetPath = true;
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(ItemId[2]) == 0)
        {
            FJItem3.SetCountLabel("[FF5D6B]0");
            ItemNum[2] = false;
        }
        else
        {
            FJItem3.SetCountLabel(t3.ItemCount.ToString());
            ItemNum[2] = true;
        }

        FB_CommonItem commonItem1 = FB_CommonItemProvider.Instance.GetDataById(ItemId[0]);
        FB_CommonItem commonItem2 = FB_CommonItemProvider.Instance.GetDataById(ItemId[1]);
        FB_CommonItem commonItem3 = FB_CommonItemProvider.Instance.GetDataById(ItemId[2]);
        int Money = 0;
        if (commonItem1 != null && commonItem2 != null && commonItem3 != null)
        {
            // The reward is the sum of count × UseParam over the three items. For example, 3 × 100
            // + 0 + 2 × 500 gives 1300. If any of the three item rows is missing, the reward stays
            // 0.
            Money = t1.ItemCount * commonItem1.UseParam + t2.ItemCount * commonItem2.UseParam + t3.ItemCount * commonItem3.UseParam;
        }


        // The decompose button depends on the reward, not on the counts, so items whose UseParam
        // is 0 still leave it disabled.
        if (Money == 0)
        {
            m_NoDeBtn.SetActive(true);
            m_DeBtn.SetActive(false);
        }
        else
        {
            m_NoDeBtn.SetActive(false);
            m_DeBtn.SetActive(true);
        }

        m_FenJieMoney.text = Money.ToString();

    }

    /// <summary>
    /// Start at -1 so the first Update always writes both labels. After that, the text is rebuilt
    /// only when the displayed level or experience changes.
    /// </summary>
    int m_lastLevel = -1;
    int m_lastExp = -1;

    public override void Update()
    {
        // The level-up button and its grey version follow NowLevel every frame.
        m_LevelBtn.SetActive(NowLevel < BloodMaxLvl);

        m_LevelUpHui.SetActive(NowLevel >= BloodMaxLvl);

        if (NowLevel >= BloodMaxLvl)
        {
            m_CurExp.text = StrDictionary.GetClientDictionaryString(2145);
            UpdateExp(1);

            return;
        }

        //首先判断级别
        float expLessThan12 = 0;
        FB_BloodBase nowbaseData = FB_BloodBaseProvider.Instance.GetDataById(NowLevel);
        FB_BloodBase oldbaseData = FB_BloodBaseProvider.Instance.GetDataById(OldLevel);

        if (nowbaseData != null && oldbaseData != null)
        {
            expLessThan12 = ((float)NowExp) / ((float)nowbaseData.Exp);

            float expOld = (OldExp * 1.0f) / oldbaseData.Exp;

            // The bar snaps to the target once the display has caught up at the same or a higher
            // level, or whenever the displayed level is above the target.
            if ((OldExp >= NowExp && OldLevel >= NowLevel) || OldLevel > NowLevel)
            {

                OldExp = NowExp;
                OldLevel = NowLevel;
                UpdateExp(expLessThan12);

            }
            else
            {


                // The bar rises by 1.5 of its length per second, so a full bar takes about 0.67 s.
                // For example, with a row Exp of 1000 and OldExp 400, a 0.02 s frame moves it from
                // 0.4 to 0.43, and OldExp becomes 430.
                expOld += Time.deltaTime * 1.5f;

                UpdateExp(expOld);
                // OldExp is rebuilt from the fraction with the displayed level's row and cut to an
                // int, so it moves in whole points.
                OldExp = (int)(oldbaseData.Exp * expOld);

                if ((OldExp >= NowExp && OldLevel >= NowLevel) || OldLevel > NowLevel)
                {

                    OldExp = NowExp;
                    OldLevel = NowLevel;
                    UpdateExp(expLessThan12);

                }
                else
                {
                    //经验升一次升级了
                    if (expOld >= 1)
                    {
                        // A full bar wraps to zero at the next level and plays the bar effect and
                        // the four attribute effects. Without a pending level-up flag, each level
                        // crossed gets its own wrap.
                        expOld = 0;
                        OldExp = 0;//升级之后均为0
                        OldLevel = OldLevel + 1;
                        if (IsLevelUp)
                        {
                            IsLevelUp = false;
                            // A pending level-up makes the first wrap jump straight to the target
                            // level, so a multi-level gain shows one wrap.
                            if (OldLevel != NowLevel)
                            {
                                OldLevel = NowLevel;

                            }
                        }

                        EffectManager.Instance.CreateEffect(EFFECT_NAME_JinDuTiao, m_LevelUpEffectRoot, 0, EFFECT_NAME_JinDuTiao);

                        PlayAttrEff();
                    }
                }
            }
        }
        else
        {
            // Without both level rows the labels are left as they are.
            return;
        }

        if (m_lastLevel != OldLevel)
        {
            StringBuilder strbuild = MyStrBuilder.Get();
            strbuild.Append("Lv.");
            strbuild.Append(OldLevel);
            string strLevel = strbuild.ToString();
            MyStrBuilder.Recycle(strbuild);


            m_CurLevel.text = strLevel;

            m_lastLevel = OldLevel;

        }
        if (m_lastExp != OldExp)
        {
            StringBuilder strbuild1 = MyStrBuilder.Get();
            // The experience text uses colour markup: the displayed value over the Exp of the
            // displayed level's row.
            strbuild1.Append("[FBFFFF]");
            strbuild1.Append(OldExp);
            strbuild1.Append("/[98D5EA]");
            strbuild1.Append(oldbaseData.Exp);
            string strExp = strbuild1.ToString();
            MyStrBuilder.Recycle(strbuild1);


            m_CurExp.text = strExp;

            m_lastExp = OldExp;
        }

    }


    /// <summary>
    /// The parameter is a fraction, not a point count, even though it shares the field's name. The
    /// arrow effect is hidden at 0 and shown at any other value.
    /// </summary>
    public void UpdateExp(float OldExp)
    {
        UIProgressBar.value = OldExp;
        if (UIProgressBar.value == 0 && m_ExpLvEfff.activeSelf)
        {
            m_ExpLvEfff.SetActive(false);
            return;
        }
        if (UIProgressBar.value != 0 && !m_ExpLvEfff.activeSelf)
        {
            m_ExpLvEfff.SetActive(true);
        }

    }


    /// <summary>
    /// 播放属性跳转
    /// </summary>
    public void PlayAttrEff()
    {
        // The loop bound 3 covers the four m_AttrEff anchors.
        for (int i = 0; i <= 3; i++)
        {
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01", m_AttrEff[i], 0, "BG_UI_xuemai_01", 2000);
            }
        }
    }

    /// <summary>
    /// 分解按钮响应
    /// </summary>
    public void OnClickFenJie()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The current values are copied into both Now and Old before the request is sent, so the
        // later animation starts from the experience and level held before decomposing.
        NowExp = GameManager.gameManager.PlayerDataPool.BloodData.Exp;
        OldExp = NowExp;

        NowLevel = GameManager.gameManager.PlayerDataPool.BloodData.Level;
        OldLevel = NowLevel;



        CG_BloodDecompose_Ask request = new CG_BloodDecompose_Ask();
        NetworkSystem.Instance.SendMessage(request);
        // The item effects play right after sending, based on the ItemNum flags from the last
        // InitFenJie, without waiting for a reply.
        InitItemEff();

        GameManager.gameManager.SoundManager.PlaySoundEffect(23008, 1f);
    }

    public void InitItemEff()
    {
        for (int i = 0; i < 3; i++)
        {
            if (ItemNum[i])
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_ui_xuemai_04", m_EffItem[i], 0, "WS_ui_xuemai_04");
            }

        }
    }


    #endregion

    //调用血脉数据初始化面板内容
    public void OnClickBloodLevelUp()
    {
        InitAllLevelUpPanel();
    }

    private void RemoveAllLevelupEffects()
    {
        // Only the first child under the bar effect root and under each attribute anchor is
        // deleted.
        if (m_LevelUpEffectRoot.transform.childCount > 0)
        {
            DeleteChildObj(m_LevelUpEffectRoot.transform.GetChild(0).gameObject);
        }

        for (int i = 0; i < m_AttrEff.Length; i++)
        {
            GameObject effect = m_AttrEff[i];
            if (effect.transform.childCount > 0)
            {
                DeleteChildObj(effect.transform.GetChild(0).gameObject);
            }
        }
    }


    public void InitFakeObj()
    {
        // The lock sprite and text start hidden, because GetCurId always picks either an unlocked
        // form or the base model.
        UnLockSprite.SetActive(false);
        m_LockInfo.gameObject.SetActive(false);

        if (FakeObj == null)
        {
            FakeObj = new Games.FakeObject.FakeObject();
        }

        int Id = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;

        // GetCurId also sets CurShowId, the name label and the level sprite, so it has to run
        // before the arrow checks that read CurShowId.
        int fakeObjId = GetCurId();

        // Unlike UpdateModel, this always reinitialises the fake object, even when it already
        // shows the same model.
        FakeObj.initFakeObject(fakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer);

        FakeObj.ShowFakeObj();

        m_RightBtn.SetActive(GetRightId() >= 0);

        m_LeftBtn.SetActive(GetLeftId() >= 0);
    }
}
