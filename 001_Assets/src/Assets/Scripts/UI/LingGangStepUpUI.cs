/*
 * Drives the panel that raises the player's LingGang step. It shows the current step's attributes
 * and the gain to the next step, an experience bar, eight star slots, and either the step-up and
 * decompose buttons or a break-through item slot. Awake binds controls by fixed inspector index,
 * builds each effect instance once, subscribes to the level-up and decompose events, and draws the
 * panel from PlayerLingGangData. Clicking step-up only sends a request; the panel changes when the
 * step-up or decompose event arrives, which records the new state and plays effects. Update then
 * animates the bar toward the new experience at a rate derived from the step's experience cap.
 */
using Games.Item;
using GUIFramework;
using MiniJSON;
using Shark;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The Old* fields hold the step state the panel last drew. The UpdateOld* fields hold what the bar
/// animation is currently showing, and they trail the player data until the animation catches up.
/// </summary>
public class LingGangStepUpUI : ComponentBase
{
    private int OldLevel;                           // 灵纲之前的品质
    private int OldStep;                            // 灵纲之前的阶级
    /// <summary>
    /// The step the bar animation compares against. It is set to the pre-event step when a step-up
    /// arrives and moved to the player's step once the animation sees the change.
    /// </summary>
    private int UpdateOldStep;                      // 灵纲特效显示直接的阶级    
    private int OldStepExp;                         // 灵纲之前的经验
    /// <summary>
    /// The experience value the bar shows while animating. It grows each frame until it reaches the
    /// player's experience.
    /// </summary>
    private int UpdateOldStepExp;                   // 经验特效显示直接的阶级
    /// <summary>
    /// When true, Update advances the bar animation each frame. The step-up and decompose handlers
    /// set it; it is cleared when the animation ends or the panel is redrawn.
    /// </summary>
    private bool IsShowExpEffect;                   // 是否可以显示经验增加,升级的特效
    private bool IsDecompose;                       // 是否是分解使用导致经验增加
    /// <summary>
    /// Experience units per second added to the displayed value. The handlers set it to 1.5 times
    /// the current step's cap, so a full bar takes about two thirds of a second.
    /// </summary>
    private float Speed;                            // 经验的前进速度
    #region 基础数据
    /// <summary>
    /// Table row of the step reached after the latest event. The bar animation uses its Exp as the
    /// cap and does nothing while it is null.
    /// </summary>
    private Shark.FB_LingGangStepBase m_LingGangStepTable;
    #endregion

    //相关控件
    private UILabel[] LingGangCurStepAttrList;		          // gameobject(text)
    private UILabel[] LingGangCurStepAttrValueList;           // (text)
    private UILabel[] LingGangNextStepAttrValueList;          // (text)
    private GameObject LingGangNextStepAttrQuality;
    private UILabel CurAttrDesc;
    private GameObject MaxLevelSprite;
    private GameObject StepUpButton;
    private GameObject TuPoBtn;
    private GameObject ResolveButton;
    private UIProgressBar ExpBar;
    private UISprite LingGangCurStepExp;
    private UILabel LingGangStepExpLabel;
    private GameObject Star;
    private GameObject StarIcon;
    //特效
    private GameObject LevelUpEffect;              // 升阶成功后的特效(合成特效1) (AnimUI)
    private GameObject LevelUpEffectPrefab;        // 升阶成功后的特效预制体     
    private Transform LevelUpEffectParent;         // 升阶成功后的特效父节点    

    private GameObject[] AttrEffect;              // 属性增加的特效(合成特效2) (AnimUi(强制使用UIRoot(0)作为父窗体))
    private GameObject AttrEffectPrefab;           // 属性增加的特效预制体     
    private Transform[] AttrEffectParent;          // 属性增加的特效父节点     

    private GameObject StarEffectRoot;             // 灵刚阶级点亮成功后的特效根节点       
    private GameObject[] StarEffect;               // 灵刚阶级点亮成功后的特效(合成特效3)     
    private GameObject StarEffectPrefab;           // 灵刚阶级点亮成功后的特效预制体   
    private Transform[] StarEffectParent;          // 灵刚阶级点亮成功后的特效父节点  


    private GameObject FenJieRedPoint;             //分解按钮的红点
    private GameObject StepUpRedPoint;             //升阶按钮的红点
    private GameObject TuPoRedPoint;                //突破按钮的红点


    //经验条
    private GameObject m_CurExpJinDuEffectRoot;
    private GameObject m_CurExpJinDuEffectPrefab;
    private GameObject m_setupTitle;
    private GameObject m_itemBg;
    private GameObject m_itemRoot;
    private GameObject m_itemDelEffectRoot;
    private GameObject m_itemDelEffectPrefab;
    private GameObject m_expBarRoot;
    /// <summary>
    /// Value from Utils.GetBitNumOfItemShowTypeList, computed once in Awake and passed to
    /// ChangeItem for the break-through item slot.
    /// </summary>
    private int m_BitNum;
    private GameObject LingGangExpEffect;

