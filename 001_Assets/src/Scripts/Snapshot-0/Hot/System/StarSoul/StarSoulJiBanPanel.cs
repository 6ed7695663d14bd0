/*
 * Drives a panel that lists the entries of the FB_HunJiangJiBanBase table as a scrollable grid,
 * lets the player pick one, and shows that entry's member units, attributes, skills and the item
 * cost of its next level. Rows are gathered by SetYokeList or SetUnlockYokeList, ordered by
 * SetListOrder and drawn by FillListInfo. Each row GameObject is named with its table ID, and
 * spare hidden rows are named "-1", so later passes parse the names and stop at the first unused
 * slot. OnYokeUnitBtnClick stores the choice in CurSelectId and redraws every detail section from
 * it. The unlock and level-up buttons only send network requests, and the handlers registered for
 * Event_UpdateStarSoulInfo redraw the panel.
 */
using Games.Common;
using Games.GlobeDefine;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using Shark;
using Games.Item;
public class StarSoulJiBanPanel : ComponentBase
{
    #region 变量
    /// <summary>
    /// Read through the game manager on every access, so each refresh sees the current player data
    /// rather than a copy held by the panel.
    /// </summary>
    private StarSoulData m_HunJiangData
    {
        get { return GameManager.gameManager.PlayerDataPool.StarSoulData; }
    }
    private UIScrollView m_YokeScrollView;
    private UIGrid m_YokeGrid;
    private GameObject m_YokeUnit;
    private GameObject m_HideYokeBtn;
    private UILabel m_UnlockYokeNum;
    private UIGrid m_HunJiangGrid;
    private GameObject m_HunJiangUnit;
    private UILabel m_YokeAttrTitle;
    private GameObject m_YokeAttr;
    private GameObject m_YokeNextAttr;
    /// <summary>
    /// The three label arrays are sized to six in InitVariables. In m_YokeAttrValueList and
    /// m_YokeNextAttrValueList, slot 0 holds the level, then one slot per attribute, then one extra
    /// slot (see SetYokeAttr).
    /// </summary>
    private UILabel[] m_YokeAttrList;
    private UILabel[] m_YokeAttrValueList;
    private UILabel[] m_YokeNextAttrValueList;
    private UIGrid m_YokeSkillGrid;
    private GameObject m_YokeSkillUnit;
    private UILabel m_YokeItemTitle;
    private UILabel m_YokeStar;
    private GameObject m_YokeItem;
    private UIItemCtrl m_YokeItemCtrl;
    private GameObject m_YokeBtn;
    private GameObject m_YokeBtnRedPoint;
    private GameObject m_IsMaxLv;
    private UILabel m_LockLabel;
    private GameObject m_YokeUnlockBtn;
    private GameObject m_YokeUnlockBtnRedPoint;
    private UILabel m_SkillTitle;
    private GameObject m_IconBG;
    
    private GameObject BtnEffectPrefab;
    private Transform BtnEffectRoot;
    private GameObject BtnEffect;
    private GameObject ItemEffect01;
    //Effect
    private string m_AttrEffectPrefab;
    /// <summary>
    /// One effect anchor per attribute row, taken from the children of a single inspector object;
    /// SetAttrEffect indexes it with the same positions as the next-level rows.
    /// </summary>
    private Transform[] m_AttrEffectParent;
    private string m_SkillEffectPrefab;
    private string m_UnlockYokeEffectPrefab;
    private Transform m_UnlockYokeEffectParent;

    /// <summary>
    /// Computed once from Utils.GetBitNumOfItemShowTypeList and passed to every
    /// m_YokeItemCtrl.ChangeItem call.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// -1 means nothing is selected; every detail method returns early while it is negative.
    /// </summary>
    private int CurSelectId;                                    // 当前选中ID
    /// <summary>
    /// Reused across refreshes and cleared before each fill; m_OrderList receives the sorted copy
    /// that is actually drawn.
    /// </summary>
    private List<Shark.FB_HunJiangJiBanBase> m_ShowList;         // 用来排序显示
    private List<Shark.FB_HunJiangJiBanBase> m_OrderList;        // 用来排序显示

    /// <summary>
    /// Written only by SetAttrEffect, which copies it from whether the max-level marker is
    /// currently active.
    /// </summary>
    private bool bMax;
    /// <summary>
    /// Number of next-level rows that get an upgrade effect. SetYokeAttr updates it only when the
    /// next-level section is shown; the -1 start makes the effect loop in SetAttrEffect run zero
    /// times.
    /// </summary>
    private int nNextAttrAddCount = -1;

    #endregion

    #region  初始化 

