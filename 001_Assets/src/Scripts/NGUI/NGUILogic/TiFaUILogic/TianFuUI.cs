/*
 * Drives a talent window with three type tabs on the left, a grid of talent slots for the chosen
 * type in the centre, a detail pane for the chosen talent on the right, and a reset dialog. Awake
 * binds widgets by fixed index, wires clicks, creates the level-up effect, then reopens the last
 * recorded type and talent. A tab click sets CurType and rebuilds the grid, renaming each slot to
 * its talent ID, so a slot click parses CurId back from that name. Level-up and reset clicks only
 * send requests, and their events later rebuild every panel from TianFuData.
 */
using Games.Item;
using Games.LogicObj;
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Needs an attribute list with at least 75 entries in the exact order InitBind reads them, because
/// every widget is bound by its index in that list.
/// </summary>
public class TianFuUI : ComponentBase
{
    #region 变量定义
    //左侧列表变量
    private UILabel[] TypePointLabel = new UILabel[3];
    //中间部分变量
    private GameObject[] SkillPanel = new GameObject[3];
    private GameObject[] TianFuTitle = new GameObject[3];
    /// <summary>
    /// Slots for type 1: nine come from list entries 11 to 19 and four from 62 to 65, giving 13;
    /// slot k shows the talent whose table Position is k + 1.
    /// </summary>
    private Transform[] AttackSkillList = new Transform[13];
    /// <summary>
    /// Slots for type 2: entries 20 to 28 plus 66 to 69, giving 13 in the same Position order.
    /// </summary>
    private Transform[] DefenceSkillList = new Transform[13];
    /// <summary>
    /// Slots for every type other than 1 and 2: entries 29 to 39 plus 70 to 74, giving 16.
    /// </summary>
    private Transform[] NormalSkillList = new Transform[16];

    private Transform LeftList;
    private UIScrollView ScrollView;

    //右侧部分变量
    private UILabel Desc;
    private GrayUISprite Icon;
    private UILabel ShowName;
    private UILabel Level;
    private UILabel[] UnLockLabel = new UILabel[2];
    private UILabel UnLockDesc;
    private GameObject MaxLevelPanel;
    private UILabel MaxDesc;
    private GameObject CurLevelPanel;
    private UILabel CurDesc;
    private UILabel NextDesc;
    private GameObject MaxLevel;
    private UILabel Point;
    private UIButton LevelUpBtn;
    private UILabel LevelUpLabel;
    private GameObject RedPoint;

    private GameObject ResetPanel;
    private UIItemCtrl ResetItem;
    private UILabel ResetDesc;


    private GameObject LevelUpEffectPrefab;
    private Transform LevelUpEffectRoot;
    /// <summary>
    /// The one instance made from LevelUpEffectPrefab; it is moved onto whichever slot just
    /// levelled up and hidden on tab change and on disable.
    /// </summary>
    private GameObject LevelUpEffect;

    /// <summary>
    /// Set to the parsed tab name (expected 1 to 3); InitCenterPanel indexes SkillPanel with
    /// CurType - 1, so it must not run while this is still -1.
    /// </summary>
    private int CurType = -1;
    /// <summary>
    /// Talent table ID parsed from the clicked slot's name; InitRightPanel returns early when no
    /// table row has this ID, as with the initial -1.
    /// </summary>
    private int CurId = -1;
    private AttributeList m_attrlist;
    private Color32 m_TFLeftBtnSelectCol = new Color32(255, 234, 197, 255);
    private Color32 m_TFLeftBtnUnSelectCol = new Color32(184, 215, 255, 255);
    /// <summary>
    /// Bit value computed once in Awake and passed to ResetItem.ChangeItem when the reset dialog
    /// shows its item.
    /// </summary>
    private int m_Bit;