    private GameObject m_xingXingJinShengEffectRoot;
    private GameObject m_xingXingJinShengEffectPrefab;
    private GameObject m_xingXingJinShengEffect;

    private GameObject m_modelJinShengEffectRoot;
    private GameObject m_modelJinShengEffectPrefab;
    private GameObject m_modelJinShengEffect;
    private GameObject m_levelPanel;
    private GameObject RightPanel;

    /// <summary>
    /// Read through on each access, so it follows whatever the pool holds and can be null before
    /// data arrives.
    /// </summary>
    private LingGangData PlayerLingGangData
    {
        get { return GameManager.gameManager.PlayerDataPool.LingGangData; }
    }

    /// <summary>
    /// The array sizes here fix how many entries later loops handle: four attribute rows and eight
    /// star effects. InitInspector, InitAttrEffect and InitStarEffect fill them by index, so the
    /// prefab must supply that many labels, parents and star children.
    /// </summary>
    private void InitVariables()
    {
        OldLevel = -1;
        OldStep = -1;
        UpdateOldStep = -1;
        OldStepExp = -1;
        UpdateOldStepExp = 0;
        IsShowExpEffect = false;
        IsDecompose = false;
        Speed = 1000;
        m_LingGangStepTable = null;
        LingGangCurStepAttrList = new UILabel[4];
        LingGangCurStepAttrValueList = new UILabel[4];
        LingGangNextStepAttrValueList = new UILabel[4];
        LingGangNextStepAttrQuality = null;
        CurAttrDesc = null;
        MaxLevelSprite = null;
        StepUpButton = null;
        ResolveButton = null;
        ExpBar = null;
        LingGangCurStepExp = null;
        LingGangStepExpLabel = null;
        Star = null;
        StarIcon = null;
        LevelUpEffect = null;
        LevelUpEffectPrefab = null;
        LevelUpEffectParent = null;
        AttrEffect = new GameObject[4];
        AttrEffectPrefab = null;
        AttrEffectParent = new Transform[4];
        StarEffectRoot = null;
        StarEffect = new GameObject[8];
        StarEffectPrefab = null;
        StarEffectParent = new Transform[8];
        FenJieRedPoint = null;
        StepUpRedPoint = null;
        m_xingXingJinShengEffect = null;
        m_xingXingJinShengEffectPrefab = null;
        m_xingXingJinShengEffectRoot = null;
        m_modelJinShengEffect = null;
        m_modelJinShengEffectPrefab = null;
        m_modelJinShengEffectRoot = null; ;
    }

