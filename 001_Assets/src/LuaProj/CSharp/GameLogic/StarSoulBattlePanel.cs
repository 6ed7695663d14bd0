/*
 * Drives a UI panel that lists battle slots from the FB_HunJiangShangZhen config. For the selected
 * slot it shows the unit placed there with its level, attributes, yoke list and 3D model, and it
 * lets the player pick another unlocked unit or unlock a slot. Awake binds the widgets, then
 * OnShow builds the slot grid, sets red points and selects the first slot. Grid children are named
 * with config IDs that click handlers parse back, and "-1" marks spares. CurSelectIndex and
 * CurSelectId carry the selection between handlers, bOpenInfo gates detail refreshes, and two
 * server events redraw the panel after the buttons send requests.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;

// 命魂光环
class StarSoulBattlePanel : ComponentBase
{
    //rightTopLabel部分
    UIGrid                                  m_BattleGrid;
    GameObject                              m_BattleUnit;

    //rightBottomLabel部分
    UILabel                                 m_HunJiangName;
    GameObject                              m_NameObj;

    //leftUponLabel部分
    UISprite                                m_HunJiangFlag;
    UILabel                                 m_HunJiangStep;

    //右侧魂匠包含缘分部分
    GameObject                              m_HunJiangAttr;
    GameObject                              m_HunJiangNextAttr;
    UILabel[]                               m_HunJiangAttrList;
    UILabel[]                               m_HunJiangAttrValueList;
    UILabel[]                               m_HunJiangNextAttrValueList;
    UIGrid                                  m_YokeGrid;
    GameObject                              m_YokeUnit;

    //中间模型引用
    UITexture                               m_FakeTexture;

    //魂匠List
    UIScrollView                            m_HunJiangSV;
    UIGrid                                  m_HunJiangGrid;
    GameObject                              m_HunJiangUnit;

    //缘分按钮
    GameObject                              m_YokeBtn;

    //加入阵法按钮
    GameObject                              m_BattleBtn;
    GameObject                              m_BattleBtnRedPoint;
    GameObject                              m_BattleBtnShangZhen;
    GameObject                              m_BattleBtnChange;
    GameObject                              m_IsBattle;

    //解锁所需魂匠界面
    GameObject                              m_ItemUnlockPanel;
    UILabel                                 m_NeedItemLabel;
    UIItemCtrl                              m_UnlockItemCtrl;
    int                                     m_BitNum;

    //缘份面板
    YokeInfoPanel                           m_YokeInfoPanel;

    //激活阵法后的粒子特效
    GameObject[]                            m_RaceEffectPrefab;             //粒子的资源
    Transform                               m_RaceEffectParent;             //挂载粒子的父节点（虽然它是数组，但是两边都是用的m_RaceEffectParent，所以统一父节点，如果要改成两边不同父节点，要用数组）
    GameObject[]                            m_RaceEffect;                   //创建实例化粒子体

    //激活阵法的粒子
    string                                  m_BattleEffectPrefab;           //阵法的粒子资源
    Transform                               m_BattleEffectParent;           //挂载阵法粒子的父节点
    string                                  m_AttrEffectPrefab;             //属性特效的粒子资源
    Transform[]                             m_AttrEffectParent;             //挂载属性粒子的父节点

    //信息
    UILabel                                 m_TopRightLabel;
    UILabel                                 m_BottomRightLabel;
    UILabel                                 m_BottomLabel;

    /// <summary>
    /// Holds a slot config ID, or -1 before any slot is chosen. It is compared with grid child
    /// names and sent as the request index.
    /// </summary>
    int                                     CurSelectIndex;                 //当前选中的阵法
    /// <summary>
    /// Quality of the unit in the highlighted slot, or -1. OnBattleUnitBtnClick needs the old value
    /// to restore the previous slot's StarNum colour before it overwrites this field.
    /// </summary>
    int                                     CurSelectQuality;               //选中的魂匠的品阶
    /// <summary>
    /// Unit config ID shown in the detail area. Every detail Set method returns early while it is
    /// negative.
    /// </summary>
    int                                     CurSelectId;                    //当前操作的魂匠
    /// <summary>
    /// Slot ID the item unlock popup was opened for. OnUnlockBtnClick sends it and resets it to -1.
    /// </summary>
    int                                     CurSelectUnlockId;              //当前解锁的魂匠

    //左右移动队列
    Queue<Vector3>                          m_PageIndexQueue;
    bool                                    m_IsOnSpringMove;
    int                                     m_MaxPairCount;                 //魂匠的数量（非单位，是实际数量）
    int                                     m_MaxPageCount;                 //魂匠的页数（多少4*N个魂匠）

    //BattleGrid列表
    List<FB_HunJiangShangZhen>              m_ShowList;

    //Yoke缘分列表
    List<FB_HunJiangJiBanBase>              m_HunJiangYokeList;             //初始化得到的缘分列表
    List<FB_HunJiangJiBanBase>              m_NewHunJiangYokeList;          //重新排序后的缘分列表
    /// <summary>
    /// Set by SetHunJiangYokeListOrder. FillHunJiangYokeListInfo uses it as a position threshold,
    /// because complete yokes are placed first in the sorted list.
    /// </summary>
    int                                     m_AllInBattleNum;               //全部上阵的缘分数量
    /// <summary>
    /// Also a position threshold: the entries at positions up to this count are unlocked, and the
    /// entries after it are locked.
    /// </summary>
    int                                     m_UnlockYokeNum;                //解锁的缘分数量

    //选择魂匠列表
    List<FB_StarSoulUnitBase>               m_UnlockList;                   //初始化得到的魂匠列表
    /// <summary>
    /// Sorted copy of m_UnlockList, built by SetHunJiangListOrder in the same order as the list
    /// grid cells.
    /// </summary>
    List<FB_StarSoulUnitBase>               m_CurUnlockList;                //列表上的魂匠（初始化得到的魂匠列表）

    //创建人物尸体用
    public FakeObject                       FakeObj;
    GameObject                              WuEffect;

    //阵法种族字符串
    string[]                                m_RaceName;

    /// <summary>
    /// Reads through the game manager on every access, so it always reflects the current player
    /// data pool instead of a cached reference.
    /// </summary>
    StarSoulData StarSoulData
    {
        get { return GameManager.gameManager.PlayerDataPool.StarSoulData; }
    }

    //初始化
    void InitVariables()
    {
        m_HunJiangAttrList             = new UILabel[4];
        m_HunJiangAttrValueList        = new UILabel[4];
        m_HunJiangNextAttrValueList    = new UILabel[4];

        m_RaceEffectPrefab              = new GameObject[3];
        m_RaceEffect                    = new GameObject[3];
        m_BattleEffectPrefab            = "WSUIeffect/WS_UI_shenpu_04_shangzhen";
        m_AttrEffectPrefab              = "WSUIeffect/WS_UI_shuxingtisheng_01";
        m_AttrEffectParent              = new Transform[4];

        // The three selection IDs start at -1, meaning nothing is selected. CurSelectQuality keeps
        // its default of 0 until a slot is picked.
        CurSelectIndex                 = -1;
        CurSelectId                    = -1;
        CurSelectUnlockId              = -1;

        m_PageIndexQueue                = new Queue<Vector3>();
        m_IsOnSpringMove                = false;
        m_MaxPairCount                  = 0;
        m_MaxPageCount                  = 0;

        m_ShowList                      = new List<FB_HunJiangShangZhen>();

        m_HunJiangYokeList              = new List<FB_HunJiangJiBanBase>();
        m_NewHunJiangYokeList           = new List<FB_HunJiangJiBanBase>();
        m_AllInBattleNum                = 0;
        m_UnlockYokeNum                 = 0;

        m_UnlockList                    = new List<FB_StarSoulUnitBase>();
        m_CurUnlockList                 = new List<FB_StarSoulUnitBase>();

        m_RaceName                      = new string[] { "ren_", "mo_", "yao_" };

        m_BitNum                    = Utils.GetBitNumOfItemShowTypeList(2004);
        // Total number of unit config rows. FillHunJiangListInfo pads the list grid with empty
        // cells up to this count.
        m_MaxHunJiangUnitCount      = FB_StarSoulUnitBaseProvider.Instance.ListData.Count;
    }

    //获取Unity组件
    GameObject                              m_HunJiangListPanel;
    UIButton                                m_HunJiangSureBtn;
    CombatShow                              CombatList;
    GameObject                              m_YokeSkillUnit;


    /// <summary>
    /// Binds widgets by fixed positions in the attribute lists, so reordering those list entries
    /// silently rebinds fields. It also wires the button callbacks and hides both popups.
    /// </summary>
    void InitInspector()
    {
        AttributeList list = GetAttrList();

        List<GameObject> lstGameObj = list.m_lstGameObj;
        List<UILabel> lstLabel = list.m_lstLabel;
        List<UIButton> lstBtn = list.m_lstUIButton;

        //rightTopLabel部分
        m_BattleGrid                                = lstGameObj[0].GetComponent<UIGrid>();
        m_BattleUnit                                = lstGameObj[1];

        //rightBottomLabel部分
        m_HunJiangName                              = lstGameObj[2].GetComponent<UILabel>();
        m_NameObj                                   = lstGameObj[3];

        //选择魂匠界面
        m_HunJiangListPanel                         = lstGameObj[4];

        //leftUponLabel部分
        m_HunJiangFlag                              = lstGameObj[26].GetComponent<UISprite>();
        m_HunJiangStep                              = lstGameObj[27].GetComponent<UILabel>();

        //右侧魂匠包含缘分部分
        m_HunJiangAttr                              = lstGameObj[5];
        m_HunJiangNextAttr                          = lstGameObj[6];
        // The label arrays have four slots, so each attribute node is expected to have at most
        // four child rows. Each row has its value label as its first child.
        for (int i = 0; i < m_HunJiangAttr.transform.childCount; ++i)
        {
            m_HunJiangAttrList[i]                   = m_HunJiangAttr.transform.GetChild(i).GetComponent<UILabel>();
            m_HunJiangAttrValueList[i]              = m_HunJiangAttr.transform.GetChild(i).GetChild(0).GetComponent<UILabel>();
        }
        for (int i = 0; i < m_HunJiangNextAttr.transform.childCount; ++i)
        {
            m_HunJiangNextAttrValueList[i]          = m_HunJiangNextAttr.transform.GetChild(i).GetComponent<UILabel>();
        }
        m_YokeGrid                                  = lstGameObj[31].GetComponent<UIGrid>();
        m_YokeUnit                                  = lstGameObj[32];

        //中间部分
        m_FakeTexture                               = lstGameObj[7].GetComponent<UITexture>();
        // Shows the fake-object camera's render target, which makes the 3D model appear inside the
        // UI.
        m_FakeTexture.mainTexture                   = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        // Instantiates the object in lstGameObj[13] under lstGameObj[8] and attaches CombatShow,
        // which later receives the power value from SetHunJiangAttr.
        GameObject combatObj                        = NGUITools.AddChild(lstGameObj[8], lstGameObj[13]);
        CombatList                                  = CheckAndAddComp<CombatShow>(combatObj);

        //魂匠库
        m_HunJiangSV                                = lstGameObj[9].GetComponent<UIScrollView>();
        m_HunJiangGrid                              = lstGameObj[10].GetComponent<UIGrid>();
        m_HunJiangUnit                              = lstGameObj[11];

        //缘分按钮
        m_YokeBtn                                   = lstGameObj[12];
        m_YokeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnOpenYokeInfoPanelBtnClick));

        //加入阵法按钮
        m_BattleBtn                                 = lstGameObj[23];
        m_BattleBtnRedPoint                         = lstGameObj[24];
        m_IsBattle                                  = lstGameObj[25];
        m_IsBattle.SetActive(false);

        //解锁魂匠界面
        m_ItemUnlockPanel                           = lstGameObj[20];
        m_ItemUnlockPanel.SetActive(false);
        m_NeedItemLabel                             = lstGameObj[21].GetComponent<UILabel>();
        m_UnlockItemCtrl                            = CheckAndAddComp<UIItemCtrl>(lstGameObj[22]);

        //缘分面板
        m_YokeInfoPanel                             = CheckAndAddComp<YokeInfoPanel>(lstGameObj[33]);

        //阵法或魂匠按钮
        m_BattleBtnShangZhen                        = lstGameObj[43];
        m_BattleBtnChange                           = lstGameObj[44];
        m_BattleBtnShangZhen.GetComponent<UILabel>().text   = StrDictionary.GetClientDictionaryString(5425);
        m_BattleBtnChange.GetComponent<UILabel>().text      = StrDictionary.GetClientDictionaryString(5426);

        //缘分技能
        m_YokeSkillUnit                             = lstGameObj[45];

        //左右横移
        m_RightTweenRoot = lstGameObj[46];
        m_LeftTweenRoot = lstGameObj[47];

        WuEffect = lstGameObj[48];

        //特效
        m_BattleEffectParent                        = lstGameObj[29].transform;
        // The four-entry array fixes how many children of lstGameObj[30] are read as attribute
        // effect parents.
        for (int i = 0; i < m_AttrEffectParent.Length; ++i)
        {
            m_AttrEffectParent[i]                   = lstGameObj[30].transform.GetChild(i);
        }

        //信息
        m_TopRightLabel                             = lstLabel[0];
        m_BottomRightLabel                          = lstLabel[1];
        m_BottomLabel                               = lstLabel[2];
        m_AtrTimesLabel = lstLabel[3];

        //调用选择魂匠界面
        lstBtn[0].onClick.Add(new EventDelegate(OnOpenHunJiangListPanel));
        //解锁阵法按钮
        lstBtn[3].onClick.Add(new EventDelegate(OnUnlockBtnClick));
        //返回按钮
        lstBtn[4].onClick.Add(new EventDelegate(OnCloseItemUnlockPanelBtnClick));

        m_HunJiangSureBtn                           = lstBtn[7];
        lstBtn[7].onClick.Add(new EventDelegate(OnHunJiangSureBtnClick));
        lstBtn[9].onClick.Add(new EventDelegate(OnHunJiangJiBanBtnClick));
        lstBtn[10].onClick.Add(new EventDelegate(OnClickCloseHunJiangPanel));

        // Hidden at start. InitHunJiangListPanel reopens it with a zoom animation.
        m_HunJiangListPanel.SetActive(false);
    }

    //首次加载
    bool bFirstInit;
    bool bOpenInfo;
    GameObject m_RightTweenRoot;
    GameObject m_LeftTweenRoot;
    UILabel m_AtrTimesLabel;

    public override void Awake()
    {
        // The order matters. InitVariables allocates the arrays that InitInspector fills, and
        // OnEnable is called here directly so that the first OnShow runs while bFirstInit is true.
        // That forces OpenAllInfo or CloseAllInfo to apply even though bOpenInfo starts false.
        bFirstInit = true;

        InitVariables();
        InitInspector();
        OnEnable();

        //打开界面动画
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280f, 0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200f, 0.3f);


        bFirstInit = false;

        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_chibang_01", WuEffect, 0, "WuEffect");
    }

    public override void OnEnable()
    {
        // Refreshes the panel first, then subscribes. OnDisable removes the same two handlers, so
        // no updates arrive while the panel is disabled.
        OnShow();
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateHunJiangBattleInfo,       UpdateBattleInfo);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateHunJiangBattleUnlockInfo,      UpdateBattleUnlockInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateHunJiangBattleInfo,     UpdateBattleInfo);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateHunJiangBattleUnlockInfo,    UpdateBattleUnlockInfo);
    }

    public override void OnDestroy()
    {

    }

    public void OnShow()
    {
        //设置阵法列表
        SetBattleList();

        //设置魂匠列表
        SetHunJiangUnitList();

        //红点
        SetBattleRedPoint();

        //初始化布鲁
        SetDefaultUnit();

        //设置所有信息
        SetPanelInfo();

        //完成命魂任务后，自动打开指定阵法
        if (UIManager.GetCacheUIInfo() % 100 == 2)
        {
            UIManager.AddCacheUIInfo(-1);

            //按阵法解锁条件查找阵法解锁界面id
            int nIndex = 1;
            foreach (var v in FB_HunJiangShangZhenProvider.Instance.GetData())
            {
                SMDHunJiangShangZhenUnit tUnit = StarSoulData.GetShangZhenUnit(v.Value.ID);
                if (tUnit != null)
                {
                    if (v.Value.UnLockType == 2 && tUnit.IsActive == false)
                    {
                        nIndex = v.Value.ID;
                        break;
                    }
                }
            }

            //激活阵法匹配
            int nID = -1;
            // Matches that ID against grid child names. A non-numeric name ends OnShow without
            // selecting anything.
            for (int i = 0; i < m_BattleGrid.transform.childCount; ++i)
            {
                if (!int.TryParse(m_BattleGrid.transform.GetChild(i).gameObject.name, out nID))
                {
                    return;
                }

                if (nIndex == nID)
                {
                    // The target is usually inactive, so this goes through the unlock branches of
                    // OnBattleUnitBtnClick, for example showing a tip or opening the item popup.
                    OnBattleUnitBtnClick(m_BattleGrid.transform.GetChild(i).gameObject);
                    break;
                }
            }
        }
    }

    public void OnHide()
    {

    }

    //红点
    void SetBattleRedPoint()
    {
        SetUnitRedPoint();
    }

    //初始化布鲁
    void SetDefaultUnit()
    {
        // Clicks the first grid child. When CurSelectIndex already equals its ID, the handler
        // returns without changes, so the current details stay as they are.
        OnBattleUnitBtnClick(m_BattleGrid.transform.GetChild(0).gameObject);
    }

    //右侧
    //中间
    //左侧
    void OpenAllInfo()
    {
        // 如果已经处于激活状态时，不进入判断状态
        if (bOpenInfo && !bFirstInit)
            return;

        // bOpenInfo must be set because SetPanelInfo does nothing while it is false. The guard
        // above makes repeated opens no-ops, except during Awake.
        bOpenInfo = true;
        OpenRightInfo();
        OpenMiddleInfo();
        OpenLeftInfo();
    }

    //右侧
    //中间
    //左侧
    void CloseAllInfo()
    {
        // 如果没在激活状态，不进入判断状态
        if (!bOpenInfo && !bFirstInit)
            return;

        // Clearing bOpenInfo turns later SetPanelInfo calls into no-ops until a slot with a unit,
        // or a list unit, is selected.
        bOpenInfo = false;
        CloseRightInfo();
        CloseMiddleInfo();
        CloseLeftInfo();
    }

    //阵法列表
    void SetBattleList()
    {
        // Rebuilt from the provider on every call, so slot order follows the provider's
        // enumeration order.
        m_ShowList.Clear();

        foreach (var v in FB_HunJiangShangZhenProvider.Instance.GetData())
            m_ShowList.Add(v.Value);

        FillBattleListInfo(m_ShowList);
    }

    /// <summary>
    /// Reuses existing grid children by position and instantiates m_BattleUnit only when the grid
    /// runs short. Each child is named with its slot ID so the click and red point code can read
    /// the ID back. For example, 6 slots over a grid of 8 children leave children 6 and 7 hidden
    /// and named "-1".
    /// </summary>
    void FillBattleListInfo(List<FB_HunJiangShangZhen> vList)
    {
        int nIndex = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            FB_HunJiangShangZhen vData = vList[i];

            GameObject go = null;
            if (nIndex < m_BattleGrid.transform.childCount)
            {
                go = m_BattleGrid.transform.GetChild(nIndex).gameObject;
            }

            if (go == null)
            {
                go = GameObject.Instantiate(m_BattleUnit, m_BattleGrid.transform);
            }

            // Assigned rather than added, so repeated refreshes do not stack click handlers.
            UIEventListener.Get(go).onClick = OnBattleUnitBtnSound;

            ++nIndex;
            go.name = vData.ID.ToString();
            go.SetActive(true);

            SetBattleUnit(go.transform, vData);
        }

        //删掉无用的对象
        for (int i = nIndex; i < m_BattleGrid.transform.childCount; ++i)
        {
            Transform trans = m_BattleGrid.transform.GetChild(i);

            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }

        m_BattleGrid.Reposition();
    }

    //阵法种族资源优化路径
    public string[] RaceSpritePath = new string[] { "b_mingpu_shanghzenfazhen_img_ren",
                                                    "b_mingpu_shanghzenfazhen_img_mo",
                                                    "b_mingpu_shanghzenfazhen_img_yao" };
    void SetBattleUnit(Transform trans, FB_HunJiangShangZhen vData)
    {
        // Returns without touching the child when the config row or the player slot data is
        // missing, so that child keeps its previous look.
        if (vData == null) return;

        Transform temp;
        UILabel nameLabel = null;

        SMDHunJiangShangZhenUnit tData = StarSoulData.GetShangZhenUnit(vData.ID);
        if (tData == null) return;

        FB_StarSoulUnitBase tHunJiangData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(tData.HunJiangId);

        // Stays -1 unless the slot is active and its unit config exists. SetShangZhenButtonSelect
        // treats -1 as "leave the StarNum colour alone".
        int quality = -1;

        //_LockBg背景
        temp = trans.Find("Item/LockBg");
        if (temp != null)
        {
            if (tData.IsActive)
            {
                temp.gameObject.SetActive(false);
            }
            else
            {
                temp.gameObject.SetActive(true);
            }
        }

        //_LockBg背景
        temp = trans.Find("Item/LockBg2");
        if (temp != null)
        {
            if (tData.IsActive)
            {
                temp.gameObject.SetActive(false);
            }
            else
            {
                temp.gameObject.SetActive(true);
            }
        }

        //_QualityIcon
        //_FrameIcon
        temp = trans.Find("Item/QualityIcon");
        if (temp != null)
        {
            // The quality frame and the icon need both an active slot and a known unit; otherwise
            // the frame is hidden and the icon sprite is cleared.
            if (tHunJiangData != null && tData.IsActive)
            {
                temp.gameObject.SetActive(true);
                quality = tHunJiangData.Quality;
                UIManager.SetSprite(temp.GetComponent<UISprite>(), Utils.GetItemQualityContent(tHunJiangData.Quality));
            }
            else
            {
                temp.gameObject.SetActive(false);
            }
        }

        //_Frame需要隐藏还是什么
        temp = trans.Find("Item/Icon");
        if (temp != null)
        {
            if (tHunJiangData != null && tData.IsActive)
            {
                UIManager.SetItemIcon(temp.GetComponent<UISprite>(), tHunJiangData.ItemIcon);
            }
            else
            {
                UIManager.SetSprite(temp.GetComponent<UISprite>(), "");
            }
        }

        //阵法名称刷新
        temp = trans.Find("Name");
        if (temp != null)
        {
            nameLabel = temp.GetComponent<UILabel>();
            if (tHunJiangData != null && tData.IsActive)
            {
                quality = tHunJiangData.Quality;
                UIManager.SetLabel(nameLabel, tHunJiangData.Name);
                UIManager.SetLabelColorByQuality(nameLabel, quality);
            }
            else
            {
                // An empty or inactive slot shows no name text.
                nameLabel.text = null;
            }
        }

        //_State未选中的时候不显示（用来显示需要几本成就
        temp = trans.Find("State");
        if (temp != null)
        {
            nameLabel = temp.GetComponent<UILabel>();
            // The hint follows the unlock type of an inactive slot: the yoke type, the item type,
            // or the gold type when its first parameter is not -1, which formats that parameter
            // into the text. Anything else, including an active slot whose unit is not in the
            // config, falls through to the default string.
            if (tHunJiangData != null && tData.IsActive)
            {
                nameLabel.text = null;
            }
            else if (vData.UnLockType == (int)UnLockHunJiangType.BuyYokeByYoke && !tData.IsActive)
            {
                UIManager.SetLabel(nameLabel, StrDictionary.GetClientDictionaryString(5413));
            }
            else if (vData.UnLockType == (int)UnLockHunJiangType.BuyItem && !tData.IsActive)
            {
                UIManager.SetLabel(nameLabel, StrDictionary.GetClientDictionaryString(5414));
            }
            else if (vData.UnLockType == (int)UnLockHunJiangType.BuyGold && !tData.IsActive && vData.GetUnLockParamList(0) != -1)
            {
                UIManager.SetLabel(nameLabel, StrDictionary.GetClientDictionaryString(5410, vData.GetUnLockParamList(0)));
            }
            else
            {
                UIManager.SetLabel(nameLabel, StrDictionary.GetClientDictionaryString(5412));
            }
        }

        //_星星显示（如果已激活，则会显示阵法等级
        temp = trans.Find("StarNum");
        if (temp != null)
        {
            nameLabel = temp.GetComponent<UILabel>();
            if (tHunJiangData != null && tData.IsActive)
            {
                temp.gameObject.SetActive(true);
                // StarNum shows the unit's level, not a star count. If the player has no entry for
                // the unit, the label text is left unchanged.
                SMDStarSoulDataUnit tSSDUData = StarSoulData.GetHunJiangUnit(tData.HunJiangId);
                if (tSSDUData != null)
                {
                    UIManager.SetLabel(nameLabel, tSSDUData.Level.ToString());
                }
            }
            else
            {
                temp.gameObject.SetActive(false);
            }
        }

        //_QualityEffect
        temp = trans.Find("Item/QualityEffect/Common");
        if (temp != null)
        {
            if (tHunJiangData != null && tData.IsActive)
            {
                temp.gameObject.SetActive(true);
                for (int i = 0; i < temp.childCount; ++i)
                {
                    // Only the child whose index equals Quality minus HunJiangQuality.White stays
                    // visible. For example, a quality two steps above White shows child 2 and
                    // hides the others.
                    temp.GetChild(i).gameObject.SetActive(i == tHunJiangData.Quality - (int)HunJiangQuality.White ? true : false);
                }
            }
            else
            {
                temp.gameObject.SetActive(false);
            }
        }

        //阵法按钮
        bool is_select = (CurSelectIndex == vData.ID);
        SetShangZhenButtonSelect(trans, is_select, quality);
    }

    void SetShangZhenButtonSelect(Transform trans, bool bSelect, int nQuality)
    {
        // Disabling the selected slot's button blocks clicks on it while it is selected, and the
        // Select and UnSelect children swap visibility.
        UIButton btn = trans.GetComponent<UIButton>();
        if (btn != null)
            btn.isEnabled = !bSelect;

        Transform temp = trans.Find("Button");
        if (temp != null)
        {
            Transform t = temp.Find("Select");

            if (t != null)
                t.gameObject.SetActive(bSelect);

            t = temp.Find("UnSelect");
            if (t != null)
                t.gameObject.SetActive(!bSelect);
        }

        // With quality -1 the StarNum colour is skipped. Otherwise StarNum turns dark when
        // selected and light when not.
        if (nQuality == -1)
            return;

        temp = trans.Find("StarNum");
        if (temp != null)
        {
            UILabel l = temp.GetComponent<UILabel>();

            string s = bSelect ? "2d303c" : "FBFFFF";
            l.color = Utils.GetColorByString(s);
        }
    }

    void SetUnitRedPoint()
    {
        // bLight records whether any active slot got a red point, and it drives
        // m_BattleBtnRedPoint at the end.
        GameObject go = null;
        bool bLight = false;

        //有未上阵的魂匠时，直接点亮布鲁界面弹窗的红点
        bool bNotBattle = StarSoulData.IsHunJiangNotBattle();

        // Spares named "-1" are skipped. A non-numeric name returns before m_BattleBtnRedPoint is
        // updated.
        for (int i = 0; i < m_BattleGrid.transform.childCount; ++i)
        {
            go = m_BattleGrid.transform.GetChild(i).gameObject;

            int nIndex = -1;
            if (!int.TryParse(go.name, out nIndex))
            {
                return;
            }

            if (nIndex < 0)
                continue;

            Transform tRedPoint = go.transform.Find("RedPoint");
            if (tRedPoint != null)
            {
                // Reset first, so a slot that no longer qualifies loses its point.
                tRedPoint.gameObject.SetActive(false);

                //获取阵法
                SMDHunJiangShangZhenUnit tUnit = StarSoulData.GetShangZhenUnit(nIndex);

                //阵法是否解锁过
                if (tUnit.IsActive)
                {
                    //点亮可上阵魂匠的阵法是否有红点
                    if (bNotBattle)
                    {
                        // An active slot gets a point only when some unit is outside every slot
                        // and this slot is empty (HunJiangId below 0). Any such slot also lights
                        // m_BattleBtnRedPoint.
                        bool bOn = tUnit.HunJiangId < 0 ? true : false;
                        if (bOn)
                        {
                            bLight = true;
                        }

                        tRedPoint.gameObject.SetActive(bOn);
                    }
                }
                else
                {
                    // An inactive slot defers to StarSoulData for its point, and these points
                    // never light m_BattleBtnRedPoint.
                    bool bOn = StarSoulData.CanShowBattleCanUnLockRedPoint(nIndex);

                    tRedPoint.gameObject.SetActive(bOn);
                }
            }
        }

        m_BattleBtnRedPoint.SetActive(bLight);
    }

    void SetHunJiangNameAndRace()
    {
        if (CurSelectId < 0)
        {
            return;
        }

        FB_StarSoulUnitBase tData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurSelectId);
        if (tData == null)
        {
            return;
        }

        // Only the name label is written.
        UIManager.SetLabel(m_HunJiangName, tData.Name);
    }

    void SetHunJiangStep()
    {
        if (CurSelectId < 0)
        {
            return;
        }

        int n = StarSoulData.GetStarSoulLevel(CurSelectId);

        // Groups levels into bands of eight. For example, level 8 gives (8 - 1) / 8 = 0 and level
        // 9 gives 1. Integer division truncates toward zero, so level 0 also gives 0.
        SetJieState((n - 1) / 8);
    }

    void CloseRightInfo()
    {
        // Hides the flag, the attribute columns and the yoke grid and shows the two placeholder
        // labels. OpenRightInfo is the exact inverse.
        m_HunJiangFlag.gameObject.SetActive(false);
        m_HunJiangAttr.SetActive(false);
        m_HunJiangNextAttr.SetActive(false);
        m_YokeGrid.gameObject.SetActive(false);

        m_TopRightLabel.gameObject.SetActive(true);
        m_BottomRightLabel.gameObject.SetActive(true);
    }

    void OpenRightInfo()
    {
        m_HunJiangFlag.gameObject.SetActive(true);
        m_HunJiangAttr.SetActive(true);
        m_HunJiangNextAttr.SetActive(true);
        m_YokeGrid.gameObject.SetActive(true);

        m_TopRightLabel.gameObject.SetActive(false);
        m_BottomRightLabel.gameObject.SetActive(false);
    }

    void CloseLeftInfo()
    {
        // The yoke grid is also toggled by the right-side open and close methods, so the most
        // recent call decides its state.
        m_NameObj.SetActive(false);

        m_YokeGrid.gameObject.SetActive(false);
    }

    void OpenLeftInfo()
    {
        m_NameObj.SetActive(true);

        m_YokeGrid.gameObject.SetActive(true);
    }

    void OpenMiddleInfo()
    {
        m_FakeTexture.gameObject.SetActive(true);
        CombatList.gameObject.SetActive(true);
        m_YokeBtn.gameObject.SetActive(true);

        // m_BottomLabel is the counterpart that is shown when the middle area is closed.
        m_BottomLabel.gameObject.SetActive(false);
    }

    void CloseMiddleInfo()
    {
        CombatList.gameObject.SetActive(false);
        m_FakeTexture.gameObject.SetActive(false);
        m_YokeBtn.gameObject.SetActive(false);

        m_BottomLabel.gameObject.SetActive(true);
    }

    void SetHunJiangAttr()
    {
        if (CurSelectId < 0)
        {
            return;
        }

        // The level defaults to 1 when the player has no entry for this unit.
        int n = 1;
        SMDStarSoulDataUnit tUnit = StarSoulData.GetHunJiangUnit(CurSelectId);
        if (tUnit != null)
        {
            n = tUnit.Level;
        }

        // The level row key is the unit ID times 100 plus the level. For example, unit 12 at level
        // 3 reads row 1203. A missing row leaves every attribute widget unchanged.
        FB_StarSoulUnitLevel tSLData = FB_StarSoulUnitLevelProvider.Instance.GetDataById(CurSelectId * 100 + n);
        if (tSLData == null)
        {
            return;
        }

        // Gets the slot ID that holds this unit, or -1. When that slot's config exists, the
        // displayed values include its multiplier.
        int nIndex = StarSoulData.IsHunJiangOnBattle(CurSelectId);
        FB_HunJiangShangZhen tSZData = null;
        bool isSZ = false;
        if (nIndex != -1)
        {
            tSZData = FB_HunJiangShangZhenProvider.Instance.GetDataById(nIndex);
            if (tSZData != null)
            {
                isSZ = true;
            }
        }

        float combat = 0;
        for (int i = 0; i < m_HunJiangAttrList.Length; ++i)
        {
            string strName = null;
            string strValue = null;
            int nValue = 0;

            // Rows with a negative attribute ID are hidden, and nothing from them adds to the
            // power total.
            if (tSLData.GetAttrIdList(i) < 0)
            {
                m_HunJiangAttrList[i].gameObject.SetActive(false);
            }
            else
            {
                m_HunJiangAttrList[i].gameObject.SetActive(true);
                FB_AttrPowerBase tAttrPowerData;

                strName = UITool.GetFormatAttrName(tSLData.GetAttrIdList(i));
                if (isSZ)
                {
                    // The slot bonus multiplies by 1 plus the multiplier. For example, a value of
                    // 200 with a multiplier of 0.5 gives RoundToInt(300) = 300.
                    nValue = Mathf.RoundToInt(tSLData.GetAttrValueList(i) * (tSZData.ShangZhenAttrmultiple + 1f));
                }
                else
                {
                    nValue = tSLData.GetAttrValueList(i);
                }
                strValue = UIManager.GetAttrValueTxt(nValue, (EPropertyType)tSLData.GetAttrIdList(i));

                tAttrPowerData = FB_AttrPowerBaseProvider.Instance.GetDataById(tSLData.GetAttrIdList(i));
                if (tAttrPowerData != null)
                {
                    // Power accumulates as value times Ratio for each shown attribute. An
                    // attribute with no power config adds nothing.
                    combat += nValue * tAttrPowerData.Ratio;
                }

                UIManager.SetLabel(m_HunJiangAttrList[i], strName + "：");
                UIManager.SetLabel(m_HunJiangAttrValueList[i], strValue);
            }
        }

        // The float total is cast to long, which drops the fraction. For example, 1234.9 is shown
        // as 1234.
        CombatList.SetCombat((long)combat, false, true);

        //魂匠没放到阵法里，后面会显示属性加成
        if (isSZ)
        {
            m_HunJiangNextAttr.SetActive(false);
        }
        else
        {
            // A unit that is not in a slot shows its base values, plus a preview of the bonus the
            // selected slot would add.
            m_HunJiangNextAttr.SetActive(true);

            FB_HunJiangShangZhen tSZData2 = FB_HunJiangShangZhenProvider.Instance.GetDataById(CurSelectIndex);
            if (tSZData2 == null)
            {
                // If CurSelectIndex has no config, the column stays visible with its previous
                // text.
                return;
            }

            for (int i = 0; i < m_HunJiangNextAttrValueList.Length; ++i)
            {
                string strValue = null;

                if (tSLData.GetAttrValueList(i) < 0)
                {
                    m_HunJiangNextAttrValueList[i].gameObject.SetActive(false);
                }
                else
                {
                    m_HunJiangNextAttrValueList[i].gameObject.SetActive(true);
                    // The preview is the value times the multiplier. For example, 200 × 0.5
                    // displays "+100".
                    strValue = UIManager.GetAttrValueTxt(Mathf.RoundToInt(tSLData.GetAttrValueList(i) * tSZData2.ShangZhenAttrmultiple), (EPropertyType)tSLData.GetAttrIdList(i));

                    UIManager.SetLabel(m_HunJiangNextAttrValueList[i], ("+" + strValue));
                }
            }

        }
    }

    void SetHunJiangYokeList()
    {
        if (CurSelectId < 0)
        {
            return;
        }

        // Collects every yoke config whose unit ID list contains the selected unit. The break
        // keeps each yoke from being added twice.
        m_HunJiangYokeList.Clear();

        foreach (var v in FB_HunJiangJiBanBaseProvider.Instance.GetData())
        {
            for (int j = 0; j < v.Value.HunJiangIDListLength; j++)
            {
                if (v.Value.GetHunJiangIDList(j) == CurSelectId)
                {
                    m_HunJiangYokeList.Add(v.Value);
                    break;
                }
            }
        }

        SetHunJiangYokeListOrder(m_HunJiangYokeList);
    }

    void SetHunJiangYokeListOrder(List<FB_HunJiangJiBanBase> vList)
    {
        // The counters restart on every call because FillHunJiangYokeListInfo reads them as
        // positions in the new list.
        m_NewHunJiangYokeList.Clear();
        m_AllInBattleNum = 0;
        m_UnlockYokeNum = 0;

        List<FB_HunJiangJiBanBase> tList1 = new List<FB_HunJiangJiBanBase>();
        List<FB_HunJiangJiBanBase> tList2 = new List<FB_HunJiangJiBanBase>();
        List<FB_HunJiangJiBanBase> tList3 = new List<FB_HunJiangJiBanBase>();

        //排序时三种情况都需要排序好，不然上阵解锁排序部分排不了
        for (int i = 0; i < vList.Count; ++i)
        {
            int nId = 0;

            bool isUnlock = false;
            int nOnOkNum = 0;
            // Scans IDs up to the first negative one, which ends the list. It counts the positive
            // IDs and, separately, the scanned IDs that sit in some slot.
            for (int j = 0; j < vList[i].HunJiangIDListLength; ++j)
            {
                if (vList[i].GetHunJiangIDList(j) < 0)
                    break;

                if (vList[i].GetHunJiangIDList(j) > 0)
                    ++nId;

                int nIndex = StarSoulData.IsHunJiangOnBattle(vList[i].GetHunJiangIDList(j));
                if (nIndex != -1)
                {
                    ++nOnOkNum;
                }
            }

            if (StarSoulData.GetYokeUnit(vList[i].ID) != null)
            {
                isUnlock = true;
            }

            // A yoke counts as complete when every counted unit is in a slot and the player has
            // the yoke entry. For example, IDs {3, 7, -1} with both units placed and the yoke
            // owned go to tList1.
            if (nId == nOnOkNum && isUnlock)
            {
                tList1.Add(vList[i]);       //全部可以上阵的
                ++m_AllInBattleNum;
                ++m_UnlockYokeNum;
            }
            else if (isUnlock)
            {
                tList2.Add(vList[i]);       //没有全部可以上阵的，但是已解锁的
                ++m_UnlockYokeNum;
            }
            else
            {
                tList3.Add(vList[i]);       //未解锁的
            }
        }

        // The fixed order of complete, then unlocked, then locked, each bucket sorted by
        // CompareYokeUnit, is what makes the two counters usable as position thresholds.
        if (tList1.Count > 0)
        {
            tList1.Sort((x, y) => { return StarSoulData.CompareYokeUnit(x, y); });
            m_NewHunJiangYokeList.AddRange(tList1);
        }

        if (tList2.Count > 0)
        {
            tList2.Sort((x, y) => { return StarSoulData.CompareYokeUnit(x, y); });
            m_NewHunJiangYokeList.AddRange(tList2);
        }

        if (tList3.Count > 0)
        {
            tList3.Sort((x, y) => { return StarSoulData.CompareYokeUnit(x, y); });
            m_NewHunJiangYokeList.AddRange(tList3);
        }

        FillHunJiangYokeListInfo(m_NewHunJiangYokeList);
    }

    void FillHunJiangYokeListInfo(List<FB_HunJiangJiBanBase> vList)
    {
        int nIndex = 0;
        // Two yokes share one row, so the row count is the ceiling of half the list. For example,
        // 5 yokes need 3 rows, and 0 yokes need none.
        int nCount = vList.Count % 2 == 0 ? vList.Count / 2 : vList.Count / 2 + 1;  //需要生成的布局的个数
        for (int i = 0; i < nCount; ++i)
        {
            GameObject go = null;
            if (nIndex < m_YokeGrid.transform.childCount)
            {
                go = m_YokeGrid.transform.GetChild(nIndex).gameObject;
            }

            if (go == null)
            {
                go = GameObject.Instantiate(m_YokeUnit, m_YokeGrid.transform);
            }

            ++nIndex;
            go.name = nIndex.ToString();
            go.SetActive(true);

            FB_HunJiangJiBanBase tData = vList[i * 2];
            if (tData != null)
            {
                GameObject goChild = go.transform.GetChild(0).gameObject;
                goChild.SetActive(true);

                string str = null;
                // Positions are 1-based. With 2 complete yokes, 3 unlocked and 5 in total,
                // positions 1 and 2 get the quality colour plus the extra string, position 3 gets
                // only the colour, and positions 4 and 5 are greyed.
                if (i * 2 + 1 > m_UnlockYokeNum)
                {
                    str = "[818181FF]" + tData.Name + "[-]";
                }
                else if (i * 2 + 1 > m_AllInBattleNum)
                {
                    str = ChatTool.SetTextColor(ColorManager.ItemQualityColor[tData.Quality], tData.Name);
                }
                else
                {
                    str = ChatTool.SetTextColor(ColorManager.ItemQualityColor[tData.Quality], tData.Name + StrDictionary.GetClientDictionaryString(5448));
                }

                UIManager.SetLabel(goChild.GetComponent<UILabel>(), str);
            }

            // An odd count leaves the last row without a second entry. For example, with 5 yokes,
            // row 2 has 2 × 2 + 2 = 6 > 5, so child 1 is hidden and the loop ends.
            if (i * 2 + 2 > vList.Count)
            {
                go.transform.GetChild(1).gameObject.SetActive(false);
                break;
            }

            FB_HunJiangJiBanBase tData2 = vList[i * 2 + 1];
            if (tData2 != null)
            {
                GameObject goChild = go.transform.GetChild(1).gameObject;
                goChild.SetActive(true);

                string str = null;
                if (i * 2 + 2 > m_UnlockYokeNum)
                {
                    str = "[818181FF]" + tData2.Name + "[-]";
                }
                else if (i * 2 + 2 > m_AllInBattleNum)
                {
                    str = ChatTool.SetTextColor(ColorManager.ItemQualityColor[tData2.Quality], tData2.Name);
                }
                else
                {
                    str = ChatTool.SetTextColor(ColorManager.ItemQualityColor[tData2.Quality], tData2.Name + StrDictionary.GetClientDictionaryString(5448));
                }

                UIManager.SetLabel(goChild.GetComponent<UILabel>(), str);
            }
        }

        // Rows beyond those used are hidden and named "-1". An empty list hides every row.
        for (int i = nIndex; i < m_YokeGrid.transform.childCount; ++i)
        {
            Transform tran = m_YokeGrid.transform.GetChild(i);

            tran.gameObject.SetActive(false);
            tran.name = "-1";
        }

        m_YokeGrid.Reposition();
    }

    void SetHunJiangModel()
    {
        if (CurSelectId < 0)
        {
            return;
        }

        FB_StarSoulUnitBase tData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(CurSelectId);
        if (tData == null)
        {
            return;
        }

        // The fake object is rebuilt only when no model exists or its ID differs from the unit's
        // FakeObjId, so reselecting a unit with the same model keeps the current one.
        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != tData.FakeObjId)
        {
            //重新创建一个人物尸体
            FakeObj.initFakeObject(tData.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer,
                                   -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null, null);

            FakeObj.PlayLeisureAnim(true);
        }
    }

    void SetHunJiangUnitList()
    {
        // Keeps the units flagged for UI display that the player has unlocked, in provider order.
        // Sorting happens later in SetHunJiangListOrder.
        m_UnlockList.Clear();

        foreach (var v in FB_StarSoulUnitBaseProvider.Instance.GetData())
        {
            if (v.Value.IsShowOnUI == false)
                continue;

            if (StarSoulData.IsHunJiangUnLock(v.Value.ID))
            {
                m_UnlockList.Add(v.Value);
            }
        }
    }

    void SetHunJiangListOrder(List<FB_StarSoulUnitBase> vList)
    {
        // Sorts a copy, so m_UnlockList keeps provider order for the next open of the list.
        List<FB_StarSoulUnitBase> tList = new List<FB_StarSoulUnitBase>();
        tList.AddRange(vList);

        if (tList.Count > 0)
        {
            tList.Sort((x, y) => { return StarSoulData.CompareUnlockUnit2(x, y); });
        }

        // Pages hold four units and the page count rounds up. For example, 9 units give 9 / 4 = 2
        // pages, plus 1 for the remainder, so 3 pages.
        m_MaxPairCount = tList.Count;
        m_MaxPageCount = tList.Count / 4;
        if ((tList.Count % 4) != 0)
            ++m_MaxPageCount;

        m_CurUnlockList.Clear();
        m_CurUnlockList.AddRange(tList);

        FillHunJiangListInfo(tList);
    }

    void FillHunJiangListInfo(List<FB_StarSoulUnitBase> vList)
    {
        int nIndex = 0;
        for (int i = 0; i < vList.Count; ++i)
        {
            FB_StarSoulUnitBase vData = vList[i];

            GameObject go = null;
            if (nIndex < m_HunJiangGrid.transform.childCount)
            {
                go = m_HunJiangGrid.transform.GetChild(nIndex).gameObject;
            }

            if (go == null)
            {
                go = GameObject.Instantiate(m_HunJiangUnit, m_HunJiangGrid.transform);
            }

            // Assigned rather than added, so reused cells never stack click handlers.
            UIEventListener.Get(go).onClick = OnHunJiangUnitBtnClick;

            ++nIndex;
            go.name = vData.ID.ToString();
            go.SetActive(true);

            SetHunJiangUnit(go.transform, vData);
        }

        //不足魂匠总数时补上空的格子
        for (int i = vList.Count; i < m_MaxHunJiangUnitCount; ++i)
        {
            GameObject go = null;
            if (nIndex < m_HunJiangGrid.transform.childCount)
            {
                go = m_HunJiangGrid.transform.GetChild(nIndex).gameObject;
            }

            if (go == null)
            {
                go = GameObject.Instantiate(m_HunJiangUnit, m_HunJiangGrid.transform);
            }

            ++nIndex;

            go.name = "-1";
            go.SetActive(true);
            SetHunJiangUnit(go.transform);
        }

        //删掉无用的对象
        for (int i = nIndex; i < m_HunJiangGrid.transform.childCount; ++i)
        {
            Transform tran = m_HunJiangGrid.transform.GetChild(i);
            tran.name = "-1";
        }

        //魂匠grid重置位置
        m_HunJiangGrid.Reposition();
        // After the grid is rebuilt, the scroll view returns to its start position.
        m_HunJiangSV.ResetPosition();
    }

    int m_MaxHunJiangUnitCount;
    void SetHunJiangUnit(Transform trans, FB_StarSoulUnitBase vData)
    {
        // Returns early when the player has no entry for the unit, so the cell keeps whatever a
        // previous fill left there.
        if (vData == null) return;

        SMDStarSoulDataUnit tData = StarSoulData.GetHunJiangUnit(vData.ID);
        if (tData == null) return;

        Transform temp = trans.Find("QualityIcon");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            UIManager.SetSprite(temp.GetComponent<UISprite>(), Utils.GetItemQualityContent(vData.Quality));
        }

        temp = trans.Find("Icon");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            UIManager.SetItemIcon(temp.GetComponent<UISprite>(), vData.ItemIcon);
        }

        temp = trans.Find("StarNum");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            UIManager.SetLabel(temp.GetComponent<UILabel>(), tData.Level.ToString());     //星数显示为魂匠等级
        }

        temp = trans.Find("Battle");
        if (temp != null)
        {
            // Also chooses the cell InitHunJiangListPanel will click. The currently selected unit
            // wins when it sits in a slot. Otherwise, when nothing is selected, the first cell in
            // sorted order whose unit is not in a slot is chosen.
            if (StarSoulData.IsHunJiangOnBattle(vData.ID) != -1)        //是否在阵法上
            {
                if (m_SelectHunJiangObj == null && CurSelectId == vData.ID)
                    m_SelectHunJiangObj = trans.gameObject;

                temp.gameObject.SetActive(true);
            }
            else
            {
                if (m_SelectHunJiangObj == null && CurSelectId == -1/*first*/)
                    m_SelectHunJiangObj = trans.gameObject;

                temp.gameObject.SetActive(false);
            }
        }

        temp = trans.Find("QualityEffect/Common");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            for (int i = 0; i < temp.childCount; ++i)
            {
                temp.GetChild(i).gameObject.SetActive(i == vData.Quality - (int)HunJiangQuality.White);
            }
        }
    }

    //重置界面
    void SetHunJiangUnit(Transform trans)
    {
        // Blank cell version: hides every part that the data version shows, so a reused cell shows
        // no leftover icon or badge.
        Transform temp = trans.Find("QualityIcon");
        if (temp != null)
            temp.gameObject.SetActive(false);

        temp = trans.Find("Icon");
        if (temp != null)
            temp.gameObject.SetActive(false);

        temp = trans.Find("StarNum");
        if (temp != null)
            temp.gameObject.SetActive(false);

        temp = trans.Find("Battle");
        if (temp != null)
            temp.gameObject.SetActive(false);

        temp = trans.Find("QualityEffect/Common");
        if (temp != null)
            temp.gameObject.SetActive(false);
    }

    void SetHunJiangButtonSelect(Transform trans, bool bSelect)
    {
        // Like the slot buttons, the selected cell is disabled and shows SelectIcon.
        UIButton btn = trans.GetComponent<UIButton>();
        if (btn != null)
            btn.isEnabled = !bSelect;

        Transform temp = trans.Find("SelectIcon");
        if (temp != null)
            temp.gameObject.SetActive(bSelect);
    }

    void ClearAllHunJiangButtonSelect()
    {
        // Clears every cell, including blank and spare ones, before a single cell is marked.
        for (int i = 0; i < m_HunJiangGrid.transform.childCount; ++i)
        {
            Transform trans = m_HunJiangGrid.transform.GetChild(i);

            SetHunJiangButtonSelect(trans, false);
        }
    }

    void SetBattleBtnIsShow()
    {
        m_BattleBtn.SetActive(true);
    }

    //设置魂匠界面提交按钮显示
    void SetHunJiangClickBtn()
    {
        // The confirm button is disabled when no unit is chosen, or when the chosen unit already
        // occupies the selected slot.
        if (CurSelectId < 0)
        {
            m_HunJiangSureBtn.isEnabled = false;
            return;
        }

        //如果上阵的和上阵的魂匠是同一个的话，提交按键禁用
        if (IsCurHunJiangLimit())
        {
            m_HunJiangSureBtn.isEnabled = false;
            return;
        }

        m_HunJiangSureBtn.isEnabled = true;
    }

    bool IsCurHunJiangLimit()
    {
        // A slot ID of 0 or below counts as no slot, so the confirm button stays enabled.
        if (CurSelectIndex <= 0)
        {
            return false;
        }

        SMDHunJiangShangZhenUnit tUnit = StarSoulData.GetShangZhenUnit(CurSelectIndex);
        if (tUnit == null)      //还没解锁，不显示魂匠
        {
            return false;
        }

        if (!tUnit.IsActive)    //还没解锁，不显示魂匠
        {
            return false;
        }

        if (tUnit.HunJiangId > 0 && tUnit.HunJiangId == CurSelectId)
        {
            return true;
        }

        return false;
    }

    void SetBattleBtnIsShow(bool bShow)
    {
        // Exactly one of the two labels is visible: true shows the change label, false shows the
        // other label.
        m_BattleBtnChange.SetActive(bShow);
        m_BattleBtnShangZhen.SetActive(!bShow);
    }

    void SetItemUnlockPanel(FB_HunJiangShangZhen vData)
    {
        // Unlock parameter 0 is the item ID and parameter 1 is the required count. The item is
        // built with the player's current backpack count so the control can show both.
        UIManager.SetLabel(m_NeedItemLabel, StrDictionary.GetClientDictionaryString(5420, vData.GetUnLockParamList(1)));

        int nCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vData.GetUnLockParamList(0));

        CItem tData = new CItem();
        tData.ItemId = vData.GetUnLockParamList(0);
        tData.ItemCount = nCount;
        m_UnlockItemCtrl.SetNeedCount(vData.GetUnLockParamList(1));
        m_UnlockItemCtrl.ChangeItem(tData, m_BitNum);
        m_UnlockItemCtrl.SetBtnOnClickNoneBtn();
    }

    void SetHunJiangBattleEffect()
    {
        //播放激活阵法粒子
        SetBattleEffect();
        SetAttrEffect();
    }

    void SetBattleEffect()
    {
        EffectManager.Instance.CreateEffect(m_BattleEffectPrefab, m_BattleEffectParent.gameObject, 0, "BattleEffect", 1000);
    }

    void SetAttrEffect()
    {
        for (int i = 0; i < m_AttrEffectParent.Length; ++i)
        {
            // Plays one attribute effect under each of the four parents.
            EffectManager.Instance.CreateEffect(m_AttrEffectPrefab, m_AttrEffectParent[i].gameObject, 0, "AttrEffect", 1000);
        }
    }

    void UpdateBattleInfo(int nIndex, int nId)
    {
        // CurSelectIndex must be set before SetBattleList so that the rebuilt grid highlights the
        // slot from the event.
        CurSelectIndex = nIndex;

        SMDHunJiangShangZhenUnit tUnit = StarSoulData.GetShangZhenUnit(nIndex);
        // SetCurSelectQuality reads tUnit without a null check, so the event's slot must have
        // player slot data.
        SetCurSelectQuality(tUnit);

        CurSelectId = nId;
        SetBattleList();
        SetHunJiangAttr();
        SetHunJiangYokeList();

        SetBattleBtnIsShow(true);

        SetBattleRedPoint();

        SetHunJiangBattleEffect();

        // Only hides the list panel. Unlike OnClickCloseHunJiangPanel, it does not re-sync the
        // details.
        OnCloseHunJiangListPanel();
    }

    void UpdateBattleUnlockInfo(int nIndex)
    {
        CurSelectIndex = nIndex;
        CurSelectQuality = -1;
        // A newly unlocked slot is empty, so the unit selection is cleared and the details close.
        CurSelectId = -1;

        CloseAllInfo();
        SetBattleList();
        SetBattleBtnIsShow(false);

        SetBattleRedPoint();

        // The bottom hint is shown only when no unit is waiting outside a slot.
        if (StarSoulData.IsHunJiangNotBattle())
        {
            m_BottomLabel.gameObject.SetActive(false);
        }
        else
        {
            m_BottomLabel.gameObject.SetActive(true);
        }
    }

    void SetCurSelectQuality(SMDHunJiangShangZhenUnit tData)
    {
        // Stays -1 for an empty slot or an unknown unit.
        int nQuality = -1;

        if (tData.HunJiangId > 0)
        {
            FB_StarSoulUnitBase tHJData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(tData.HunJiangId);
            if (tHJData != null)
            {
                nQuality = tHJData.Quality;
            }
        }

        CurSelectQuality = nQuality;
    }

    //阵法按钮点击回调
    void OnBattleUnitBtnClick(GameObject go)
    {
        int nIndex = -1;
        if (!int.TryParse(go.name, out nIndex))
        {
            return;
        }

        if (nIndex < 0)
            return;

        // Clicking the slot that is already selected does nothing.
        if (CurSelectIndex == nIndex)
            return;

        SMDHunJiangShangZhenUnit tUnit = StarSoulData.GetShangZhenUnit(nIndex);
        if (tUnit == null)      //还没解锁，不显示魂匠
            return;

        FB_HunJiangShangZhen vSZData = FB_HunJiangShangZhenProvider.Instance.GetDataById(nIndex);
        if (vSZData == null)
            return;

        // An inactive slot is never selected. Depending on its unlock type it shows a tip or the
        // item unlock popup.
        if (!tUnit.IsActive)    //还没解锁，不显示魂匠
        {
            if (vSZData.UnLockType == (int)UnLockHunJiangType.BuyYokeByYoke)   //上阵阵法(未激活、属于缘分类型
            {
                MessageTipManager.ShowTips(5415);
                return;
            }

            if (vSZData.UnLockType == (int)UnLockHunJiangType.BuyItem)   //上阵阵法(未激活、属于物品类型
            {
                UIAnimationUtil.AddPopUIAnimation(AnimationCategory.ZoomIn, m_ItemUnlockPanel);

                // The popup remembers which slot it is for, because OnUnlockBtnClick sends this
                // ID.
                CurSelectUnlockId = nIndex;
                SetItemUnlockPanel(vSZData);
                return;
            }

            if (vSZData.UnLockType == (int)UnLockHunJiangType.BuyGold && vSZData.GetUnLockParamList(0) != -1)   //上阵阵法(未激活、属于M币类型
            {
                MessageTipManager.ShowTips(5422);
                return;
            }

            // Other unlock types, and the gold type whose first parameter is -1, are ignored.
            return;
        }
        else
        {
            // The old slot is unhighlighted before SetCurSelectQuality runs, so its StarNum colour
            // uses its own quality.
            if (CurSelectIndex > 0)
            {
                Transform tTran = m_BattleGrid.transform.Find("" + CurSelectIndex);
                if (tTran != null)
                {
                    SetShangZhenButtonSelect(tTran.transform, false, CurSelectQuality);
                }
            }

            SetCurSelectQuality(tUnit);

            CurSelectIndex = nIndex;
            SetShangZhenButtonSelect(go.transform, true, CurSelectQuality);

            //属性加成倍率显示
            m_AtrTimesLabel.text = StrDictionary.GetClientDictionaryString(2030038, (vSZData.ShangZhenAttrmultiple*100)+"%");

            // A slot with a unit opens the details and shows that unit. An empty slot closes them
            // and clears CurSelectId, so every detail refresh returns early.
            if (tUnit.HunJiangId > 0 && tUnit.IsActive)    //上阵阵法（已激活、阵法里有魂匠
            {
                SetBattleBtnIsShow(true);

                OpenAllInfo();

                CurSelectId = tUnit.HunJiangId;

                SetPanelInfo();
            }
            else
            {
                SetBattleBtnIsShow(false);

                CloseAllInfo();

                CurSelectId = -1;
            }
        }
    }

    void OnBattleUnitBtnSound(GameObject go)
    {
        // Grid clicks go through here for the sound. OnShow and SetDefaultUnit call the handler
        // directly and play no sound.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        OnBattleUnitBtnClick(go);
    }

    void OnBattleUnitBtnClick()
    {
        // Re-syncs the details with the selected slot after a unit was previewed in the list
        // panel. It returns when nothing is previewed.
        if (CurSelectId == -1)
            return;

        int nIndex = CurSelectIndex;
        if (nIndex < 0)
            return;

        SMDHunJiangShangZhenUnit tUnit = StarSoulData.GetShangZhenUnit(nIndex);
        if (tUnit == null)      //还没解锁，不显示魂匠
            return;

        FB_HunJiangShangZhen vSZData = FB_HunJiangShangZhenProvider.Instance.GetDataById(nIndex);
        if (vSZData == null)
            return;

        if (tUnit.HunJiangId > 0 && tUnit.IsActive)    //上阵阵法（已激活、阵法里有魂匠
        {
            // Restores the slot's own unit only when the preview differs from it. An empty slot
            // closes the details instead.
            if (CurSelectId != tUnit.HunJiangId)
            {
                OpenAllInfo();

                CurSelectId = tUnit.HunJiangId;

                SetPanelInfo();
            }
        }
        else
        {
            CloseAllInfo();

            CurSelectId = -1;
        }
    }

    /// <summary>
    /// 选择布鲁
    /// </summary>
    void OnHunJiangUnitBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        int nIndex = -1;
        if (!int.TryParse(go.name, out nIndex))
        {
            return;
        }

        if (nIndex < 0)
            return;

        FB_StarSoulUnitBase tData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(nIndex);
        if (tData == null)
            return;

        // Picking a unit hides the bottom hint, because the details are about to open.
        m_BottomLabel.gameObject.SetActive(false);

        // CurSelectId must be set before SetPanelInfo, and SetHunJiangClickBtn runs last so that
        // it compares against the new choice.
        CurSelectId = nIndex;

        ClearAllHunJiangButtonSelect();
        SetHunJiangButtonSelect(go.transform, true);

        OpenAllInfo();
        SetPanelInfo();
        SetHunJiangClickBtn();          //上阵按键在前面
    }

    void SetPanelInfo()
    {
        if (!bOpenInfo)
        {
            return;
        }

        SetHunJiangNameAndRace();           //右侧
        SetHunJiangStep();                  //左侧
        SetHunJiangAttr();                  //左侧
        SetHunJiangYokeList();              //左侧
        SetHunJiangModel();                 //中间
    }

    void OnHunJiangSureBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Both a slot and a unit must be chosen before a request is sent.
        if (CurSelectIndex < 0 || CurSelectId < 0)
        {
            MessageTipManager.ShowTips(5423);
            return;
        }

        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.3f;

        // Carries the slot ID and the unit ID. The panel refreshes when
        // Event_UpdateHunJiangBattleInfo reaches UpdateBattleInfo.
        CG_HunJiangShangZhen_Ask tAsk = new CG_HunJiangShangZhen_Ask();
        tAsk.Index = CurSelectIndex;
        tAsk.Id = CurSelectId;
        NetworkSystem.Instance.SendMessage(tAsk);
    }

    void OnHunJiangJiBanBtnClick()
    {
        // Uses the same guard as the confirm button before opening the yoke panel for the current
        // unit.
        if (CurSelectIndex < 0 || CurSelectId < 0)
        {
            MessageTipManager.ShowTips(5423);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        UIAnimationUtil.AddPopUIAnimation(AnimationCategory.ZoomIn, m_YokeInfoPanel.gameObject);
        m_YokeInfoPanel.OnShow(CurSelectId);
        //打开缘分界面（当前的魂匠id
    }

    void OnUnlockBtnClick()
    {
        // With no pending slot the button does nothing. After sending, the ID is cleared, so a
        // second click needs the popup to be reopened from a slot.
        if (CurSelectUnlockId < 0)
        {
            return;
        }

        CG_UnLockHunJiangShangZhen_Ask tAsk = new CG_UnLockHunJiangShangZhen_Ask();
        tAsk.Index = CurSelectUnlockId;
        NetworkSystem.Instance.SendMessage(tAsk);

        CurSelectUnlockId = -1;
        OnCloseItemUnlockPanelBtnClick();
    }

    void OnCloseItemUnlockPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        m_ItemUnlockPanel.SetActive(false);
    }

    void OnOpenYokeInfoPanelBtnClick()
    {
        // Opens the same yoke panel as OnHunJiangJiBanBtnClick, but without the selection check,
        // so CurSelectId is passed as it stands.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        UIAnimationUtil.AddPopUIAnimation(AnimationCategory.ZoomIn, m_YokeInfoPanel.gameObject);
        m_YokeInfoPanel.OnShow(CurSelectId);
    }

    void SetJieState(int n)
    {
        int nIndex = -1;
        // n is the band from SetHunJiangStep. Bands 0 to 4 pick one of five dictionary entries,
        // and any other band passes -1 to the lookup.
        switch (n + 1)
        {
            case 1:
                nIndex = 2001061;
                break;
            case 2:
                nIndex = 2001062;
                break;
            case 3:
                nIndex = 2001063;
                break;
            case 4:
                nIndex = 2001064;
                break;
            case 5:
                nIndex = 2001065;
                break;
            default:
                break;
        }

        UIManager.SetLabel(m_HunJiangStep, StrDictionary.GetClientDictionaryString(nIndex));
    }

    GameObject m_SelectHunJiangObj;

    void InitHunJiangListPanel()
    {
        // Cleared before the fill so that SetHunJiangUnit can choose a fresh default cell.
        m_SelectHunJiangObj = null;

        UIAnimationUtil.AddPopUIAnimation(AnimationCategory.ZoomIn, m_HunJiangListPanel);

        // Sorts and fills from m_UnlockList every time the panel opens, so it reflects the latest
        // unlocks.
        SetHunJiangListOrder(m_UnlockList);

        ClearAllHunJiangButtonSelect();
        if (m_SelectHunJiangObj == null)
        {
            // Falls back to the first cell when no default was chosen. This needs at least one
            // grid child, which the padding supplies whenever the unit config has rows.
            OnHunJiangUnitBtnClick(m_HunJiangGrid.transform.GetChild(0).gameObject);
        }
        else
        {
            OnHunJiangUnitBtnClick(m_SelectHunJiangObj);
        }
    }

    void OnOpenHunJiangListPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        InitHunJiangListPanel();
    }

    void OnCloseHunJiangListPanel()
    {
        m_HunJiangListPanel.SetActive(false);
    }

    void OnClickCloseHunJiangPanel()
    {
        // Closing by hand re-syncs the details with the slot, undoing any preview.
        m_HunJiangListPanel.SetActive(false);

        // With no slot selected the lookup is "-1", which can match a spare child. In that case
        // OnBattleUnitBtnClick() returns at its CurSelectIndex check.
        if (m_BattleGrid.transform.Find("" + CurSelectIndex) != null)
        {
            OnBattleUnitBtnClick();
        }
    }
}