    #endregion
    /// <summary>
    /// Read through the player data pool on each access, so every refresh sees the current talent
    /// data rather than a copy taken at start.
    /// </summary>
    private TianFuData TianFuData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.TianFuData;
        }
    }

    private Obj_MainPlayer vMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }

    /// <summary>
    /// Order matters: InitBind fills the fields that InitClickInfo wires and that Instantiate
    /// needs, and LevelUpEffect must exist before Start, because OnTypeBtnClick deactivates it.
    /// </summary>
    public override void Awake()
    {
        InitBind();
        InitClickInfo();
        LevelUpEffect = GameObject.Instantiate(LevelUpEffectPrefab, LevelUpEffectRoot) as GameObject;
        m_Bit = Utils.GetBitNumOfItemShowTypeList(10100);
        Start();
        OnEnable();
    }

    private void Start()
    {
        UIManager.SetLabel(Desc, StrDictionary.GetClientDictionaryString(4100));
        InitLeftPanel();
        //模拟点击天赋类型按钮
        int missionId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_RecordMenpai) / 1000;
        missionId = missionId < 1 ? 0 : missionId - 1;
        if (missionId < LeftList.childCount)
        {
            // Selecting the tab sets CurType, so GetLastChildIndex and GetLastTransform below
            // search that type's slots.
            OnTypeBtnClick(LeftList.GetChild(missionId).gameObject);
            int lastIndex = GetLastChildIndex();
            if (lastIndex != -1)
            {
                // When the recorded talent part (value % 1000) is 74 the offset is 640; otherwise
                // a last index of 3 gives 105 * 3 + 10 = 325.
                int deltaValue = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_RecordMenpai) % 1000) == 74 ? 640 : 105 * lastIndex + 10;
                UIManager.SetScrollViewOffset(ScrollView, deltaValue);
                // Clamps the scroll so an offset past the content end does not leave the view
                // scrolled outside its bounds.
                ScrollView.RestrictWithinBounds(true);
                //模拟点击上一次训练的天赋
                Transform t = GetLastTransform();
                if (t != null)
                {
                    // GetLastTransform falls back to the first slot when no slot matches, so it
                    // returns non-null whenever the type's array exists.
                    OnSkillBtnClick(t.gameObject);
                }
            }
        }
    }

    public override void OnEnable()
    {
        // OnTianFuLevelUp receives the talent ID as an int argument, while the reset event carries
        // none.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_TianFuLevelUp, OnTianFuLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TianFuReset, OnResetTianFu);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_TianFuLevelUp, OnTianFuLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TianFuReset, OnResetTianFu);
        // Hides the effect so it does not show on a slot when the window is next shown.
        LevelUpEffect.SetActive(false);
    }

    #region 初始化
    /// <summary>
    /// Each widget comes from a fixed index in the attribute list; reordering that list on the
    /// prefab silently rebinds the wrong objects here.
    /// </summary>
    private void InitBind()
    {
        m_attrlist = GetAttrList();
        //左侧部分
        TypePointLabel[0] = m_attrlist.m_lstGameObj[0].GetComponent<UILabel>();
        TypePointLabel[1] = m_attrlist.m_lstGameObj[1].GetComponent<UILabel>();
        TypePointLabel[2] = m_attrlist.m_lstGameObj[2].GetComponent<UILabel>();
        LeftList = m_attrlist.m_lstGameObj[3].transform;
        ScrollView = m_attrlist.m_lstGameObj[4].GetComponent<UIScrollView>();
        //中间部分

        SkillPanel[0] = m_attrlist.m_lstGameObj[5];
        SkillPanel[1] = m_attrlist.m_lstGameObj[6];
        SkillPanel[2] = m_attrlist.m_lstGameObj[7];
        TianFuTitle[0] = m_attrlist.m_lstGameObj[8];
        TianFuTitle[1] = m_attrlist.m_lstGameObj[9];
        TianFuTitle[2] = m_attrlist.m_lstGameObj[10];

        AttackSkillList[0] = m_attrlist.m_lstGameObj[11].transform;
        AttackSkillList[1] = m_attrlist.m_lstGameObj[12].transform;
        AttackSkillList[2] = m_attrlist.m_lstGameObj[13].transform;
        AttackSkillList[3] = m_attrlist.m_lstGameObj[14].transform;
        AttackSkillList[4] = m_attrlist.m_lstGameObj[15].transform;
        AttackSkillList[5] = m_attrlist.m_lstGameObj[16].transform;
        AttackSkillList[6] = m_attrlist.m_lstGameObj[17].transform;
        AttackSkillList[7] = m_attrlist.m_lstGameObj[18].transform;
        AttackSkillList[8] = m_attrlist.m_lstGameObj[19].transform;

        DefenceSkillList[0] = m_attrlist.m_lstGameObj[20].transform;
        DefenceSkillList[1] = m_attrlist.m_lstGameObj[21].transform;
        DefenceSkillList[2] = m_attrlist.m_lstGameObj[22].transform;
        DefenceSkillList[3] = m_attrlist.m_lstGameObj[23].transform;
        DefenceSkillList[4] = m_attrlist.m_lstGameObj[24].transform;
        DefenceSkillList[5] = m_attrlist.m_lstGameObj[25].transform;
        DefenceSkillList[6] = m_attrlist.m_lstGameObj[26].transform;
        DefenceSkillList[7] = m_attrlist.m_lstGameObj[27].transform;
        DefenceSkillList[8] = m_attrlist.m_lstGameObj[28].transform;

        // Adds slots 9 to 12 of the attack and defence arrays from entries placed after the
        // reset-panel entries (60, 61).
        for (int i = 0; i < 4; i++)
        {
            AttackSkillList[9 + i] = m_attrlist.m_lstGameObj[62 + i].transform;
            DefenceSkillList[9 + i] = m_attrlist.m_lstGameObj[66 + i].transform;
        }

        NormalSkillList[0] = m_attrlist.m_lstGameObj[29].transform;
        NormalSkillList[1] = m_attrlist.m_lstGameObj[30].transform;
        NormalSkillList[2] = m_attrlist.m_lstGameObj[31].transform;
        NormalSkillList[3] = m_attrlist.m_lstGameObj[32].transform;
        NormalSkillList[4] = m_attrlist.m_lstGameObj[33].transform;
        NormalSkillList[5] = m_attrlist.m_lstGameObj[34].transform;
        NormalSkillList[6] = m_attrlist.m_lstGameObj[35].transform;
        NormalSkillList[7] = m_attrlist.m_lstGameObj[36].transform;
        NormalSkillList[8] = m_attrlist.m_lstGameObj[37].transform;
        NormalSkillList[9] = m_attrlist.m_lstGameObj[38].transform;
        NormalSkillList[10] = m_attrlist.m_lstGameObj[39].transform;
        // Adds slots 11 to 15 of the normal array from entries 70 to 74, so the normal grid needs
        // the list to reach 75 entries.
        for (int i = 0; i < 5; i++)
        {
            NormalSkillList[11 + i] = m_attrlist.m_lstGameObj[70 + i].transform;
        }

        //右侧部分
        Desc = m_attrlist.m_lstGameObj[40].GetComponent<UILabel>();
        Icon = m_attrlist.m_lstGameObj[41].GetComponent<GrayUISprite>();
        ShowName = m_attrlist.m_lstGameObj[42].GetComponent<UILabel>();
        Level = m_attrlist.m_lstGameObj[43].GetComponent<UILabel>();
        UnLockLabel[0] = m_attrlist.m_lstGameObj[44].GetComponent<UILabel>();
        UnLockLabel[1] = m_attrlist.m_lstGameObj[45].GetComponent<UILabel>();
        UnLockDesc = m_attrlist.m_lstGameObj[46].GetComponent<UILabel>();
        MaxLevelPanel = m_attrlist.m_lstGameObj[47];
        MaxDesc = m_attrlist.m_lstGameObj[48].GetComponent<UILabel>();
        CurLevelPanel = m_attrlist.m_lstGameObj[49];
        CurDesc = m_attrlist.m_lstGameObj[50].GetComponent<UILabel>();
        NextDesc = m_attrlist.m_lstGameObj[51].GetComponent<UILabel>();
        MaxLevel = m_attrlist.m_lstGameObj[52];
        Point = m_attrlist.m_lstGameObj[53].GetComponent<UILabel>();
        LevelUpBtn = m_attrlist.m_lstGameObj[54].GetComponent<UIButton>();
        LevelUpLabel = m_attrlist.m_lstGameObj[55].GetComponent<UILabel>();
        RedPoint = m_attrlist.m_lstGameObj[56];

        //重置面板
        ResetPanel = m_attrlist.m_lstGameObj[57];
        ResetItem = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[58], true);
        ResetDesc = m_attrlist.m_lstGameObj[59].GetComponent<UILabel>();

        LevelUpEffectPrefab = m_attrlist.m_lstGameObj[60];
        LevelUpEffectRoot = m_attrlist.m_lstGameObj[61].transform;

    }

    #endregion

    #region 事件
    /// <summary>
    /// 天赋升级
    /// </summary>
    /// <param name="nId"></param>
    private void OnTianFuLevelUp(int nId)
    {
        // All three panels are rebuilt because one level-up can change type points, unlock states
        // and the unused point count together.
        InitLeftPanel();
        InitCenterPanel();
        InitRightPanel();
        Transform[] transArray = GetTransformArray();

        FB_TianFuBase data = FB_TianFuBaseProvider.Instance.GetDataById(nId);
        if (data != null)
        {
            // Table Position is 1-based, so Position 1 maps to slot 0; out-of-range positions get
            // no effect.
            int index = data.Position - 1;
            if (index >= 0 && index < transArray.Length)
            {
                LevelUpEffect.transform.position = transArray[index].position;
                // Switching off before on makes an effect that is still active from an earlier
                // level-up get re-enabled instead of staying as it is.
                LevelUpEffect.SetActive(false);
                LevelUpEffect.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 天赋重置
    /// </summary>
    private void OnResetTianFu()
    {
        // Rebuilds everything after the tip, because a reset returns talents to their locked state
        // and changes every point total.
        MessageTipManager.ShowTips(4110);
        InitLeftPanel();
        InitCenterPanel();
        InitRightPanel();

    }

    #endregion

    /// <summary>
    /// 点击天赋类型
    /// </summary>
    /// <param name="go"></param>
    public void OnTypeBtnClick(GameObject go)
    {
        int typeTag = -1;
        // Tab objects are named by their type number; a name that is not an integer makes the
        // click do nothing.
        if (!int.TryParse(go.name, out typeTag))
        {
            return;
        }
        if (typeTag < 0)
            return;
        LevelUpEffect.SetActive(false);
        CurType = typeTag;
        // Resets every tab to the unselected look first; the code below then gives only the
        // clicked tab the selected colours and icons.
        ClearAllButton();
        var btn = go.GetComponent<UIButton>();
        if (btn != null)
        {
            // The selected tab's button stays disabled until ClearAllButton re-enables it on the
            // next tab change.
            btn.isEnabled = false;
        }
        var tran = go.transform.Find("HeightLight");
        if (tran != null)
        {
            tran.gameObject.SetActive(true);
        }
        tran = go.transform.Find("Name");
        if (tran != null)
        {
            tran.GetComponent<UILabel>().color = m_TFLeftBtnSelectCol;
        }
        tran = go.transform.Find("IconUnSelect");
        if (tran != null)
        {
            tran.gameObject.SetActive(false);
        }
        tran = go.transform.Find("Count");
        if (tran != null)
        {
            tran.GetComponent<UILabel>().color = m_TFLeftBtnSelectCol;
        }
        tran = go.transform.Find("IconSelect");
        if (tran != null)
        {
            tran.gameObject.SetActive(true);
        }
        // Passing true also resets the scroll position so the new type's grid starts at its top.
        InitCenterPanel(true);
        Transform[] transArray = GetTransformArray();
        if (transArray != null)
            OnSkillBtnClick(transArray[0].gameObject);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    public void InitClickInfo()
    {
        //左侧天赋列表点击响应
        for (int i = 0; i < 3; i++)
        {
            // Only the first three children of LeftList are wired, so the tab list must hold at
            // least three children in type order.
            UIEventListener.Get(LeftList.GetChild(i).gameObject).onClick = OnTypeBtnClick;
        }
        //中间点击天赋响应
        for (int i = 0; i < 13; i++)
        {
            // Both arrays have 13 slots, so one loop wires the attack and defence grids together.
            UIEventListener.Get(AttackSkillList[i].gameObject).onClick = OnSkillBtnClick;
            UIEventListener.Get(DefenceSkillList[i].gameObject).onClick = OnSkillBtnClick;
        }
        for (int i = 0; i < 16; i++)
        {
            UIEventListener.Get(NormalSkillList[i].gameObject).onClick = OnSkillBtnClick;
        }
        //升级按钮点击响应
        UIEventListener.Get(LevelUpBtn.gameObject).onClick = OnLevelUpBtnClick;
        //关闭重置面板按钮响应
        UIEventListener.Get(ResetPanel.transform.Find("UICommonTitle4/Close").gameObject).onClick = OnCloseResetPanelBtnClick;
        //OK按钮
        UIEventListener.Get(ResetPanel.transform.Find("OKBtn").gameObject).onClick = OnResetBtnClick;
        //Cancel按钮
        UIEventListener.Get(ResetPanel.transform.Find("CancleBtn").gameObject).onClick = OnCloseResetPanelBtnClick;
        //打开重置面板按钮响应
        UIEventListener.Get(transform.Find("LeftList/ResetBtn").gameObject).onClick = OnOpenResetPanelBtnClick;
    }

    /// <summary>
    /// 点击天赋响应
    /// </summary>
    /// <param name="go"></param>
    public void OnSkillBtnClick(GameObject go)
    {
        int id = -1;
        // The slot name is the talent ID written by InitCenterPanel; slots with no table row keep
        // their old name and are ignored here if it is not an integer.
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        if (id < 0)
            return;
        CurId = id;
        // Clears the Select marker on every slot of the current type before marking the clicked
        // one.
        ClearAllSelectPanel();
        var tran = go.transform.Find("Select");
        if (tran != null)
        {
            tran.gameObject.SetActive(true);
        }
        InitRightPanel();
    }

    public void OnLevelUpBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Passing true here differs from the false used for the red point and Add markers; when
        // the check fails no request is sent.
        if (!TianFuData.CanLevelUp(CurId, true))
        {
            return;
        }
        CG_LevelUpTianFu_Ask req = new CG_LevelUpTianFu_Ask();
        req.Id = CurId;

        // 类型乘1000，再加ID
        req.LastTianFuAddPointPos = (CurType * 1000) + CurId;

        NetworkSystem.Instance.SendMessage(req);
    }

    public void OnOpenResetPanelBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ShowResetPanel();
    }
    public void OnResetBtnClick(GameObject go)
    {
        
        ResetPanel.SetActive(false);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        
        #region 天赋重置按钮点击

        // With none of item 102500026 in the bag, the reset costs money: the player confirms a box
        // and ResetBtnClick does the money check and the request.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500026) <= 0)
        {
            int cost = ShopHelper.GetItemMoneyCost(102500026, 1);
            // A negative cost from ShopHelper aborts without showing any box.
            if (cost < 0)
            {
                return;
            }
            FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(102500026);
            if (commonItem == null)
            {
                return;
            }
            // The box text takes the item name and the cost; only the OK path gets a callback.
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(4104, commonItem.Name, cost), null, ResetBtnClick);

            return;
        }
        // With at least one item in the bag the reset request is sent at once, without a
        // confirmation box.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_ResetTianFu_Ask requestResetTianFu = new CG_ResetTianFu_Ask();
        NetworkSystem.Instance.SendMessage(requestResetTianFu);
        ResetPanel.SetActive(false);
        #endregion

    }
    public void OnCloseResetPanelBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ResetPanel.SetActive(false);
    }

    #region 界面信息初始化

    private void InitLeftPanel()
    {
        for (int i = 0; i < TypePointLabel.Length; i++)
        {
            // Types are 1-based, so label 0 shows "(n)" with the point total of type 1.
            UIManager.SetLabel(TypePointLabel[i], string.Format("({0})", TianFuData.GetTypePoint(i + 1)));
        }
    }

    private void InitCenterPanel(bool NeedResetPosition = false)
    {
        if (vMainPlayer == null)
        {
            return;
        }
        ClearAllCenterPanel();
        // Hides all three panels and titles first, then shows only the current type's pair, so
        // exactly one grid is visible.
        SkillPanel[CurType - 1].SetActive(true);
        TianFuTitle[CurType - 1].SetActive(true);
        if (NeedResetPosition)
        {
            ScrollView.ResetPosition();
        }
        Transform[] transArray = GetTransformArray();
        if (transArray == null)
            return;
        Transform tran = null;

        int nObjHeroId = vMainPlayer.MenPai;

        SMDTianFuUnit uintData = null;
        List<FB_TianFuBase> dataList = FB_TianFuBaseProvider.Instance.ListData;
        for (int i = 0; i < dataList.Count; i++)
        {
            // A MenPai of 0 or less marks a talent shared by all players; otherwise it must equal
            // the main player's MenPai.
            if (dataList[i].MenPai > 0 && dataList[i].MenPai != nObjHeroId)
                continue;
            if (dataList[i].Type == CurType)
            {
                int index = dataList[i].Position - 1;
                if (index < 0 || index >= transArray.Length)
                    continue;
                var tiaFuTran = transArray[index];
                // Renaming the slot to the table ID is what lets OnSkillBtnClick, GetLastTransform
                // and GetLastChildIndex find the talent from the slot.
                tiaFuTran.name = dataList[i].ID.ToString();
                uintData = TianFuData.GetTianFuUnit(dataList[i].ID);
                // A talent with no unit in TianFuData is treated as locked: grey icon and level 0,
                // so a row with MaxLevel 5 shows "0/5".
                bool isLock = uintData == null;
                tran = tiaFuTran.Find("Icon");
                if (tran != null)
                {
                    GrayUISprite sprite = tran.GetComponent<GrayUISprite>();
                    if (sprite != null)
                    {
                        UIManager.SetSprite(sprite, dataList[i].Icon);
                        if (isLock)
                        {
                            sprite.SetGray();
                        }
                        else
                        {
                            sprite.ClearGray();
                        }
                    }

                }
                tran = tiaFuTran.Find("Level");
                if (tran != null)
                {
                    int level = isLock ? 0 : uintData.Level;
                    UIManager.SetLabel(tran.GetComponent<UILabel>(), level + "/" + dataList[i].MaxLevel);
                }
                tran = tiaFuTran.Find("Add");
                if (tran != null)
                {
                    // The Add marker uses the same check as the right pane's red point, run with
                    // false.
                    tran.gameObject.SetActive(TianFuData.CanLevelUp(dataList[i].ID, false));
                }
            }
        }
    }

    private void InitRightPanel()
    {        
        // Returns early for an unknown ID, leaving the right pane showing the previous talent.
        FB_TianFuBase curTianFuData = FB_TianFuBaseProvider.Instance.GetDataById(CurId);
        if (curTianFuData == null)
        {
            return;
        }
        SMDTianFuUnit curTianFuUnitData = TianFuData.GetTianFuUnit(CurId);
        // Locked means no unit exists yet, so curTianFuUnitData is only read where isLock is
        // false.
        bool isLock = curTianFuUnitData == null;
        UIManager.SetSprite(Icon, curTianFuData.Icon);
        if (isLock)
        {
            Icon.SetGray();
        }
        else
        {
            Icon.ClearGray();
        }
        UIManager.SetLabel(ShowName, curTianFuData.Name);
        //等级显示
        string sLevel = ChatTool.SetTextColor(isLock ? "[FF5D6B]" : "[5FFFB9]", (isLock ? 0 : curTianFuUnitData.Level).ToString() + "/" + curTianFuData.MaxLevel);
        UIManager.SetLabel(Level, sLevel);

        // UnLockLabel holds two labels, so a row with more than two unlock entries would index
        // past the array.
        for (int i = 0; i < curTianFuData.UnLockTypeListLength; i++)
        {
            int nUnlockType = curTianFuData.GetUnLockTypeList(i);
            UnLockLabel[i].gameObject.SetActive(nUnlockType > 0);
            if (nUnlockType > 0)
            {
                // Type 1 is a points condition: the unlock ID names a talent type whose point
                // total is compared with the required value.
                if (nUnlockType == 1)
                {
                    int nStringId = 0;
                    // Unlock IDs 1, 2 and 3 pick strings 4101, 4102 and 4111; any other ID leaves
                    // the string ID at 0.
                    if (curTianFuData.GetUnLockIdList(i) == 1)
                    {
                        nStringId = 4101;
                    }
                    else if (curTianFuData.GetUnLockIdList(i) == 2)
                    {
                        nStringId = 4102;
                    }
                    else if (curTianFuData.GetUnLockIdList(i) == 3)
                    {
                        nStringId = 4111;
                    }
                    UIManager.SetLabel(UnLockDesc, StrDictionary.GetClientDictionaryString(nStringId));
                    int point = TianFuData.GetTypePoint(curTianFuData.GetUnLockIdList(i));
                    // Green when met, red otherwise; with 3 points against a required 5 the label
                    // reads "3/5" in red.
                    string strUnLockLable = ChatTool.SetTextColor(point >= curTianFuData.GetUnLockValueList(i) ? "[5FFFB9]" : "[FF5D6B]", point + "/" + curTianFuData.GetUnLockValueList(i));
                    UIManager.SetLabel(UnLockLabel[i], strUnLockLable);
                }
                else
                {
                    // Any other positive unlock type is a talent-level condition: it shows the
                    // other talent's name and its level against the required level, counting a
                    // missing unit as level 0.
                    FB_TianFuBase TianFuBase = FB_TianFuBaseProvider.Instance.GetDataById(curTianFuData.GetUnLockIdList(i));
                    if (TianFuBase != null)
                    {
                        SMDTianFuUnit TianFuUint = TianFuData.GetTianFuUnit(TianFuBase.ID);
                        int nLevel = TianFuUint == null ? 0 : TianFuUint.Level;
                        string strUnLockLable = ChatTool.SetTextColor(nLevel >= curTianFuData.GetUnLockValueList(i) ? "[5FFFB9]" : "[FF5D6B]", TianFuBase.Name + " " + nLevel + "/" + curTianFuData.GetUnLockValueList(i));
                        UIManager.SetLabel(UnLockLabel[i], strUnLockLable);
                    }

                }
            }
        }

        // True only when the talent is unlocked and its level has reached MaxLevel; a locked
        // talent is never at max.
        bool isMaxLevel = isLock || curTianFuUnitData.Level < curTianFuData.MaxLevel ? false : true;
        // A locked talent shows its description at MaxLevel as a preview, while an unlocked one
        // shows its current level.
        MaxLevelPanel.SetActive(isLock);
        CurLevelPanel.SetActive(!isLock);

        List<float> tFuParamList = new List<float>();
        // Only positive parameters are kept, so a zero entry is dropped and the later parameters
        // shift down one place in the format string.
        for (int i = 0; i < curTianFuData.DescParamListLength; i++)
        {
            if (curTianFuData.GetDescParamList(i) > 0)
                tFuParamList.Add(curTianFuData.GetDescParamList(i));
        }
        if (isLock)
        {
            string maxDesc = GetDescString(curTianFuData.MaxLevel, curTianFuData.StrDescId, tFuParamList);
            UIManager.SetLabel(MaxDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0], maxDesc));
        }
        else
        {
            string curDesc = GetDescString(curTianFuUnitData.Level, curTianFuData.StrDescId, tFuParamList);
            UIManager.SetLabel(CurDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0], curDesc));
        }
        NextDesc.gameObject.SetActive(!isMaxLevel);
        MaxLevel.SetActive(isMaxLevel);
        if (!isMaxLevel)
        {
            // For a locked talent the next level is 1, so the preview below shows the first
            // level's values.
            int level = curTianFuUnitData == null ? 0 : curTianFuUnitData.Level;
            level += 1;
            string nextDesc = GetDescString(level, curTianFuData.StrDescId, tFuParamList);
            UIManager.SetLabel(NextDesc, ChatTool.SetTextColor(ColorManager.UITextColor[0], nextDesc));
        }
        LevelUpBtn.isEnabled = !isMaxLevel;
        // The red point reflects whether the talent can level now, independent of the button's
        // enabled state.
        RedPoint.SetActive(TianFuData.CanLevelUp(CurId, false));

        // The button label switches between two dictionary strings depending on whether max level
        // is reached.
        UIManager.SetLabel(LevelUpLabel, isMaxLevel ? StrDictionary.GetClientDictionaryString(1672058) : StrDictionary.GetClientDictionaryString(1672059));
        InitPoint();
    }

    /// <summary>
    /// 获得天赋描述
    /// </summary>
    /// <param name="nLevel">当前等级</param>
    /// <param name="nStrId">字符串表ID</param>
    /// <param name="list">参数列表</param>
    /// <returns></returns>
    private string GetDescString(int nLevel, int nStrId, List<float> list)
    {
        // Each parameter is a per-level amount: with parameters 2.5 and 10 at level 3 the format
        // arguments are "7.5" and "30".
        string[] paramList = null;

        if (list != null && list.Count > 0)
        {
            paramList = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                paramList[i] = (list[i] * nLevel).ToString();
            }
        }

        // With no positive parameters the string is looked up without format arguments.
        if (paramList == null)
        {
            return StrDictionary.GetClientDictionaryString(nStrId);
        }
        else
        {
            return StrDictionary.GetClientDictionaryString(nStrId, paramList);
        }
    }

    private void InitPoint()
    {
        UIManager.SetLabel(Point, TianFuData.UnusePoint.ToString());
    }
    #endregion

    #region 清理表现层
    private void ClearAllCenterPanel()
    {
        for (int i = 0; i < SkillPanel.Length; i++)
        {
            SkillPanel[i].SetActive(false);
            TianFuTitle[i].SetActive(false);
        }
    }

    private void ClearAllSelectPanel()
    {
        // Only the current type's slots are cleared, which is enough because the other types'
        // grids are hidden.
        Transform[] transArray = GetTransformArray();
        if (transArray == null)
            return;
        Transform tran = null;
        for (int i = 0; i < transArray.Length; i++)
        {
            tran = transArray[i].Find("Select");
            if (tran != null)
            {
                tran.gameObject.SetActive(false);
            }
        }
    }

    private void ClearAllButton()
    {
        // Walks every child of LeftList, not only the three wired tabs, and applies the unselected
        // look to each.
        for (int j = 0; j < LeftList.childCount; j++)
        {
            Transform tran = LeftList.GetChild(j);

            var btn = tran.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.isEnabled = true;
            }

            var transTemp = tran.Find("HeightLight");
            if (transTemp != null)
            {
                transTemp.gameObject.SetActive(false);
            }

            transTemp = tran.Find("Name");
            if (transTemp != null)
            {
                var lable = transTemp.GetComponent<UILabel>();
                if (lable != null)
                {
                    lable.color = m_TFLeftBtnUnSelectCol;
                }
            }
            transTemp = tran.Find("Count");
            if (transTemp != null)
            {
                var lable = transTemp.GetComponent<UILabel>();
                if (lable != null)
                {
                    lable.color = m_TFLeftBtnUnSelectCol;
                }
            }

            transTemp = tran.Find("IconSelect");
            if (transTemp != null)
            {
                transTemp.gameObject.SetActive(false);
            }

            transTemp = tran.Find("IconUnSelect");
            if (transTemp != null)
            {
                transTemp.gameObject.SetActive(true);
            }

        }
    }
    private Transform[] GetTransformArray()
    {
        Transform[] transArray = null;
        // CurType 1 maps to the attack slots and 2 to the defence slots; any other value,
        // including -1, maps to the normal slots.
        if (CurType == 1)
        {
            transArray = AttackSkillList;
        }
        else if (CurType == 2)
        {
            transArray = DefenceSkillList;
        }
        else
        {
            transArray = NormalSkillList;
        }
        return transArray;
    }

    private void ShowResetPanel()
    {
        // Without a table row for the reset item neither the panel nor any tip is shown.
        FB_CommonItem item = FB_CommonItemProvider.Instance.GetDataById(102500026);
        if (item == null)
        {
            return;
        }
        // With no learned talents there is nothing to reset, so only tip 4109 is shown.
        if (TianFuData.TianFuList.Count <= 0)
        {
            MessageTipManager.ShowTips(4109);
            return;
        }
        // Holds the number of the reset item in the bag, shown as the item's count with a need of
        // 1.
        int cost = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500026);
        ResetPanel.SetActive(true);
        CItem cItem = ResetItem.Item;
        // Reuses the control's existing item when it has one and clears it before setting the ID
        // and count, so no old fields remain.
        if (cItem == null)
            cItem = new CItem();
        cItem.CleanUp();
        cItem.ItemId = 102500026;
        cItem.ItemCount = cost;
        ResetItem.SetNeedCount(1, false);
        ResetItem.ChangeItem(cItem, m_Bit);
        UIManager.SetLabel(ResetDesc, StrDictionary.GetClientDictionaryString(4103, item.Name));
        ResetItem.SetBtnOnClickNoneBtn();
    }
    #endregion

    #region 数据处理

    /// <summary>
    /// 获得上一次训练的天赋按钮界面Transform
    /// </summary>
    /// <returns></returns>
    private Transform GetLastTransform()
    {
        // The talent ID part of the recorded value: 2015 % 1000 gives 15, matched against slot
        // names set by InitCenterPanel.
        int lastID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_RecordMenpai) % 1000;
        int btnID = -1;
        Transform[] transArray = GetTransformArray();
        if (transArray != null)
        {
            for (int i = 0; i < transArray.Length; i++)
            {
                if (int.TryParse(transArray[i].name, out btnID))
                {
                    if (btnID != -1 && btnID == lastID)
                    {
                        return transArray[i];
                    }
                }
            }

            // With no match the first slot is returned, so Start still selects a talent.
            return transArray[0];
        }
        return null;
    }
    /// <summary>
    /// 获得当前界面的第几个按钮
    /// </summary>
    /// <returns></returns>
    private int GetLastChildIndex()
    {
        // Same match as GetLastTransform, but returns the slot's sibling index, which Start turns
        // into a scroll offset.
        int lastID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_RecordMenpai) % 1000;
        int btnID = -1;
        Transform[] transArray = GetTransformArray();
        if (transArray != null)
        {
            for (int i = 0; i < transArray.Length; i++)
            {
                if (int.TryParse(transArray[i].name, out btnID))
                {
                    if (btnID != -1 && btnID == lastID)
                    {
                        // The array order can differ from the child order under the parent, so the
                        // index is looked up in the parent rather than taken from i.
                        return GetChildIndexByIntName(transArray[i]);
                    }
                }
            }
            return 0;
        }
        return -1;
    }

    /// <summary>
    /// Returns the first sibling whose name equals the given slot's name, or 0 when none does.
    /// </summary>
    private int GetChildIndexByIntName(Transform trans)
    {
        Transform parent = trans.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name == trans.name)
            {
                return i;
            }
        }
        return 0;
    }
    #endregion

    #region 委托

    /// <summary>
    /// Static so it can be handed to the OK/Cancel box as the confirm callback without needing this
    /// window.
    /// </summary>
    public static void ResetBtnClick()
    {
        int cost = ShopHelper.GetItemMoneyCost(102500026, 1);
        // Too little YuanBao for one reset item's price opens VipBuyUI instead of sending the
        // request.
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < cost)
        {
            UIManager.ShowUI(UIInfo.VipBuyUI);
            return;
        }
        CG_ResetTianFu_Ask requestResetTianFu = new CG_ResetTianFu_Ask();
        NetworkSystem.Instance.SendMessage(requestResetTianFu);
    }

    #endregion
}