    /// <summary>
    /// Binds controls from the component's AttributeList by fixed position, so reordering the
    /// inspector lists changes which object each field refers to. Must run after InitVariables,
    /// which creates the arrays filled here.
    /// </summary>
    void InitInspector()
    {
        AttributeList pAttributeList = GetAttrList();
        List<GameObject> GameObjList = pAttributeList.m_lstGameObj;
        List<UILabel> LabelList = pAttributeList.m_lstLabel;
        List<UIButton> UIButtonList = pAttributeList.m_lstUIButton;

        LingGangNextStepAttrQuality = GameObjList[5];
        ResolveButton = GameObjList[6];
        StepUpButton = GameObjList[7];
        TuPoBtn = GameObjList[8];
        MaxLevelSprite = GameObjList[9];

        ExpBar = GameObjList[10].GetComponent<UIProgressBar>();
        LingGangCurStepExp = GameObjList[10].GetComponent<UISprite>();

        m_CurExpJinDuEffectRoot = GameObjList[11];
        m_CurExpJinDuEffectPrefab = GameObjList[12];
        // The exp-bar head effect is created once here; its local position is later moved along
        // the bar.
        LingGangExpEffect = GameObject.Instantiate(m_CurExpJinDuEffectPrefab, m_CurExpJinDuEffectRoot.transform);

        StarIcon = GameObjList[13];
        Star = GameObjList[14];
        LevelUpEffectPrefab = GameObjList[22];
        LevelUpEffectParent = GameObjList[16].transform;
        AttrEffectPrefab = GameObjList[17];
        AttrEffectParent[0] = GameObjList[18].transform;
        AttrEffectParent[1] = GameObjList[19].transform;
        AttrEffectParent[2] = GameObjList[20].transform;
        AttrEffectParent[3] = GameObjList[21].transform;
        FenJieRedPoint = GameObjList[23];
        StepUpRedPoint = GameObjList[24];
        TuPoRedPoint = GameObjList[25];
        StarEffectRoot = GameObjList[15];
        StarEffectPrefab = GameObjList[26];
        m_setupTitle = GameObjList[27];
        m_itemBg = GameObjList[28];
        m_itemRoot = GameObjList[29];
        m_itemDelEffectRoot = GameObjList[30];
        m_itemDelEffectPrefab = GameObjList[31];
        // The item-consumed effect is instantiated under its root and the root is hidden. It is
        // replayed later by switching the root off and on.
        NGUITools.AddChild(m_itemDelEffectRoot, m_itemDelEffectPrefab);
        m_itemDelEffectRoot.SetActive(false);
        m_expBarRoot = GameObjList[32];
        m_xingXingJinShengEffectRoot = GameObjList[33];
        m_xingXingJinShengEffectPrefab = GameObjList[34];
        m_modelJinShengEffectRoot = GameObjList[35];
        m_modelJinShengEffectPrefab = GameObjList[36];
        m_levelPanel = GameObjList[37];

        RightPanel = GameObjList[38];

        LingGangCurStepAttrList[0] = LabelList[0];
        LingGangCurStepAttrList[1] = LabelList[1];
        LingGangCurStepAttrList[2] = LabelList[2];
        LingGangCurStepAttrList[3] = LabelList[3];
        LingGangCurStepAttrValueList[0] = LabelList[4];
        LingGangCurStepAttrValueList[1] = LabelList[5];  
        LingGangCurStepAttrValueList[2] = LabelList[6];
        LingGangCurStepAttrValueList[3] = LabelList[7];
        LingGangNextStepAttrValueList[0] = LabelList[8];
        LingGangNextStepAttrValueList[1] = LabelList[9];
        LingGangNextStepAttrValueList[2] = LabelList[10];
        LingGangNextStepAttrValueList[3] = LabelList[11];
        CurAttrDesc = LabelList[12];
        LingGangStepExpLabel = LabelList[13];

        // The step-up button and the break-through button both call OnStepUpBtnClick. CanStepUp
        // tells the two cases apart by the star values of the current and next steps.
        UIButtonList[0].onClick.Add(new EventDelegate(OnResolveBtnClick));
        UIButtonList[1].onClick.Add(new EventDelegate(OnStepUpBtnClick));
        UIButtonList[2].onClick.Add(new EventDelegate(OnStepUpBtnClick));

        // The effects need the prefab and parent fields bound above, so this call must come last.
        InitEffect();
    }

    private void InitEffect()
    {
        InitExpStepUpEffect();
        InitAttrEffect();
        InitStarEffect();
        InitJinShengEffect();
    }

    /// <summary>
    /// Both effect copies live under roots that start hidden. UpdateItemDelEffect replays them by
    /// reactivating the roots.
    /// </summary>
    private void InitJinShengEffect()
    {
        m_xingXingJinShengEffect = GameObject.Instantiate(m_xingXingJinShengEffectPrefab, m_xingXingJinShengEffectRoot.transform);
        m_xingXingJinShengEffectRoot.SetActive(false);

        m_modelJinShengEffect = GameObject.Instantiate(m_modelJinShengEffectPrefab, m_modelJinShengEffectRoot.transform);
        m_modelJinShengEffectRoot.SetActive(false);
    }

    private void InitExpStepUpEffect()
    {
        LevelUpEffect = GameObject.Instantiate(LevelUpEffectPrefab, LevelUpEffectParent);
        LevelUpEffect.SetActive(false);
    }

    private void InitAttrEffect()
    {
        for (int i = 0; i < AttrEffect.Length; i++)
        {
            AttrEffect[i] = GameObject.Instantiate(AttrEffectPrefab, AttrEffectParent[i]);
            // Passing true includes inactive children, so renderers in disabled parts of the
            // prefab get the sorting layer too.
            foreach (Renderer render in AttrEffect[i].GetComponentsInChildren<Renderer>(true))
            {
                render.sortingLayerName = "TYPE_TIP";
            }
            AttrEffect[i].SetActive(false);
        }
    }

    private void InitStarEffect()
    {
        for (int i = 0; i < StarEffect.Length; i++)
        {
            // Star effect i sits under child i of StarEffectRoot, so that root needs at least
            // eight children in star order.
            StarEffectParent[i] = StarEffectRoot.transform.GetChild(i);
            StarEffect[i] = GameObject.Instantiate(StarEffectPrefab, StarEffectParent[i]);
            StarEffect[i].SetActive(false);
        }
    }