    /// <summary>
    /// Must run before InitInspector, which writes into the arrays created here and relies on their
    /// fixed length of six.
    /// </summary>
    private void InitVariables()
    {
        m_YokeAttrList = new UILabel[6];
        m_YokeAttrValueList = new UILabel[6];
        m_YokeNextAttrValueList = new UILabel[6];

        m_AttrEffectParent = new Transform[6];
        m_AttrEffectPrefab = "WSUIEffect/WS_UI_shuxingtisheng_01";
        m_SkillEffectPrefab = "WSUIEffect/WS_UI_LPjinengjiesuo_01";
        m_UnlockYokeEffectPrefab = "UIEffect/BG_UI_hunjiang_07_jiesuo";

        CurSelectId = -1;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(10800);
        m_ShowList = new List<Shark.FB_HunJiangJiBanBase>();
        m_OrderList = new List<Shark.FB_HunJiangJiBanBase>();
    }
    /// <summary>
    /// Binds widgets by fixed position in the inspector attribute list, so reordering that list in
    /// the prefab changes which widget each field points to. The attribute loops assume the current
    /// and next attribute containers have at most six children, the array length, and the
    /// effect-anchor loop assumes object 20 has at least six children.
    /// </summary>
    private void InitInspector()
    {
        AttributeList _attributeList = GetAttrList();
        List<GameObject> _gameObjectList = _attributeList.m_lstGameObj;
        List<UILabel> _LabelList = _attributeList.m_lstLabel;
        m_YokeScrollView = _gameObjectList[9].GetComponent<UIScrollView>();
        m_YokeGrid = _gameObjectList[0].GetComponent<UIGrid>();
        m_YokeUnit = _gameObjectList[1];

        m_HideYokeBtn = _gameObjectList[2];
        m_UnlockYokeNum = _gameObjectList[3].GetComponent<UILabel>();

        m_HunJiangGrid = _gameObjectList[4].GetComponent<UIGrid>();
        m_HunJiangUnit = _gameObjectList[5];

        m_YokeAttrTitle = _gameObjectList[6].GetComponent<UILabel>();
        m_YokeAttr = _gameObjectList[7];
        m_YokeNextAttr = _gameObjectList[8];
        int i = 0;
        for (i = 0; i < m_YokeAttr.transform.childCount; i++)
        {
            // Each current-attribute row is a label for the name, and its first child is the label
            // for the value.
            m_YokeAttrList[i] = m_YokeAttr.transform.GetChild(i).GetComponent<UILabel>();
            m_YokeAttrValueList[i] = m_YokeAttr.transform.GetChild(i).GetChild(0).GetComponent<UILabel>();
        }
        for (i = 0; i < m_YokeNextAttr.transform.childCount; i++)
        {
            m_YokeNextAttrValueList[i] = m_YokeNextAttr.transform.GetChild(i).GetComponent<UILabel>();
        }
        m_YokeSkillGrid = _gameObjectList[10].GetComponent<UIGrid>();
        m_YokeSkillUnit = _gameObjectList[25];

        m_YokeItemTitle = _gameObjectList[12].GetComponent<UILabel>();
        m_YokeStar = _gameObjectList[13].GetComponent<UILabel>();
        m_YokeItem = _gameObjectList[14];
        m_YokeItemCtrl = CheckAndAddComp<UIItemCtrl>(m_YokeItem);
        m_YokeBtn = _gameObjectList[16];
        m_YokeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnYokeUpBtnClick));
        m_YokeBtnRedPoint = _gameObjectList[17];

        m_IsMaxLv = _gameObjectList[18];
        m_LockLabel = _gameObjectList[19].GetComponent<UILabel>();

        m_YokeUnlockBtn = _gameObjectList[22];
        m_YokeUnlockBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnYokeUnlockBtnClick));
        m_YokeUnlockBtnRedPoint = _gameObjectList[23];

        for (i = 0; i < m_AttrEffectParent.Length; i++)
        {
            m_AttrEffectParent[i] = _gameObjectList[20].transform.GetChild(i);
        }
        m_UnlockYokeEffectParent = _gameObjectList[24].transform;

        m_IconBG = _gameObjectList[26];
        BtnEffectPrefab = _gameObjectList[27];
        BtnEffectRoot = _gameObjectList[28].transform;
        ItemEffect01 = _gameObjectList[29];

        // Fills the static captions from the client string dictionary by ID; each label index
        // pairs with one dictionary entry.
        UIManager.SetLabel(_LabelList[0], StrDictionary.GetClientDictionaryString(2001078));
        UIManager.SetLabel(_LabelList[1], StrDictionary.GetClientDictionaryString(2001071));
        UIManager.SetLabel(_LabelList[2], StrDictionary.GetClientDictionaryString(2001053));
        UIManager.SetLabel(_LabelList[3], StrDictionary.GetClientDictionaryString(2001072));
        UIManager.SetLabel(_LabelList[4], StrDictionary.GetClientDictionaryString(2001073));
        UIManager.SetLabel(_LabelList[5], StrDictionary.GetClientDictionaryString(2001074));
        UIManager.SetLabel(_LabelList[6], StrDictionary.GetClientDictionaryString(2002327));
        UIManager.SetLabel(_LabelList[7], StrDictionary.GetClientDictionaryString(2001002));
        UIManager.SetLabel(_LabelList[8], StrDictionary.GetClientDictionaryString(2001003));
        UIManager.SetLabel(_LabelList[9], StrDictionary.GetClientDictionaryString(2001039));
        UIManager.SetLabel(_LabelList[10], StrDictionary.GetClientDictionaryString(2001075));
        UIManager.SetLabel(_LabelList[11], StrDictionary.GetClientDictionaryString(2001076));
        UIManager.SetLabel(_LabelList[12], StrDictionary.GetClientDictionaryString(2001077));

        m_HideYokeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnHideYokeBtnClick));

        // The button effect is created once under its root and then only toggled; SetYokeItem
        // turns it on for a locked entry that can be unlocked.
        BtnEffect = GameObject.Instantiate(BtnEffectPrefab,BtnEffectRoot);
        BtnEffect.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Builds the variables, then the widget bindings, then calls OnEnable directly so the event
    /// handlers are registered and the first display happens once everything it needs exists.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnEnable();
    }
    /// <summary>
    /// Two handlers listen to the same event type: the int form refreshes the given entry in place,
    /// and the parameterless form rebuilds the whole list through OnShow.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateStarSoulInfo, UpdateHunJiangYokeInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateStarSoulInfo, OnShow);
        OnShow();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateStarSoulInfo, UpdateHunJiangYokeInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateStarSoulInfo, OnShow);
    }
    /// <summary>
    /// Calls OnDisable so both event handlers are removed when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }
    /// <summary>
    /// Rebuilds the full list, then picks which row to select. The cached UI info packs three
    /// values in decimal digits, as written by OnYokeUnitBtnClick: info = jump + quality*100 +
    /// id*100000. For example, 1200503 gives jump 3, quality 5 and ID 12.
    /// </summary>
    public void OnShow()
    {
        //判断跳转面板
        SetUnlockLabel();
        SetYokeList();
        SetYokeUnitRedPoint();
        // The first child of the hide button marks the unlocked-only filter; it is switched off
        // because SetYokeList has just shown every entry.
        m_HideYokeBtn.transform.GetChild(0).gameObject.SetActive(false);
        int info = UIManager.GetCacheUIInfo();
        int _jumpPanel = info % 100;                //跳转
        int _jqCurQuality = info % 100000 / 100;               //角色品质
        int _jqselectId = info / 100000;                   //精确跳转角色coder
        // A cached value of -1 gives -1 % 100 = -1 in C#, so it never matches 3 and goes to the
        // normal branch.
        if (_jumpPanel == 3) //主界面侠义版跳转
        {
            // AddCacheUIInfo is called with -1 before any row is chosen; OnYokeUnitBtnClick below
            // calls it again with the code of the row it selects.
            UIManager.AddCacheUIInfo(-1);
            int cfgId = -1;
            int m_CurCardIndex = -1;//当当前品质卡列表中的
            // Walks rows in display order and considers only those with the cached quality. The
            // first such row is the fallback; an exact ID match wins. However, an earlier row of
            // that quality whose upgrade red point can show is selected at once and ends the scan
            // before the exact match is reached.
            for (int i = 0; i < m_YokeGrid.transform.childCount; i++)
            {
                // 如果解析Code失败或者小于0
                if (!int.TryParse(m_YokeGrid.transform.GetChild(i).gameObject.name, out cfgId) || cfgId < 0)
                {
                    break;
                }
                Shark.FB_HunJiangJiBanBase _curBase = FB_HunJiangJiBanBaseProvider.Instance.GetDataById(cfgId);
                if (_curBase == null)
                    return;
                if (_curBase.Quality == _jqCurQuality)//当前的品质
                {
                    if (m_CurCardIndex < 0)//默认为穿越过来的卡位
                    {
                        m_CurCardIndex = i;
                    }
                    if (_curBase.ID == _jqselectId)//当前选择的ID
                    {
                        m_CurCardIndex = i;
                        break;
                    }
                    //能够升级激活其他的，就跳转
                    if (m_HunJiangData.CanShowYokeUnitUpRedPoint(cfgId))
                    {
                        OnYokeUnitBtnClick(m_YokeGrid.transform.GetChild(i).gameObject);
                        SetYokeUnitPosition(i);
                        return;
                    }
                }
            }
            // If no row had the cached quality, the first row is selected.
            m_CurCardIndex = m_CurCardIndex < 0 ? 0 : m_CurCardIndex;
            OnYokeUnitBtnClick(m_YokeGrid.transform.GetChild(m_CurCardIndex).gameObject);
            SetYokeUnitPosition(m_CurCardIndex);
            return;
        }
        else            //正常跳转
        {
            // Without a jump code, the first row in display order that can be unlocked or upgraded
            // is selected; otherwise SetDefaultUnit picks row 0.
            int cfgId = -1;
            for (int i = 0; i < m_YokeGrid.transform.childCount; i++)
            {
                // 如果解析Code失败或者小于0
                if (!int.TryParse(m_YokeGrid.transform.GetChild(i).gameObject.name, out cfgId) || cfgId < 0)
                {
                    break;
                }
                // 能够激活的优先
                if (m_HunJiangData.CanShowYokeUnitUnlockRedPoint(cfgId) || m_HunJiangData.CanShowYokeUnitUpRedPoint(cfgId))
                {
                    OnYokeUnitBtnClick(m_YokeGrid.transform.GetChild(i).gameObject);
                    SetYokeUnitPosition(i);
                    return;
                }
            }
            SetDefaultUnit();
        }

    }
    /// <summary>
    /// Selects row 0 and scrolls to it; relies on the grid having at least one child.
    /// </summary>
    private void SetDefaultUnit()
    {
        //默认选中第一个
        OnYokeUnitBtnClick(m_YokeGrid.transform.GetChild(0).gameObject);
        SetYokeUnitPosition(0);
    }
    #region 魂匠信息
    // 设置魂匠列表基本信息
    private void SetYokeList()
    {
        // Gathers every table entry, including locked ones, then hands them to SetListOrder for
        // sorting and drawing.
        m_ShowList.Clear();

        var e = FB_HunJiangJiBanBaseProvider.Instance.GetData().GetEnumerator();
        while (e.MoveNext())
        {
            m_ShowList.Add(e.Current.Value);
        }
        e.Dispose();
        SetListOrder(m_ShowList);
    }
    // 设置解锁魂匠列表基本信息
    private void SetUnlockYokeList()
    {
        m_ShowList.Clear();
        // Keeps only entries for which the player data holds a unit, which is the unlocked-only
        // view toggled by the hide button.
        var e = FB_HunJiangJiBanBaseProvider.Instance.GetData().GetEnumerator();
        while (e.MoveNext())
        {
            if (m_HunJiangData.GetYokeUnit(e.Current.Value.ID) != null)
            {
                m_ShowList.Add(e.Current.Value);
            }
        }
        e.Dispose();
        SetListOrder(m_ShowList);
    }
    // 按规则排序
    private void SetListOrder(List<Shark.FB_HunJiangJiBanBase> vList)
    {
        // Produces the display order: every unlocked entry (the player data has a unit for it)
        // comes first, sorted by CompareYokeUnlockUnit, then every locked entry sorted by
        // CompareYokeLockUnit. The two groups are never interleaved.
        m_OrderList.Clear();
        List<Shark.FB_HunJiangJiBanBase> _unlockList = new List<Shark.FB_HunJiangJiBanBase>();
        for (int i = 0; i < vList.Count; i++)
        {
            if (m_HunJiangData.GetYokeUnit(vList[i].ID) != null)
                _unlockList.Add(vList[i]); ;
        }
        if (_unlockList.Count > 0)
        {
            _unlockList.Sort((Shark.FB_HunJiangJiBanBase x, Shark.FB_HunJiangJiBanBase y) =>
            {
                return m_HunJiangData.CompareYokeUnlockUnit(x, y);
            });
            m_OrderList.AddRange(_unlockList);
        }

        List<Shark.FB_HunJiangJiBanBase> _lockList = new List<Shark.FB_HunJiangJiBanBase>();
        for (int i = 0; i < vList.Count; i++)
        {
            if (m_HunJiangData.GetYokeUnit(vList[i].ID) == null)
                _lockList.Add(vList[i]);
        }
        if (_lockList.Count > 0)
        {
            _lockList.Sort((Shark.FB_HunJiangJiBanBase x, Shark.FB_HunJiangJiBanBase y) =>
            {
                return m_HunJiangData.CompareYokeLockUnit(x, y);
            });
            m_OrderList.AddRange(_lockList);
        }

        FillListInfo(m_OrderList);
    }
    // 填充列表显示信息
    private void FillListInfo(List<Shark.FB_HunJiangJiBanBase> vList)
    {
        // Reuses grid children by position and instantiates a new one from m_YokeUnit only when
        // the grid runs out. Each used child is renamed to its table ID, and these names are the
        // only link from a row back to its data.
        int count = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            Shark.FB_HunJiangJiBanBase _tempData = vList[i];
            GameObject _tempObj = null;
            if (count < m_YokeGrid.transform.childCount)
            {
                _tempObj = m_YokeGrid.transform.GetChild(count).gameObject;
            }
            if (_tempObj == null)
            {
                _tempObj = UnityEngine.Object.Instantiate(m_YokeUnit, m_YokeGrid.transform) as GameObject;
            }
            // Rows use the sound wrapper, which then runs the normal selection handler.
            UIEventListener.Get(_tempObj).onClick = OnYokeUnitBtnSound;
            count++;
            _tempObj.name = _tempData.ID.ToString();
            _tempObj.SetActive(true);
            SetYokeUnit(_tempObj.transform, _tempData);
        }
        //隐藏多余的

        for (int i = count; i < m_YokeGrid.transform.childCount; i++)
        {
            Transform tempTrans = m_YokeGrid.transform.GetChild(i);
            tempTrans.gameObject.SetActive(false);
            tempTrans.name = "-1";
        }
        // Colours are applied before Reposition so the reordered rows already show the right
        // selection state.
        SetSelectItemState();
        m_YokeGrid.Reposition();
        m_YokeScrollView.ResetPosition();
    }
    //魂匠点击后刷新状态
    private void SetSelectItemState()
    {
        // The row whose name matches CurSelectId gets one colour on its Num and Level labels;
        // every other row gets a separate colour for each. Rows named "-1" parse but never match a
        // valid selection.
        for (int i = 0; i < m_YokeGrid.transform.childCount; i++)
        {
            Transform tempTrans = m_YokeGrid.transform.GetChild(i);
            int _cfgId = -1;
            if (int.TryParse(tempTrans.name, out _cfgId))
            {
                if (_cfgId == CurSelectId)
                {
                    Transform _temp = tempTrans.transform.Find("Num");
                    if (_temp != null)
                    {
                        UIManager.SetLabelColor(_temp.GetComponent<UILabel>(), "[2d303cff]");
                    }
                    _temp = tempTrans.transform.Find("Level");
                    if (_temp != null)
                    {
                        UIManager.SetLabelColor(_temp.GetComponent<UILabel>(), "[2d303cff]");
                    }
                }
                else
                {
                    Transform _temp = tempTrans.transform.Find("Num");
                    if (_temp != null)
                    {
                        UIManager.SetLabelColor(_temp.GetComponent<UILabel>(), "[b8d7ffff]");
                    }
                    _temp = tempTrans.transform.Find("Level");
                    if (_temp != null)
                    {
                        UIManager.SetLabelColor(_temp.GetComponent<UILabel>(), "[e3d589ff]");
                    }
                }
            }
        }
    }
    //刷新魂匠列表
    private void ResetYokeListInfo()
    {
        // Refreshes row contents in place without re-sorting, so rows keep their positions after
        // an unlock or level-up. Stops at the first "-1" row because hidden rows always follow the
        // active ones.
        GameObject _tempObj = null;
        for (int i = 0; i < m_YokeGrid.transform.childCount; i++)
        {
            _tempObj = m_YokeGrid.transform.GetChild(i).gameObject;
            int cfgId = -1;
            if (int.TryParse(_tempObj.name, out cfgId))
            {
                if (cfgId == -1)
                {
                    break;
                }
                Shark.FB_HunJiangJiBanBase _temp = FB_HunJiangJiBanBaseProvider.Instance.GetDataById(cfgId);
                if (_temp != null)
                {
                    SetYokeUnit(_tempObj.transform, _temp);
                }
            }
        }
    }
    /// <summary>
    /// A row shows either progress or level. Locked entries show the Lock marker and a
    /// current/total count from CountYokeUnlockHunJiangUnit; unlocked entries show "Lv." plus the
    /// unit level. The AllBattle marker is shown only for an unlocked entry that IsYokeAllBattle
    /// reports true.
    /// </summary>
    private void SetYokeUnit(Transform trans, Shark.FB_HunJiangJiBanBase vData)
    {
        if (vData == null)
        {
            return;
        }
        UILabel _nameLabel = null;
        Shark.SMDHunJiangJiBanUnit _jiBanUnit = m_HunJiangData.GetYokeUnit(vData.ID);
        Transform _tempTrans = trans.Find("AllBattle");
        if (_tempTrans != null)
        {
            if (_jiBanUnit != null)
            {
                _tempTrans.gameObject.SetActive(m_HunJiangData.IsYokeAllBattle(vData.ID));
            }
            else
            {
                _tempTrans.gameObject.SetActive(false);
            }
        }

        _tempTrans = trans.Find("Name");
        if (_tempTrans != null)
        {
            _nameLabel = _tempTrans.GetComponent<UILabel>();
            UIManager.SetLabel(_nameLabel, vData.Name);
            // The name colour is looked up by the entry's Quality, so Quality must be a valid
            // index into ColorManager.ItemQualityColor.
            UIManager.SetLabelColor(_nameLabel, ColorManager.ItemQualityColor[vData.Quality]);
        }

        _tempTrans = trans.Find("Lock");
        if (_tempTrans != null)
        {
            if (_jiBanUnit != null)
            {
                _tempTrans.gameObject.SetActive(false);
            }
            else
            {
                _tempTrans.gameObject.SetActive(true);
            }
        }
        _tempTrans = trans.Find("Num");
        if (_tempTrans != null)
        {
            _nameLabel = _tempTrans.GetComponent<UILabel>();
            if (_jiBanUnit != null)
            {
                _tempTrans.gameObject.SetActive(false);
            }
            else
            {
                _tempTrans.gameObject.SetActive(true);
                // 计算激活数量 
                int _current = 0;
                int _sum = 0;
                m_HunJiangData.CountYokeUnlockHunJiangUnit(vData, ref _current, ref _sum);
                UIManager.SetLabel(_nameLabel, _current + "/" + _sum);
            }
        }

        _tempTrans = trans.Find("Level");
        if (_tempTrans != null)
        {
            _nameLabel = _tempTrans.GetComponent<UILabel>();
            if (_jiBanUnit != null)
            {
                _tempTrans.gameObject.SetActive(true);
                UIManager.SetLabel(_nameLabel, "Lv." + _jiBanUnit.Level);
            }
            else
            {
                _tempTrans.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Each row's Button child holds paired Select and UnSelect children that are always set to
    /// opposite states.
    /// </summary>
    private void SetButtonSelect(Transform trans, bool bSelect)
    {
        Transform _tempTrans = trans.Find("Button");
        if (_tempTrans != null)
        {
            Transform _t = _tempTrans.Find("Select");
            if (_t != null)
            {
                _t.gameObject.SetActive(bSelect);
            }
            _t = _tempTrans.Find("UnSelect");
            if (_t != null)
            {
                _t.gameObject.SetActive(!bSelect);
            }
        }
    }
    private void ClearAllButtonSelect()
    {
        for (int i = 0; i < m_YokeGrid.transform.childCount; i++)
        {
            Transform tempTrans = m_YokeGrid.transform.GetChild(i);
            SetButtonSelect(tempTrans, false);
        }
    }
    /// <summary>
    /// Scrolls so row nIndex is at the top, assuming rows 58 units apart. For example, index 3
    /// gives a clip offset of (0,-174) and a local position of (0,174). RestrictWithinBounds then
    /// pulls the view back when rows near the end cannot reach the top.
    /// </summary>
    private void SetYokeUnitPosition(int nIndex)
    {
        m_YokeScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -58 * nIndex);
        m_YokeScrollView.gameObject.transform.localPosition = new Vector3(0, 58 * nIndex);
        m_YokeScrollView.RestrictWithinBounds(true);
    }
    private void SetYokeUnitRedPoint()
    {
        GameObject _tempObj = null;
        for (int i = 0; i < m_YokeGrid.transform.childCount; i++)
        {
            _tempObj = m_YokeGrid.transform.GetChild(i).gameObject;
            int _cfgId = -1;
            // An unparseable row name ends the whole pass; "-1" rows parse but are skipped by the
            // check below.
            if (!int.TryParse(_tempObj.name, out _cfgId))
            {
                return;
            }
            if (_cfgId >= 0)
            {
                Transform _tempTrans = _tempObj.transform.Find("RedPoint");
                if (_tempTrans != null)
                {
                    // A row's red point is shown when the entry can either be unlocked or be
                    // upgraded, the same test OnShow uses to pick a row.
                    _tempTrans.gameObject.SetActive(m_HunJiangData.CanShowYokeUnitUnlockRedPoint(_cfgId) || m_HunJiangData.CanShowYokeUnitUpRedPoint(_cfgId));
                }
            }
        }
    }
    //上方的激活数目
    private void SetUnlockLabel()
    {
        int _current = 0;
        int _sum = 0;
        // With no unlocked entries the filter button is hidden, so the unlocked-only view can
        // never be opened empty.
        m_HunJiangData.CountUnlockYokeUnit(ref _current);
        if (_current == 0)
        {
            m_HideYokeBtn.SetActive(false);
        }
        else
        {
            m_HideYokeBtn.SetActive(true);
        }
        // The total is the number of table rows, so the label reads unlocked/all, for example
        // "3/20".
        _sum = FB_HunJiangJiBanBaseProvider.Instance.GetData().Count;
        UIManager.SetLabel(m_UnlockYokeNum, _current + "/" + _sum);
    }
    #endregion
    #region 武魂信息
    /// <summary>
    /// Lists the member units of the selected entry. Existing children are reused by position; a
    /// new child is instantiated only while the listed ID is positive. IDs with no
    /// FB_StarSoulUnitBase row are skipped without advancing count, so the same child is reused for
    /// the next ID.
    /// </summary>
    private void SetHunJiangList()
    {
        if (CurSelectId < 0)
        {
            return;
        }
        Shark.FB_HunJiangJiBanBase _temp = FB_HunJiangJiBanBaseProvider.Instance.GetDataById(CurSelectId);
        if (_temp == null)
        {
            return;
        }
        int count = 0;
        for (int i = 0; i < _temp.HunJiangIDListLength; i++)
        {
            GameObject _tempObj = null;

            if (count < m_HunJiangGrid.transform.childCount)
            {
                _tempObj = m_HunJiangGrid.transform.GetChild(count).gameObject;
            }
            else
            {
                if (_temp.GetHunJiangIDList(i) <= 0)
                {
                    break;
                }
                _tempObj = UnityEngine.Object.Instantiate(m_HunJiangUnit, m_HunJiangGrid.transform) as GameObject;
            }
            Shark.FB_StarSoulUnitBase _data = FB_StarSoulUnitBaseProvider.Instance.GetDataById(_temp.GetHunJiangIDList(i));
            if (_data != null)
            {
                count++;
                _tempObj.name = _data.ID.ToString();
                _tempObj.SetActive(true);
                // Clicking a member fires Event_OpenStarSoulPanel with that unit's ID, taken from
                // the child name.
                UIEventListener.Get(_tempObj).onClick = OnYokeHunJiangBtnClick;
                SetHunJiangUnit(_tempObj.transform, _data);
            }
        }
        //隐藏多余的
        for (int i = count; i < m_HunJiangGrid.transform.childCount; i++)
        {
            Transform tempTrans = m_HunJiangGrid.transform.GetChild(i);
            tempTrans.gameObject.SetActive(false);
            tempTrans.name = "-1";
        }
        m_HunJiangGrid.Reposition();
    }
    /// <summary>
    /// Units the player does not own get the Black overlay and no StarNum; owned units show their
    /// Level as the star number.
    /// </summary>
    private void SetHunJiangUnit(Transform trans, Shark.FB_StarSoulUnitBase vData)
    {
        if (vData == null)
        {
            return;
        }
        UILabel _tempLabel = null;
        Shark.SMDStarSoulDataUnit _unit = m_HunJiangData.GetHunJiangUnit(vData.ID);
        Transform _tempTrans = trans.Find("Icon");
        if (_tempTrans != null)
        {
            UIManager.SetItemIcon(_tempTrans.GetComponent<UISprite>(), vData.ItemIcon, 0);
        }
        _tempTrans = trans.Find("QualityIcon");
        if (_tempTrans != null)
        {
            string _icon = Utils.GetItemQualityContent(vData.Quality);
            UIManager.SetSprite(_tempTrans.GetComponent<UISprite>(), _icon);
        }
        _tempTrans = trans.Find("Name");
        if (_tempTrans != null)
        {
            _tempLabel = _tempTrans.GetComponent<UILabel>();
            UIManager.SetLabel(_tempLabel, vData.Name);
        }
        _tempTrans = trans.Find("StarNum");
        if (_tempTrans != null)
        {
            _tempLabel = _tempTrans.GetComponent<UILabel>();
            if (_unit == null)
            {
                _tempTrans.gameObject.SetActive(false);
            }
            else
            {
                _tempTrans.gameObject.SetActive(true);
                UIManager.SetLabel(_tempLabel, _unit.Level.ToString());
            }
        }
        _tempTrans = trans.Find("Black");
        if (_tempTrans != null)
        {
            if (_unit != null)
            {
                _tempTrans.gameObject.SetActive(false);
            }
            else
            {
                _tempTrans.gameObject.SetActive(true);
            }
        }

        // 品质显示
        _tempTrans = trans.Find("QualityEffect");
        if (_tempTrans != null)
        {
            for (int i = 0; i < _tempTrans.childCount; i++)
            {
                // Exactly one quality child is shown, at index Quality - 4. For example, quality 4
                // shows child 0 and quality 6 shows child 2; a quality below 4 shows none.
                _tempTrans.GetChild(i).gameObject.SetActive((vData.Quality - 4) == i);
            }
        }
    }
    /// <summary>
    /// Fills the current-attribute column from the level-up table keyed by ID*100 + level. For
    /// example, entry 7 at level 3 reads row 703 and the next level reads 704, so the key scheme
    /// holds only while levels stay under 100. A locked entry is shown at level 1.
    /// </summary>
    private void SetYokeAttr()
    {
        if (CurSelectId < 0)
        {
            return;
        }
        int nLevel = 1;
        Shark.SMDHunJiangJiBanUnit _jiBanUnit = m_HunJiangData.GetYokeUnit(CurSelectId);
        bool _bAllIn = false;
        Shark.FB_HunJiangJiBanBase _jibanBase = null;

        if (_jiBanUnit != null)
        {
            // When the unit IsAllIn, the base table's ShangZhen values are added to each attribute
            // below; a value of -1 there means no bonus for that slot.
            if(_jiBanUnit.IsAllIn)
            {
                _jibanBase = FB_HunJiangJiBanBaseProvider.Instance.GetDataById(CurSelectId); 
                _bAllIn = true;
            }
            nLevel = _jiBanUnit.Level;
            UIManager.SetLabel(m_YokeAttrTitle, StrDictionary.GetClientDictionaryString(4598));
        }
        else
        {
            UIManager.SetLabel(m_YokeAttrTitle, StrDictionary.GetClientDictionaryString(2001052));
        }
        Shark.FB_HunJiangJiBanLevelUp _tempData = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(CurSelectId * 100 + nLevel);
        if (_tempData == null)
        {
            return;
        }
        for (int j = 0; j < m_YokeAttrList.Length; j++)
        {
            m_YokeAttrList[j].gameObject.SetActive(true);
            m_YokeNextAttrValueList[j].gameObject.SetActive(true);
        }
        // Slot 0 always holds the level; attribute i goes to slot i + 1, and index ends one past
        // the last attribute written.
        UIManager.SetLabel(m_YokeAttrValueList[0], nLevel.ToString());
        int index = 1;
        //当前属性值
        for (int i = 0; i < _tempData.AttrIdListLength; i++)
        {
            int nAdd = 0;
            string strVal = null;

            if (_tempData.GetAttrIdList(i) < 0)
            {
                break;
            }
            nAdd = _tempData.GetAttrValueList(i);//基础属性
            if (_bAllIn && _jibanBase.GetShangZhenAttrValList(i) != -1)
            {
                nAdd += _jibanBase.GetShangZhenAttrValList(i);//上阵属性
            }
            strVal = UIManager.GetAttrValueTxt(nAdd, (Shark.EPropertyType)_tempData.GetAttrIdList(i));
            UIManager.SetLabel(m_YokeAttrValueList[i + 1], strVal);
            index++;
        }
        // The slot after the attributes shows the level again, plus 5 when IsAllIn. For example,
        // two attributes at level 4 with IsAllIn put 9 in slot 3, and rows from slot 4 onward are
        // hidden.
        if (index < m_YokeAttrList.Length - 1)
        {
            int nAdd = nLevel;
            if (_bAllIn)
            {
                nAdd += 5;
            }
            UIManager.SetLabel(m_YokeAttrValueList[index], nAdd.ToString());
        }
        for (int j = index + 1; j < m_YokeAttrList.Length; j++)
        {
            m_YokeAttrList[j].gameObject.SetActive(false);
        }

        Shark.FB_HunJiangJiBanLevelUp _nextData = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(CurSelectId * 100 + nLevel + 1);
        // The next-level column is hidden for a locked entry, at level 10, or when the table has
        // no row for the next level.
        if (_nextData == null || _jiBanUnit == null || _jiBanUnit.Level == 10)
        {
            m_YokeNextAttr.SetActive(false);
        }
        else
        {
            m_YokeNextAttr.SetActive(true);
            UIManager.SetLabel(m_YokeNextAttrValueList[0], (nLevel + 1).ToString());
            int nNextIndex = 1;
            for (int i = 0; i < _nextData.AttrIdListLength; i++)
            {
                int nAdd = 0;
                string strVal = null;

                if (_nextData.GetAttrIdList(i) < 0)
                {
                    break;
                }
                // Shows the difference between the next and current level per attribute, matched
                // by position; only positive differences are shown, with a "+".
                nAdd = _nextData.GetAttrValueList(i) - _tempData.GetAttrValueList(i);
                strVal = UIManager.GetAttrValueTxt(nAdd, (Shark.EPropertyType)_nextData.GetAttrIdList(i));
                m_YokeNextAttrValueList[i + 1].gameObject.SetActive((nAdd > 0));
                if (nAdd > 0)
                {
                    UIManager.SetLabel(m_YokeNextAttrValueList[i + 1], "+" + strVal);
                }
                nNextIndex++;
            }
            // The slot after the attributes always shows "+1". nNextAttrAddCount becomes one past
            // that slot, so two attributes give nNextIndex 3 and effects on anchors 0 to 3.
            UIManager.SetLabel(m_YokeNextAttrValueList[nNextIndex], "+1");
            nNextAttrAddCount = nNextIndex + 1;
            for (int i = nNextIndex + 1; i < m_YokeNextAttrValueList.Length; i++)
            {
                m_YokeNextAttrValueList[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Builds one skill widget per positive ID in the entry's skill list, reusing grid children by
    /// position, and stops at the first negative ID.
    /// </summary>
    private void SetYokeSkill()
    {
        if (CurSelectId < 0)
        {
            return;
        }
        Shark.FB_HunJiangJiBanBase _temp = FB_HunJiangJiBanBaseProvider.Instance.GetDataById(CurSelectId);
        if (_temp == null)
        {
            return;
        }
        int count = 0;
        for (int i = 0; i < _temp.SkillIDListLength; i++)
        {
            if (_temp.GetSkillIDList(i) < 0)
            {
                break;
            }
            GameObject _tempObj = null;
            if (count < m_YokeSkillGrid.transform.childCount)
            {
                _tempObj = m_YokeSkillGrid.transform.GetChild(count).gameObject;
            }
            if (_tempObj == null)
            {
                _tempObj = UnityEngine.Object.Instantiate(m_YokeSkillUnit, m_YokeSkillGrid.transform) as GameObject;
            }
            count++;
            _tempObj.SetActive(true);
            _tempObj.name = _temp.GetSkillIDList(i).ToString();
            Shark.FB_HunJiangJiBanSkill _tSkill = FB_HunJiangJiBanSkillProvider.Instance.GetDataById(_temp.GetSkillIDList(i));
            if (_tSkill == null)
            {
                return;
            }
            Shark.FB_PassiveSkillBase _pSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(_tSkill.PassiveSkillID);
            if (_pSkill == null)
            {
                return;
            }
            Shark.SMDHunJiangJiBanUnit _jiBanUnit = m_HunJiangData.GetYokeUnit(_temp.ID);
            // Skill level is 0 for a locked entry, the unit level when unlocked, and the unit
            // level + 5 when IsAllIn; a level of 0 or less is passed to InitSkill as the locked
            // flag.
            int _level = 0;
            if (_jiBanUnit != null)
            {
                if(_jiBanUnit.IsAllIn)
                {
                    _level = _jiBanUnit.Level + 5;
                }
                else
                {
                    _level = _jiBanUnit.Level;
                }
            }
            JiBanSkill _skill = CheckAndAddComp<JiBanSkill>(_tempObj);
            _skill.InitSkill(_pSkill.Icon, _level <= 0, CurSelectId, _pSkill.Name, _level);
        }

        //隐藏多余的
        for (int i = count; i < m_YokeSkillGrid.transform.childCount; i++)
        {
            Transform tempTrans = m_YokeSkillGrid.transform.GetChild(i);
            tempTrans.gameObject.SetActive(false);
            tempTrans.name = "-1";
        }
        m_YokeSkillGrid.Reposition();
    }
    /// <summary>
    /// Switches the cost area between three states: locked (unlock button and lock label), level 10
    /// (max marker only), and upgradeable (star requirement, item cost and level-up button).
    /// </summary>
    private void SetYokeItem()
    {
        if (CurSelectId < 0)
        {
            return;
        }
        Shark.SMDHunJiangJiBanUnit _jiBanUnit = m_HunJiangData.GetYokeUnit(CurSelectId);

        if (_jiBanUnit == null)
        {
            UIManager.SetLabel(m_YokeItemTitle, StrDictionary.GetClientDictionaryString(2030021));
            m_YokeStar.gameObject.SetActive(false);
            m_YokeItem.SetActive(false);
            m_YokeBtn.SetActive(false);
            m_IsMaxLv.SetActive(false);

            m_YokeUnlockBtn.SetActive(true);
            // The unlock button's red point and the button effect use the same unlock check, so
            // they always appear together.
            m_YokeUnlockBtnRedPoint.SetActive(m_HunJiangData.CanShowYokeUnitUnlockRedPoint(CurSelectId));
            BtnEffect.SetActive(m_HunJiangData.CanShowYokeUnitUnlockRedPoint(CurSelectId));
            m_LockLabel.gameObject.SetActive(true);
            m_IconBG.gameObject.SetActive(false);
        }
        else
        {
            UIManager.SetLabel(m_YokeItemTitle, StrDictionary.GetClientDictionaryString(2001055));
            m_YokeUnlockBtn.SetActive(false);
            m_LockLabel.gameObject.SetActive(false);
            if (_jiBanUnit.Level == 10)
            {
                m_YokeStar.gameObject.SetActive(false);
                m_YokeItem.SetActive(false);
                m_YokeBtn.SetActive(false);
                m_IsMaxLv.SetActive(true);
                m_IconBG.gameObject.SetActive(false);
            }
            else
            {
                m_IconBG.gameObject.SetActive(true);
                m_YokeStar.gameObject.SetActive(true);
                m_YokeItem.SetActive(true);
                m_YokeBtn.SetActive(true);
                m_IsMaxLv.SetActive(false);

                // The cost for the next level is read from the current level's row, keyed by
                // ID*100 + level.
                Shark.FB_HunJiangJiBanLevelUp _temp = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(CurSelectId * 100 + _jiBanUnit.Level);
                if (_temp == null)
                {
                    return;
                }
                Shark.FB_HunJiangJiBanBase _base = FB_HunJiangJiBanBaseProvider.Instance.GetDataById(CurSelectId);
                if (_base == null)
                {
                    return;
                }
                int _ownedStarCount = m_HunJiangData.CountYokeStarNum(_base);
                // One of two dictionary strings is chosen, depending on whether the owned star
                // count reaches the row's StarCount; both get the same owned and required numbers.
                if (_ownedStarCount < _temp.StarCount)
                {
                    UIManager.SetLabel(m_YokeStar, StrDictionary.GetClientDictionaryString(2001079, _ownedStarCount.ToString(), _temp.StarCount.ToString()));
                }
                else
                {
                    UIManager.SetLabel(m_YokeStar, StrDictionary.GetClientDictionaryString(2001080, _ownedStarCount.ToString(), _temp.StarCount.ToString()));
                }
                
                m_IsMaxLv.SetActive(false);

                int _itemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(_temp.ItemId);

                CItem _item;
                // Reuses the item held by the control when there is one, and resets it with
                // CleanUp before setting the ID and backpack count.
                if(m_YokeItemCtrl.Item != null)
                {
                    _item = m_YokeItemCtrl.Item;
                }
                else
                {
                    _item = new CItem();
                }
                
                _item.CleanUp();
                _item.ItemId = _temp.ItemId;
                _item.ItemCount = _itemNum;
                m_YokeItemCtrl.SetNeedCount(_temp.ItemCount);
                m_YokeItemCtrl.ChangeItem(_item, m_BitNum);
                m_YokeItemCtrl.SetBtnOnClickNoneBtn();
                string _strNum;
                // The upgrade red point is shown only when the backpack holds at least ItemCount
                // and the star requirement is met. When items are short, the owned number is
                // coloured with quality colour 5.
                if (_itemNum < _temp.ItemCount)
                {
                    _strNum = ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], _itemNum.ToString());
                    m_YokeBtnRedPoint.SetActive(false);
                }
                else
                {
                    _strNum = _itemNum.ToString();
                    if (_ownedStarCount < _temp.StarCount)
                    {
                        m_YokeBtnRedPoint.SetActive(false);
                    }
                    else
                    {
                        m_YokeBtnRedPoint.SetActive(true);
                    }
                }
                // The builder is borrowed from MyStrBuilder and returned right after ToString,
                // giving a label such as "3/5".
                StringBuilder _sb = MyStrBuilder.Get();
                _sb.Append(_strNum);
                _sb.Append("/");
                _sb.Append(_temp.ItemCount);
                string _str = _sb.ToString();
                MyStrBuilder.Recycle(_sb);
                //设置读显示方式
                m_YokeItemCtrl.SetCountLabel(_str);
            }
        }
    }
    #endregion
    #region 特效
    /// <summary>
    /// Must run after SetYokeAttr and SetYokeItem: the attribute effects use the nNextAttrAddCount
    /// set by SetYokeAttr, and the item effect checks the max marker set by SetYokeItem.
    /// </summary>
    private void SetYokeEffect()
    {
        SetAttrEffect();
        SetSkillEffect();
        SetUnlockYokeEffect();
    }
    private void SetAttrEffect()
    {
        bMax = m_IsMaxLv.activeSelf;
        if (!bMax)
        {
            // The item effect is skipped at max level, where the item widget is hidden.
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01", ItemEffect01, 0, "SkillEffect", 1000, null, false);
        }
        for (int i = 0; i < nNextAttrAddCount; i++)
        {
            EffectManager.Instance.CreateEffect(m_AttrEffectPrefab, m_AttrEffectParent[i].gameObject, 0, "AttrEffect", 1000, null, false);
        }
    }
    private void SetSkillEffect()
    {

        // Plays the skill effect on every child of the skill grid, including hidden spare ones.
        for (int i = 0; i < m_YokeSkillGrid.transform.childCount; i++)
        {
            GameObject _tempObj = m_YokeSkillGrid.transform.GetChild(i).gameObject;
            EffectManager.Instance.CreateEffect(m_SkillEffectPrefab, _tempObj, 0, "SkillEffect", 1000, null, false);
        }

    }
    private void SetUnlockYokeEffect()
    {
        Shark.SMDHunJiangJiBanUnit _jiBanUnit = m_HunJiangData.GetYokeUnit(CurSelectId);
        if (_jiBanUnit == null)
        {
            return;
        }
        // The unlock effect plays only when the unit is at level 1, the level SetYokeAttr assumes
        // for a freshly unlocked entry.
        if (_jiBanUnit.Level == 1)
        {
            EffectManager.Instance.CreateEffect(m_UnlockYokeEffectPrefab, m_UnlockYokeEffectParent.gameObject, 0, "BattleEffect", 1000, null, false);
        }
    }
    #endregion

    /// <summary>
    /// Event handler for an update to entry nId. It selects that entry and refreshes rows, counters
    /// and details in place without rebuilding or re-sorting the list, and it does not redraw the
    /// member unit grid or the row selection buttons. The button effect is hidden first so that
    /// only SetYokeItem can turn it back on.
    /// </summary>
    private void UpdateHunJiangYokeInfo(int nId)
    {
        BtnEffect.gameObject.SetActive(false);
        CurSelectId = nId;
        ResetYokeListInfo();
        SetUnlockLabel();
        SetYokeAttr();
        SetYokeSkill();
        SetYokeItem();
        SetSelectItemState();

        SetYokeUnitRedPoint();

        SetYokeEffect();
    }
    /// <summary>
    /// Ignores rows whose name does not parse or is negative, which covers hidden "-1" rows. The
    /// selection is highlighted before the detail sections are drawn.
    /// </summary>
    private void OnYokeUnitBtnClick(GameObject go)
    {
        int _code = -1;
        if (!int.TryParse(go.name, out _code))
        {
            return;
        }
        if (_code < 0)
        {
            return;
        }
        CurSelectId = _code;
        ClearAllButtonSelect();
        SetButtonSelect(go.transform, true);
        SetHunJiangList();
        SetYokeAttr();
        SetYokeSkill();
        SetYokeItem();
        SetSelectItemState();
        Shark.FB_HunJiangJiBanBase _base = FB_HunJiangJiBanBaseProvider.Instance.GetDataById(_code);
        if (_base != null)
        {
            // Saves the jump code that OnShow decodes: 3 + quality*100 + ID*100000. For example,
            // ID 12 at quality 5 gives 1200503; a quality of 1000 or more would spill into the ID
            // digits.
            UIManager.AddCacheUIInfo(3 + _base.Quality * 100 + _base.ID * 100000);
        }
    }
    private void OnYokeUnitBtnSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		OnYokeUnitBtnClick(go);
	}
    /// <summary>
    /// Toggles between the full list and the unlocked-only list, using the button's first child as
    /// the on/off state. The red points are recomputed for the rebuilt rows, and the selection
    /// always resets to the first row.
    /// </summary>
    private void OnHideYokeBtnClick()
    {
        GameObject _temp = m_HideYokeBtn.transform.GetChild(0).gameObject;
        if (_temp.activeSelf)
        {
            _temp.SetActive(false);
            SetYokeList();
            SetYokeUnitRedPoint();
        }
        else
        {
            _temp.SetActive(true);
            SetUnlockYokeList();
            SetYokeUnitRedPoint();
        }
        SetDefaultUnit();
    }
    /// <summary>
    /// The child name holds the star soul unit ID set in SetHunJiangList; a hidden "-1" child is
    /// ignored.
    /// </summary>
    private void OnYokeHunJiangBtnClick(GameObject go)
    {
        int _code = -1;
        if (!int.TryParse(go.name, out _code))    // 解析Code不成功
        {
            return;
        }
        if (_code < 0)
        {
            return;
        }
        CEventManager.Instance.FireEvent<int, int>(EEventType.Event_OpenStarSoulPanel, 1, _code);
    }
    /// <summary>
    /// Only sends the level-up request for the selected entry; nothing in this method changes the
    /// display.
    /// </summary>
    private void OnYokeUpBtnClick()
    {
        if (CurSelectId < 0)
        {
            return;
        }
        Shark.CG_HunJiangJiBanLevelUp_Ask _tAsk = new Shark.CG_HunJiangJiBanLevelUp_Ask();
        _tAsk.Id = CurSelectId;
        Shark.NetworkSystem.Instance.SendMessage(_tAsk);
    }
    /// <summary>
    /// Only sends the unlock request for the selected entry; as with level-up, the panel is not
    /// changed here.
    /// </summary>
    private void OnYokeUnlockBtnClick()
    {
        if (CurSelectId < 0)
        {
            return;
        }
        Shark.CG_UnLockHunJiangJiBan_Ask _tAsk = new Shark.CG_UnLockHunJiangJiBan_Ask();
        _tAsk.Id = CurSelectId;
        Shark.NetworkSystem.Instance.SendMessage(_tAsk);
    }
}