    public override void Awake()
    {
        // The order matters: variables and arrays come first, then bindings and effect instances,
        // then event subscription, then the first draw through Start. Start is called directly
        // here.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(10401);
        InitVariables();
        InitInspector();
        HandleOnEnable();
        Start();
        UIAnimationUtil.Animation_6(RightPanel, 280, 0.3f);
        CreateUpdateTimer();
    }
    private void Start()
    {
        UpdateLingGangStepData();
        // Integer division groups cached UI values by tens. The value 21 that OnResolveBtnClick
        // caches gives 21 / 10 = 2 and calls OnResolveBtnClick; any value from 20 to 29 does the
        // same.
        if (UIManager.GetCacheUIInfo() / 10 == 2)
        {
            OnResolveBtnClick();    
        }
       
    }
    public override void OnEnable()
    {
        // Redrawing on each enable also clears IsShowExpEffect. An animation cut off by hiding the
        // panel is therefore not resumed, and the bar shows the stored values directly.
        UpdateLingGangStepData();
    }


    public void HandleOnEnable()
    {
        // Subscriptions last from Awake until OnDestroy. OnDisable does not remove them, so events
        // that arrive while the panel is hidden still update its state.
        CEventManager.Instance.RegisterEvent(EEventType.Event_LingGangStepLevelUp, OnLingGangStepUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_LingGangDecompose, OnLingGangDecompose);
    }

    public override void Update()
    {
        // Runs every frame but returns at once unless a bar animation is pending.
        UpdateStepExpEffect();
    }

    public void HandleOnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LingGangStepLevelUp, OnLingGangStepUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LingGangDecompose, OnLingGangDecompose);
    }

    public override void OnDisable()
    {
        // Hiding every effect instance here means a later enable starts with none of them
        // mid-play.
        for (int i = 0; i < StarEffect.Length; i++)
        {
            StarEffect[i].SetActive(false);
        }


        for (int i = 0; i < AttrEffect.Length; i++)
        {
            AttrEffect[i].SetActive(false);
        }


        m_itemDelEffectRoot.SetActive(false);
        LevelUpEffect.SetActive(false);
        m_xingXingJinShengEffectRoot.SetActive(false);
        m_modelJinShengEffectRoot.SetActive(false);
    }

    public override void OnDestroy()
    {
        // Unsubscribing before dropping references stops the event manager from calling handlers
        // on this destroyed component.
        HandleOnDisable();

        LingGangCurStepAttrList = null;
        LingGangCurStepAttrValueList = null;
        LingGangNextStepAttrValueList = null;
        LingGangNextStepAttrQuality = null;
        CurAttrDesc = null;
        MaxLevelSprite = null;
        StepUpButton = null;
        ResolveButton = null;
        ExpBar = null;
        LingGangCurStepExp = null;
        LingGangStepExpLabel = null;
        Star = null;
        StarIcon = null;
        LevelUpEffect = null;
        LevelUpEffectPrefab = null;
        LevelUpEffectParent = null;
        AttrEffect = null;
        AttrEffectPrefab = null;
        AttrEffectParent = null;
        StarEffectRoot = null;
        StarEffect = null;
        StarEffectPrefab = null;
        StarEffectParent = null;
        FenJieRedPoint = null;
        StepUpRedPoint = null;
        m_LingGangStepTable = null;
        m_xingXingJinShengEffect = null;
        m_xingXingJinShengEffectPrefab = null;
        m_xingXingJinShengEffectRoot = null;
        m_modelJinShengEffect = null;
        m_modelJinShengEffectPrefab = null;
        m_modelJinShengEffectRoot = null; ;


    }

    // 灵纲数据初始化
    private void UpdateLingGangStepData()
    {
        // Snapshots the player's quality, step and experience as the new baseline and cancels any
        // running bar animation. If the step has no table row, the snapshot is kept but nothing is
        // drawn.
        if (PlayerLingGangData == null)
        {
            return;
        }
        OldLevel = PlayerLingGangData.LingGangLevel;
        OldStep = PlayerLingGangData.LingGangStepLevel;
        OldStepExp = PlayerLingGangData.LingGangStepExp;
        IsShowExpEffect = false;
        IsDecompose = false;
        if (FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep) == null)
        {
            return;
        }

        UpdateLingGangStepAttr();
        UpdateLingGangCurStepExp();
        UpdateStar();
        UpdateRedPoint();
    }

    //更新灵钢属性
    private void UpdateLingGangStepAttr()
    {
        var curStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep);
        if (curStepData == null)
        {
            return;
        }


        // Sum of each attribute value times its power ratio from FB_AttrPowerBase. For example,
        // values 100 and 50 with ratios 2 and 0.5 give 225.
        float percentValue = 0;

        //设置当前的属性
        for (int i = 0; i < LingGangCurStepAttrValueList.Length; i++)
        {
            // A negative attribute id ends the list: that row is hidden and the loop stops. Rows
            // after it keep whatever state they had, and rows before it are filled and counted in
            // the combat value.
            if (curStepData.GetAttrIdList(i) < 0)
            {
                LingGangCurStepAttrList[i].gameObject.SetActive(false);
                break;
            }
            string attrStr = StrDictionary.GetClientDictionaryString(curStepData.GetAttrIdList(i));
            UIManager.SetLabel(LingGangCurStepAttrList[i], attrStr);
            string attrValue = UIManager.GetAttrValueTxt(curStepData.GetAttrValueList(i), (Shark.EPropertyType)curStepData.GetAttrIdList(i));
            UIManager.SetLabel(LingGangCurStepAttrValueList[i], attrValue);
            int curValue = curStepData.GetAttrValueList(i);
            percentValue += curValue * FB_AttrPowerBaseProvider.Instance.GetDataById(curStepData.GetAttrIdList(i)).Ratio;
        }


        // The long cast drops the fractional part, so 225.7 is sent as 225.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLingGangCombat, (long)percentValue);

        // The next step is the row with id OldStep + 1, and a missing row is treated as the top
        // step.
        var nextStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep + 1);
        if (nextStepData != null)
        {
            //设置下一级的属性
            for (int i = 0; i < LingGangNextStepAttrValueList.Length; i++)
            {
                // The stop test uses the current step's ids, so the next-step rows line up with
                // the current rows by index.
                if (curStepData.GetAttrIdList(i) < 0)
                {
                    LingGangNextStepAttrValueList[i].gameObject.SetActive(false);
                    break;
                }
                // Only the increase is shown: next 150 and current 100 display +50, and zero or
                // less hides the row.
                int nextValue = nextStepData.GetAttrValueList(i) - curStepData.GetAttrValueList(i);
                LingGangNextStepAttrValueList[i].gameObject.SetActive(nextValue > 0);

                if (nextValue > 0)
                {
                    string attrValue = UIManager.GetAttrValueTxt(nextValue, (Shark.EPropertyType)nextStepData.GetAttrIdList(i));
                    UIManager.SetLabel(LingGangNextStepAttrValueList[i], "+" + attrValue);
                }
            }
        }
        else
        {
            // At the top step, the next-step column and level panel are hidden and the max-level
            // mark is shown. Nothing in this method turns them back on.
            LingGangNextStepAttrQuality.SetActive(false);
            m_levelPanel.SetActive(false);
            MaxLevelSprite.SetActive(true);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateLingGangModelShow);
    }

    //更新灵钢经验
    private void UpdateLingGangCurStepExp()
    {
        var curStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep);
        if (curStepData == null)
        {
            return;
        }

        // curExp is the experience within the current step and Exp is the step's cap. For example,
        // 300 of 1200 gives a percent of 0.25.
        long maxExp = curStepData.Exp;
        long curExp = OldStepExp;


        float percent = (float)curExp / (float)maxExp;
        percent = Mathf.Clamp01(percent);
        ExpBar.Set(percent);

        UIManager.SetLabel(LingGangStepExpLabel, "[FBFFFF]" + Utils.GetHpString(curExp) + "/[B8D7FF]" + Utils.GetHpString(maxExp));
        // The head sits at minWidth plus the fillable length times percent. With width 220,
        // minWidth 20 and percent 0.25, it lands at x = 70.
        LingGangExpEffect.transform.localPosition = new Vector3(LingGangCurStepExp.minWidth +
            (LingGangCurStepExp.width - LingGangCurStepExp.minWidth) * percent, 0);
        // Hidden at zero so no head shows on an empty bar.
        LingGangExpEffect.SetActive(percent > float.Epsilon);


        // At the top step the bar is drawn full with no head and no number, overriding the values
        // set above.
        if (FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep + 1) == null)
        {
            ExpBar.Set(1);
            LingGangExpEffect.transform.localPosition = new Vector3(LingGangCurStepExp.width, 0);
            LingGangExpEffect.SetActive(false);
            LingGangStepExpLabel.gameObject.SetActive(false);
        }
    }

    //更新星星亮度
    private void UpdateStar()
    {
        var curStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep);
        if (curStepData == null)
        {
            return;
        }

        var tf = Star.transform;
        Transform parent;
        // Star holds eight slot children. In each slot, child 0 is highlighted only where the slot
        // index equals the star count. With Star 3, icons 0 to 2 are lit below and slot 3 is
        // highlighted; with Star 8, no slot is highlighted.
        for (int i = 0; i < 8; i++)
        {
            tf.GetChild(i).gameObject.SetActive(true);
            tf.GetChild(i).GetChild(0).gameObject.SetActive(i == curStepData.Star);
        }

        parent = StarIcon.transform;
        for (int i = 0; i < 8; i++)
        {
            parent.GetChild(i).gameObject.SetActive(false);
        }
        // All eight icons are hidden first, so a drop in stars is also shown correctly.
        for (int i = 0; i < curStepData.Star; i++)
        {
            parent.GetChild(i).gameObject.SetActive(true);
        }


        // The item slot is hidden by default and shown only in the Star 8 branch.
        m_itemBg.SetActive(false);
        m_itemRoot.SetActive(false);
        if (m_itemDelEffectRoot.activeSelf)
        {
            m_itemDelEffectRoot.SetActive(false);
        }

        // Star 8 means the next step needs the break-through item. The slot shows the owned count
        // against UnLockItemNum and the exp bar is hidden. Unless this is the top step, the
        // break-through button replaces step-up and decompose.
        if (curStepData.Star == 8)
        {
            m_setupTitle.SetActive(true);
            m_itemBg.SetActive(true);
            m_itemRoot.SetActive(true);
            CItem pItem = new CItem();
            pItem.ItemId = curStepData.UnLockItem;
            // The owned count is read from the backpack at the time of this draw.
            pItem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curStepData.UnLockItem);
            var pSkillItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_itemRoot.transform.GetChild(0).gameObject);
            pSkillItemCtrl.SetNeedCount(curStepData.UnLockItemNum);
            pSkillItemCtrl.ChangeItem(pItem, m_BitNum);

            pSkillItemCtrl.SetBtnOnClickNoneBtn();
            m_expBarRoot.SetActive(false);

            if (FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep + 1) == null)
            {
                MaxLevelSprite.SetActive(true);
                LingGangNextStepAttrQuality.SetActive(false);
                m_levelPanel.SetActive(false);
            }
            else
            {
                MaxLevelSprite.SetActive(false);
                StepUpButton.SetActive(false);
                ResolveButton.SetActive(false);
                TuPoBtn.SetActive(true);
            }
           

        }
        else if(curStepData.Star == 1)
        {
            // Star 1 restores the exp bar and the step-up and decompose buttons. For any other
            // star value neither branch runs, so buttons and bar keep the state set by the last
            // Star 1 or Star 8 draw.
            m_setupTitle.SetActive(false);
            m_expBarRoot.SetActive(true);
            if (FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep + 1) == null)
            {
                MaxLevelSprite.SetActive(true);
                LingGangNextStepAttrQuality.SetActive(false);
                m_levelPanel.SetActive(false);
            }
            else
            {
                MaxLevelSprite.SetActive(false);
                StepUpButton.SetActive(true);
                ResolveButton.SetActive(true);
                TuPoBtn.SetActive(false);
            }
                

        }
        
    }

    //更新红点
    private void UpdateRedPoint()
    {
        StepUpRedPoint.SetActive(PlayerLingGangData.CanShowStepUpRedPoint());
        FenJieRedPoint.SetActive(PlayerLingGangData.CanShowFenJieRedPoint());
        TuPoRedPoint.SetActive(PlayerLingGangData.CanShowTuPoRedPoint());
        CEventManager.Instance.FireEvent(EEventType.Event_LingGangTabRedPoint);
    }

    #region 特效
    //更新进化特效
    private void UpdateEffect()
    {
        // Called from OnLingGangStepUp before OldStep is replaced, so the methods below still see
        // the step the player had before the upgrade.
        UpdateAddAttrEffect();
        UpdateAddStarEffect();
        UpdateExpStepUpEffect();
        UpdateItemDelEffect();
    }


    //更新进阶材料消失特效
    private void UpdateItemDelEffect()
    {
        // OldStep here is the pre-upgrade step. Star 8 means this step-up was a break-through, so
        // the item-consumed and both promotion effects play. Toggling off then on restarts them
        // even if they were already showing.
        var curStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep);
        if (curStepData.Star == 8)
        {
            m_itemDelEffectRoot.SetActive(false);
            m_itemDelEffectRoot.SetActive(true);
            m_xingXingJinShengEffectRoot.SetActive(false);
            m_xingXingJinShengEffectRoot.SetActive(true);
            m_modelJinShengEffectRoot.SetActive(false);
            m_modelJinShengEffectRoot.SetActive(true);
        }
    }

    //更新增加经验的特效
    private void UpdateStepExpEffect()
    {
        if (!IsShowExpEffect)
        {
            return;
        }

        if (m_LingGangStepTable == null)
        {
            return;
        }
        // The sound is requested on every frame the animation runs, not once per event.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22023);

        // True on the first frame after a step-up event, when UpdateOldStep still holds the
        // pre-upgrade step while the player data already has the new one.
        bool isStepChange = UpdateOldStep < PlayerLingGangData.LingGangStepLevel;
        //计算升阶进度
        UpdateOldStepExp += (int)(Speed * Time.deltaTime);
        // Caps the displayed value at the player's experience and stores it as OldStepExp, which a
        // later decompose starts from. Speed 3000 at 60 fps adds 50 per frame, so from 0 toward
        // 120 the bar shows 50, 100, then 120. The int cast drops fractions, so a rate below one
        // unit per frame adds nothing.
        if (UpdateOldStepExp >= PlayerLingGangData.LingGangStepExp)
        {
            UpdateOldStepExp = PlayerLingGangData.LingGangStepExp;
            OldStepExp = PlayerLingGangData.LingGangStepExp;

        }
        // maxExp is the cap of the step reached. It is used both for the bar fraction and to end
        // the animation.
        long maxExp = m_LingGangStepTable.Exp;
        if (isStepChange)
        {    //变更阶级
            // Catching up here makes isStepChange false from the next frame on, so the end check
            // below is skipped on the first frame after a step-up.
            UpdateOldStep = PlayerLingGangData.LingGangStepLevel;
        }
        else
        {
            // Decompose does not move the step fields, so the first animation frame after a
            // decompose re-syncs UpdateOldStep here.
            if (IsDecompose)
            {
                IsDecompose = false;
                UpdateOldStep = PlayerLingGangData.LingGangStepLevel; //分解会导致经验条级别变更，但经验增加后才可显示经验条，所以此时要修改显示的经验条级别
            }
        }
        if (m_LingGangStepTable == null)
        {
            UpdateLingGangStepData();
            return;
        }


        //更新经验条
        float percent = (float)UpdateOldStepExp / (float)maxExp;
        // Fraction of the displayed value over the new step's cap; for example, 600 of 2000 gives
        // 0.3.
        percent = Mathf.Clamp01(percent);
        ExpBar.Set(percent);
        // The head moves only while the exp bar root is visible, so in the Star 8 layout it stays
        // where it was.
        if (m_expBarRoot.activeSelf)
        {
            LingGangExpEffect.transform.localPosition = new Vector3(LingGangCurStepExp.minWidth +
                (LingGangCurStepExp.width - LingGangCurStepExp.minWidth) * percent, 0);
            LingGangExpEffect.SetActive(percent > float.Epsilon);
        }

       

        //停止更新特效
        if (!isStepChange)
        {
            // The animation ends when the displayed value reaches the player's experience or the
            // step's cap. At the top step, the head is also parked at the bar's end and hidden, as
            // in UpdateLingGangCurStepExp.
            if (UpdateOldStepExp >= PlayerLingGangData.LingGangStepExp || UpdateOldStepExp >= maxExp)
            {
                IsShowExpEffect = false;
                if (FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep + 1) == null)
                {
                    LingGangExpEffect.transform.localPosition = new Vector3(LingGangCurStepExp.width, 0);
                    LingGangExpEffect.SetActive(false);
                }
            }
        }
    }

    //属性效果增加
    private void UpdateAddAttrEffect()
    {
        // Each of the four attribute effects is switched off and on, so it is re-enabled even when
        // it is already active.
        for (int i = 0; i < AttrEffect.Length; i++)
        {
            AttrEffect[i].SetActive(false);
            AttrEffect[i].SetActive(true);
        }
    }

    //灵钢阶级
    private void UpdateAddStarEffect()
    {
        // Called before OldStep is updated, so OldStep + 1 is the step just reached. Its star
        // number minus one picks the slot; Star 4 plays StarEffect[3]. No effect plays when that
        // row is missing.
        var nextStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep + 1);
        if (nextStepData == null)
        {
            return;
        }

        StarEffect[nextStepData.Star - 1].SetActive(false);
        StarEffect[nextStepData.Star - 1].SetActive(true);
    }

    //经验条父节点升级成功后播放一个特效
    private void UpdateExpStepUpEffect()
    {
        // Restarted by toggling, like the other effects.
        LevelUpEffect.SetActive(false);
        LevelUpEffect.SetActive(true);
    }
    #endregion


    #region 交互
    /// <summary>
    /// Client-side gate before the request is sent. A failing check shows a tip and sends nothing.
    /// </summary>
    private bool CanStepUp()
    {
        if (PlayerLingGangData == null)
        {
            return false;
        }
        var curStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep);
        var nextStepData = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep + 1);
        if (curStepData == null || nextStepData == null)
        {
            return false;
        }

        // The current step's full cap is required: 1199 of 1200 fails, 1200 passes.
        if (PlayerLingGangData.LingGangStepExp < curStepData.Exp)
        {
            MessageTipManager.ShowTips(4552);
            return false;
        }

        // A move from a Star 8 step to a Star 1 step is the break-through, and it also needs
        // UnLockItemNum of the unlock item in the backpack.
        if(nextStepData.Star == 1 && curStepData.Star == 8 &&
            GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curStepData.UnLockItem) < curStepData.UnLockItemNum)
        {
            MessageTipManager.ShowTips(4586);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Handles the step-up result. The animation state comes from the pre-upgrade values first: the
    /// bar restarts from 0, and UpdateOldStep keeps the old step so Update can detect the change.
    /// </summary>
    private void OnLingGangStepUp()
    {
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        IsShowExpEffect = true;
        UpdateOldStepExp = 0;
        UpdateOldStep = OldStep;
        UpdateEffect();
        if (PlayerLingGangData == null)
        {
            return;
        }
        OldLevel = PlayerLingGangData.LingGangLevel;
        OldStep = PlayerLingGangData.LingGangStepLevel;
        OldStepExp = PlayerLingGangData.LingGangStepExp;


        // Speed scales with the new step's cap, so the fill time stays near two thirds of a second
        // whatever the cap; a cap of 2000 gives 3000 per second. When the row is missing, 1000 is
        // used.
        m_LingGangStepTable = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep);
        if (m_LingGangStepTable == null)
        {
            Speed = 1000;
        }
        else
        {
            Speed = m_LingGangStepTable.Exp * 1.5f;
        }
          
        UpdateLingGangStepAttr();
        UpdateStar();
        UpdateRedPoint();
        // The label shows the final value immediately while the bar is still animating toward it.
        UIManager.SetLabel(LingGangStepExpLabel, "[FBFFFF]" + Utils.GetHpString(PlayerLingGangData.LingGangStepExp) + "/[B8D7FF]" + Utils.GetHpString(m_LingGangStepTable.Exp));
    }

    /// <summary>
    /// Handles decomposition. The step fields are left as they were, and the bar animates from the
    /// stored OldStepExp up to the player's new experience.
    /// </summary>
    private void OnLingGangDecompose()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_LingGangFenJieSuccess);
        IsShowExpEffect = true;
        IsDecompose = true;
        // Starting from OldStepExp makes the bar grow from the value last shown rather than from
        // zero.
        UpdateOldStepExp = OldStepExp;
        m_LingGangStepTable = FB_LingGangStepBaseProvider.Instance.GetDataById(OldStep);
        if (m_LingGangStepTable == null)
        {
            Speed = 1000;
        }
        else
        {
            Speed = m_LingGangStepTable.Exp * 1.5f;
        }
      
        //更新属性，星星亮度
        UpdateLingGangStepAttr();
        UpdateStar();
        UpdateRedPoint();

        UIManager.SetLabel(LingGangStepExpLabel, "[FBFFFF]" + Utils.GetHpString(PlayerLingGangData.LingGangStepExp) + "/[B8D7FF]" + Utils.GetHpString(m_LingGangStepTable.Exp));
    }


    public void OnResolveBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // When decomposition is available, the decompose UI is opened and the value 21 is cached;
        // Start checks that cache to call this method again. Otherwise, an item tip is shown
        // instead.
        if(PlayerLingGangData.CanShowFenJieRedPoint())
        {
            UIManager.AddCacheUIInfo(21);
            UIManager.ShowUI(498);
            return;
        }
        UISprite sprite = ResolveButton.GetComponent<UISprite>();
        bool isRightSide = true;
        // The button position is converted into the first UI root's local space so left and right
        // can be judged by sign. A button right of centre anchors the tip at its left edge and
        // opens it to the left; otherwise the anchor is the right edge. The anchor's y moves up to
        // the top edge.
        Vector3 v3 = UIRoot.list[0].transform.InverseTransformPoint(sprite.transform.position);
        if (v3.x > 0)
        {
            v3.x -= sprite.width * 0.5f;
            isRightSide = false;
        }
        else
        {
            v3.x += sprite.width * 0.5f;
        }
        v3.y += sprite.height * 0.5f;
        // The tip item is built once from client config 5703 and reused on later clicks.
        if (DecItem == null)
        {
            DecItem = new CItem();
            DecItem.ItemId = FB_ClientConfigProvider.Instance.GetDataById(5703).Param;
        }
        Singleton<TipsManager>.Instance.ShowCommonItemTips(DecItem, isRightSide, v3, false);
    }

    CItem DecItem;
    /// <summary>
    /// Only sends the request. The panel changes when Event_LingGangStepLevelUp arrives and
    /// OnLingGangStepUp runs.
    /// </summary>
    public void OnStepUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (!CanStepUp())
        {
            return;
        }
        CG_LingGangStepLevelUp_Ask pCmd = new CG_LingGangStepLevelUp_Ask();
        NetworkSystem.Instance.SendMessage(pCmd);
    }
    #endregion
}
