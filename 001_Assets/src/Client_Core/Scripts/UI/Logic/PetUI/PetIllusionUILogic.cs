/*
 * Drives a panel where the player browses mounts from the FB_PetMount table, picks one to preview,
 * and asks the server to select or unlock it. InitMountIcon fills a scrollable grid with one icon
 * per visible mount, and names each icon by its table id. Later clicks and refreshes parse that
 * name back into an id. Choosing an icon sets CurId and SelectObj, and SelectMount then fills
 * either the attribute panel or the item-unlock panel, the combat value, the preview model and the
 * expiry countdown. Awake must run InitBind before anything else, because every other method reads
 * fields that InitBind fills from the AttributeList. Init supplies the preview object and combat
 * display that OnShow and UpdateAttr use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Games.Pet;

public class PetIllusionUILogic : ComponentBase
{
    /// <summary>
    /// Filter categories for the icon grid. NORMAL and SPECIAL are compared with
    /// FB_PetMount.UnLockType in InitMountIcon, and each value is also written into a sub-button's
    /// name and parsed back in SelectSubBtnOnClick.
    /// </summary>
    private enum SelectPetType
    {
        /// <summary>
        /// Passing INVALID to InitMountIcon makes it return without touching the grid.
        /// </summary>
        INVALID = 0,
        NORMAL = 1,//普通坐骑
        SPECIAL,   //特殊坐骑
        /// <summary>
        /// Its value 3 doubles as the loop bound in InitSelectSubBtnPanel, which creates buttons
        /// named "1" to "3", one for each of NORMAL, SPECIAL and ALL.
        /// </summary>
        ALL,
    }
    private UnityEngine.GameObject MountIcon;
    private UIGrid Grid;
    private Transform GridTr;
    private GameObject itemRoot01;
    private UIScrollView ScrollView;
    private GameObject AttrPanel;
    private GameObject PetCurAttr;       //预览属性
    private GameObject PetNextAttr;      //提升幅度
    /// <summary>
    /// Filled in UpdateAttr by index 0..3. The same index goes to GetPetAttrBaseValueByIndex and
    /// GetPetAttrId, so slot i always shows attribute i.
    /// </summary>
    private UILabel[] CurAttrValue = new UILabel[4];
    private UILabel[] NextAttrValue = new UILabel[4];
    private UILabel m_PetName;           //名字
    private UIButton MountActBtn;        //激活按钮
    private UILabel UnLockLabel;         //等级限制
    private GameObject UnLockPanel;      //等级限制面板
    private GameObject m_RightTweenRoot;
    /// <summary>
    /// One slot longer than the value arrays. Start fills slots 0..3 with attribute names and the
    /// last slot with a separate dictionary string.
    /// </summary>
    private UILabel[] CurAttrName = new UILabel[5];
    /// <summary>
    /// Table id of the mount whose details are shown, -1 until the first icon click. Icon objects
    /// carry this id as their name.
    /// </summary>
    private int CurId = -1;
    private UITexture m_TexFakeObj;
    /// <summary> 满级 </summary>
    private GameObject MaxLevel;
    private GameObject DescPanel;
    private UILabel DescName;    //描述面板名字
    private UILabel DescLabel;   //描述面板描述
    private GameObject m_SelectBtnPanel;
    private GameObject m_NameEffect;
    private GameObject m_DescPanelNameEffect;
    private GameObject m_NameEffectParent;
    private GameObject m_DescPanelNameEffectParent;

    private UILabel AvatarExp;       //形象值
    private UILabel NextAvatarExp;   //形象预览值
    private GameObject ItemUnlockPanel;  //道具解锁面板
    private UILabel ItemUnlockDesc;  //道具解锁描述
    private GameObject ItemUnlockItemPanel;  //道具解锁道具
    private UIItemCtrl ItemUnLockItem;  //道具解锁展示控制
    /// <summary>
    /// Replaced in Awake by Utils.GetBitNumOfItemShowTypeList before any use, then passed to
    /// ItemUnLockItem.ChangeItem.
    /// </summary>
    private int m_petItemCtrlBitNum = 1048575;//坐骑界面itemCtrl 显示bit num初始值 全部
    private UIButton ItemActiveBtn;     //道具解锁激活按钮

    /// <summary>
    /// Preview model supplied through Init. ChangeFakeObj returns early while it is null.
    /// </summary>
    public Games.FakeObject.FakeObject FakeObj;
    public CombatShow m_CombatShow;
    /// <summary>
    /// Grid icon currently highlighted. Every InitMountIcon resets it to null and sets it again
    /// only if CurId's icon survives the filter, so it can be null even when CurId is valid.
    /// </summary>
    private UnityEngine.GameObject SelectObj;
    /// <summary>
    /// Combat value last computed by UpdateAttr, -1 before that. OnShow pushes it to m_CombatShow
    /// again.
    /// </summary>
    private long m_CombatNum = -1;
    private AttributeList m_attrlist;

    /// <summary>
    /// Mount id used by the expiry countdown. SelectMount sets it only after the detail panels have
    /// been updated for that id.
    /// </summary>
    private int curMountIndex = -1;
    private GameObject m_UnlockRedPoint;
    private GameObject m_UnlockBtnEffect;
    /// <summary>
    /// Reads the pool on every access, so the getter always reflects the current player data and
    /// not a cached copy.
    /// </summary>
    private Games.Pet.PetData PlayerPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.PetData;
        }
    }
    private GameObject m_LeftTweenRoot;
    private GameObject m_LeftTimeRoot;
    private UILabel m_LeftTimeLabel;

    #region 主界面切换坐骑类型
    private GameObject SelectSubBtnPanel;
    private UIGrid m_BtnGrid;
    private GameObject SelectSubBtn;
    private GameObject SelectMainBtn;
    private UILabel m_SelectMainLabel;
    private UISprite m_SelectArrow;
    /// <summary>
    /// Current grid filter. Awake sets it to ALL, SelectSubBtnOnClick changes it, and
    /// OnPetIllusionEnable rebuilds the grid with it.
    /// </summary>
    private SelectPetType m_CurType;
    #endregion

    public override void Awake()
    {
        // Must come first: every following step reads fields that InitBind assigns.
        InitBind();
        // Instantiates the name effect prefabs under their parents once, for this panel's
        // lifetime.
        NGUITools.AddChild(m_NameEffectParent, m_NameEffect, false);
        NGUITools.AddChild(m_DescPanelNameEffectParent, m_DescPanelNameEffect, false);
        m_petItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1401);
        // The grid is built before OnEnable runs below, because OnPetIllusionEnable picks its
        // default selection from the grid's children.
        InitMountIcon(SelectPetType.ALL);
        // The preview texture shows whatever the scene's fake-object camera renders, so the model
        // placed by ChangeFakeObj appears here.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        // Matches the ALL filter the grid was just built with.
        m_CurType = SelectPetType.ALL;
        // Start and OnEnable are called directly, so the attribute names, the event handlers and
        // the initial selection are in place as soon as Awake returns.
        Start();
        OnEnable();
        // The left and right roots slide in from opposite offsets over 0.3 seconds.
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200, 0.3f);
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280, 0.3f);
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    void Start()
    {
        string viewValue = string.Empty;
        //Refresh Bind Data to UI
        for (int i = 0; i < CurAttrValue.Length; i++)
        {
            // Each dictionary id comes from PlayerPetData.GetPetAttrId(i), so the label order
            // matches the order UpdateAttr uses for values.
            viewValue = StrDictionary.GetClientDictionaryString(PlayerPetData.GetPetAttrId(i));
            UIManager.SetLabel(CurAttrName[i], viewValue);
            UITool.AdjustLabelXSpace(CurAttrName[i], "：");
        }
        // The last name label gets a fixed dictionary string rather than an attribute name.
        viewValue = StrDictionary.GetClientDictionaryString(1667114);
        UIManager.SetLabel(CurAttrName[CurAttrName.Length - 1], viewValue);
        UITool.AdjustLabelXSpace(CurAttrName[CurAttrName.Length - 1], "：");

    }
    public override void OnEnable()
    {
        // Every RegisterEvent here has a matching UnRegisterEvent in OnDisable. Both lists must
        // change together, or handlers stay attached after the panel goes away.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_PetGetNewMount, OnMountChange);
        CEventManager.Instance.RegisterEvent(EEventType.Event_PetChangeSelMoutIdx, OnPetSelMountIndex);
        // Refreshes the view each time the panel is enabled, not just once.
        OnShow();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_PetGetNewMount, OnMountChange);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_PetChangeSelMoutIdx, OnPetSelMountIndex);
    }
    public void OnShow()
    {
        // Re-applies the preview for CurId and the last combat value, then lets
        // OnPetIllusionEnable decide whether to move the selection.
        ChangeFakeObj(CurId);
        m_CombatShow.SetCombat(m_CombatNum);
        OnPetIllusionEnable();
    }

    public void OnHide()
    {

    }
    public override void OnDestroy()
    {
        // Unregisters the handlers even if the object is destroyed while still enabled.
        OnDisable();
    }
    public override void Update()
    {
        // Runs each update, so the countdown label stays current while the panel is open.
        UpdateWingExpireTime();
    }
    /// <summary>
    /// 更新翅膀到期时间
    /// </summary>
    private void UpdateWingExpireTime()
    {
        // For an owned mount, lefttime is the expiry time minus the current server time; for an
        // unowned one it is -1. Any value at or below zero hides the countdown.
        var lefttime = PlayerPetData.IsActiveMount(curMountIndex) ? PlayerPetData.GetExpireTime(curMountIndex) - ServerTimeHelper.CurServerTime : -1;

        bool bShow = lefttime > 0;
        UIChecker.SetActive(m_LeftTimeRoot.gameObject, bShow);
        if (bShow)
        {
            // The TimeSpan ticks are 100 ns each, so multiplying by 10000 treats lefttime as
            // milliseconds. For example, 3723000 becomes 1 h 2 min 3 s.
            TimeSpan span = new TimeSpan(lefttime * 10000);
            var sb = MyStrBuilder.Get();
            sb.Append(FB_StrDictionaryProvider.Instance.GetDataById((int)ETransformName.ExpireTime).StrDictionary);
            sb.Append(":");
            // With a day or more left, seconds are dropped. For example, 90061000 ms shows days 1,
            // hours 1, minutes 1. Hours and minutes are always shown, even when zero.
            if (span.Days > 0)
            {
                sb.Append(span.Days);
                sb.Append(Utils.Day);
            }
            sb.Append(span.Hours);
            sb.Append(Utils.Hour);
            sb.Append(span.Minutes);
            sb.Append(Utils.Minute);
            if (span.Days <= 0)
            {
                sb.Append(span.Seconds);
                sb.Append(Utils.Second);
            }
            // The text must be taken before the builder goes back to the pool on the next line.
            var timeStr = sb.ToString();
            MyStrBuilder.Recycle(sb);
            UIManager.SetLabel(m_LeftTimeLabel, timeStr);
        }
    }
    private void InitBind()
    {
        // Every index below follows the order of the prefab's AttributeList entries. Reordering
        // that list silently binds fields to the wrong objects.
        m_attrlist = gameObject.GetComponent<AttributeList>();
        MountIcon = m_attrlist.m_lstGameObj[0];
        Grid = m_attrlist.m_lstGameObj[1].GetComponent<UIGrid>();
        GridTr = Grid.transform;
        ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        AttrPanel = m_attrlist.m_lstGameObj[3];
        CurAttrValue[0] = m_attrlist.m_lstGameObj[4].GetComponent<UILabel>();
        CurAttrValue[1] = m_attrlist.m_lstGameObj[5].GetComponent<UILabel>();
        CurAttrValue[2] = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
        CurAttrValue[3] = m_attrlist.m_lstGameObj[7].GetComponent<UILabel>();
        NextAttrValue[0] = m_attrlist.m_lstGameObj[8].GetComponent<UILabel>();
        NextAttrValue[1] = m_attrlist.m_lstGameObj[9].GetComponent<UILabel>();
        NextAttrValue[2] = m_attrlist.m_lstGameObj[10].GetComponent<UILabel>();
        NextAttrValue[3] = m_attrlist.m_lstGameObj[11].GetComponent<UILabel>();
        PetCurAttr = m_attrlist.m_lstGameObj[12];
        PetNextAttr = m_attrlist.m_lstGameObj[13];
        m_RightTweenRoot = m_attrlist.m_lstGameObj[14];
        MountActBtn = m_attrlist.m_lstGameObj[15].GetComponent<UIButton>();
        UnLockLabel = m_attrlist.m_lstGameObj[16].GetComponent<UILabel>();
        UnLockPanel = m_attrlist.m_lstGameObj[17];
        m_LeftTweenRoot = m_attrlist.m_lstGameObj[18];
        MaxLevel = m_attrlist.m_lstGameObj[19];
        m_TexFakeObj = m_attrlist.m_lstGameObj[20].GetComponent<UITexture>();
        //DescPanel
        DescPanel = m_attrlist.m_lstGameObj[21];
        DescName = m_attrlist.m_lstGameObj[22].GetComponent<UILabel>();
        DescLabel = m_attrlist.m_lstGameObj[23].GetComponent<UILabel>();

        AvatarExp = m_attrlist.m_lstGameObj[24].GetComponent<UILabel>();
        NextAvatarExp = m_attrlist.m_lstGameObj[25].GetComponent<UILabel>();
        ItemUnlockPanel = m_attrlist.m_lstGameObj[26];
        ItemUnlockDesc = m_attrlist.m_lstGameObj[27].GetComponent<UILabel>();
        ItemUnlockItemPanel = m_attrlist.m_lstGameObj[28];
        // Adds a UIItemCtrl to the object when one is not already present, so the item display
        // always has a controller.
        ItemUnLockItem = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[29]);
        ItemActiveBtn = m_attrlist.m_lstGameObj[30].GetComponent<UIButton>();
        m_PetName = m_attrlist.m_lstGameObj[33].GetComponent<UILabel>();
        SelectSubBtnPanel = m_attrlist.m_lstGameObj[34];
        m_NameEffect = m_attrlist.m_lstGameObj[35];
        m_NameEffectParent = m_attrlist.m_lstGameObj[36];
        SelectSubBtn = m_attrlist.m_lstGameObj[37];
        m_SelectMainLabel = m_attrlist.m_lstGameObj[38].GetComponent<UILabel>();
        m_SelectArrow = m_attrlist.m_lstGameObj[39].GetComponent<UISprite>();
        m_BtnGrid = m_attrlist.m_lstGameObj[40].GetComponent<UIGrid>();
        CurAttrName[0] = m_attrlist.m_lstGameObj[41].GetComponent<UILabel>();
        CurAttrName[1] = m_attrlist.m_lstGameObj[42].GetComponent<UILabel>();
        CurAttrName[2] = m_attrlist.m_lstGameObj[43].GetComponent<UILabel>();
        CurAttrName[3] = m_attrlist.m_lstGameObj[44].GetComponent<UILabel>();
        CurAttrName[4] = m_attrlist.m_lstGameObj[45].GetComponent<UILabel>();

        // Created only once. This empty node is handed to NGUITools.HideChildren and GetChild when
        // the grid is rebuilt.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        m_UnlockRedPoint = m_attrlist.m_lstGameObj[47];
        m_DescPanelNameEffectParent = m_attrlist.m_lstGameObj[48];
        m_UnlockBtnEffect = m_attrlist.m_lstGameObj[49];
        m_DescPanelNameEffect = m_attrlist.m_lstGameObj[50];
        // Buttons 0, 1 and 9 all close the description panel, and buttons 6 and 7 both request
        // selecting the shown mount.
        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnCloseDescPanelBtnClick));
        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseDescPanelBtnClick));
        m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(SelectMainBtnOnClick));
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnCloseSelectBtnPanel));
        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnShiZhuangBtnClick));
        m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnShowDescPanelBtnClick));
        m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(OnSelectMountBtnClick));
        m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(OnSelectMountBtnClick));
        m_attrlist.m_lstUIButton[8].onClick.Add(new EventDelegate(OnUnlockMountBtnClick));
        m_attrlist.m_lstUIButton[9].onClick.Add(new EventDelegate(OnCloseDescPanelBtnClick));
        m_LeftTimeRoot = m_attrlist.m_lstGameObj[51];
        m_LeftTimeLabel = m_attrlist.m_lstLabel[0];
    }
    public void Init(FakeObject fake, CombatShow combat)
    {
        // Must be called before OnShow or UpdateAttr need the preview object or combat display.
        FakeObj = fake;
        m_CombatShow = combat;
        m_CombatShow.gameObject.SetActive(true);
    }
    #region 主界面切换坐骑类型
    /// <summary> 初始化子菜单panel </summary>
    public void InitSelectSubBtnPanel()
    {
        Transform tran = null;
        // Sub-buttons are created only while the grid is empty, so reopening the menu reuses them
        // instead of adding duplicates.
        if (m_BtnGrid.transform.childCount == 0)
        {
            for (int i = 0; i < (int)SelectPetType.ALL; ++i)//按钮数量初始化生成
            {
                var child = NGUITools.AddChild(m_BtnGrid.gameObject, SelectSubBtn, false);
                // The name is the SelectPetType value (1, 2 or 3). SelectSubBtnOnClick parses it
                // back to know which filter was chosen.
                child.name = (i + 1).ToString();
                tran = child.transform.Find("Label");
                if (tran != null)
                {
                    tran.GetComponent<UILabel>().text = GetCurTypeLabel((SelectPetType)(i + 1));
                }
                UIEventListener.Get(child).onClick = SelectSubBtnOnClick;
            }
        }
        m_BtnGrid.Reposition();
    }

    public void SelectMainBtnOnClick()
    {
        // Pressing the main button opens the sub-menu if it is closed and closes it if it is open.
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EParam.SoundStart + 21);

        SelectSubBtnPanel.SetActive(!SelectSubBtnPanel.activeSelf);
        // The arrow is flipped vertically while the menu is open and horizontally when it is
        // closed, matching what the closing paths set.
        m_SelectArrow.flip = SelectSubBtnPanel.activeSelf ? UIBasicSprite.Flip.Vertically : UIBasicSprite.Flip.Horizontally;
        if (SelectSubBtnPanel.activeSelf)
        {
            InitSelectSubBtnPanel();
        }
    }

    //获取主界面按钮文本内容
    private string GetCurTypeLabel(SelectPetType curType)
    {
        // Maps each filter to a dictionary string id. INVALID leaves temp at -1, and that value is
        // still passed to the lookup.
        string value = string.Empty;
        int temp = -1;
        switch (curType)
        {
            case SelectPetType.NORMAL:
                temp = 2000061;
                break;
            case SelectPetType.SPECIAL:
                temp = 2000060;
                break;
            case SelectPetType.ALL:
                temp = 1667016;
                break;
        }
        value = StrDictionary.GetClientDictionaryString(temp);
        return value;

    }
    public void SelectSubBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EParam.SoundStart + 21);

        // The menu always closes, even when the chosen type does not change.
        SelectSubBtnPanel.SetActive(false);
        m_SelectArrow.flip = UIBasicSprite.Flip.Horizontally;
        int nIndex = (int)SelectPetType.INVALID;
        // An unparsable name, or the type already in use, leaves the filter and the grid as they
        // are.
        if (int.TryParse(go.name, out nIndex) && nIndex != (int)m_CurType)
        {
            m_CurType = (SelectPetType)nIndex;
            m_SelectMainLabel.text = GetCurTypeLabel(m_CurType);
            // Rebuilding with a new filter keeps CurId. If that mount is filtered out, SelectObj
            // ends up null until another icon is clicked.
            InitMountIcon(m_CurType);
        }
    }
    /// <summary> 设置选择标签状态 </summary>
    public void OnCloseSelectBtnPanel()
    {
        // Closes the menu and resets the arrow the same way SelectSubBtnOnClick does.
        m_SelectArrow.flip = UIBasicSprite.Flip.Horizontally;
        SelectSubBtnPanel.SetActive(false);
    }
    #endregion
    private void InitMountIcon(SelectPetType petType = SelectPetType.ALL)
    {
        if (MountIcon == null)
        {
            return;
        }
        if (PlayerPetData == null)
        {
            return;
        }
        if (petType == SelectPetType.INVALID)
        {
            return;
        }
        GameObject ChildObj = null;
        // Cleared before the rebuild, so no stale icon stays selected when CurId is filtered out.
        SelectObj = null;
        int nCount = 0;
        //位置归零
        NGUITools.HideChildren(Grid, itemRoot01, 0);
        // Icons are created in table order, which is also the grid order used by GetActiveBtn and
        // OnPetIllusionEnable.
        List<FB_PetMount> list = FB_PetMountProvider.Instance.ListData;
        for (int i = 0; i < list.Count; ++i)
        {
            //已经完成隐藏直接跳过
            bool IsActive = PlayerPetData.IsActiveMount(list[i].Id);
            // Rows not meant for the UI are skipped, and so are rows flagged IsActiveShow once the
            // player owns them.
            if (!list[i].IsShowOnUI)
            {
                continue;
            }
            if (list[i].IsActiveShow && IsActive)
            {
                continue;
            }
            //筛选界面分类选择
            if (petType != SelectPetType.ALL && list[i].UnLockType != (int)petType)
            {
                continue;
            }
            //不满足显示条件进入下一轮
            if (IsShowCondition(list[i]) == false)
            {
                // See IsShowCondition for the open-day, ownership and item rules.
                continue;
            }

            // NGUITools.GetChild supplies the icon object that is then set up for this row.
            ChildObj = NGUITools.GetChild(Grid, itemRoot01, MountIcon);
            // The id stored as the name is read back by UpdateAllButton, GetActiveBtn,
            // OnMountIconBtnClick and OnPetSelMountIndex.
            ChildObj.name = list[i].Id.ToString();
            if (ChildObj.GetComponent<UIButton>() == null)
            {
                ChildObj.AddComponent<UIButton>();
            }
            // Assigning rather than adding the delegate means reused icons never collect more than
            // one click handler.
            UIEventListener.Get(ChildObj).onClick = OnMountIconBtnSound;
            
            // SelectObj is restored only when the current mount is among the rows shown.
            if (CurId == list[i].Id)
            {
                SelectObj = ChildObj;
            }

            Transform temp = ChildObj.transform.Find("SelectIcon");
            if (temp != null)
            {
                temp.gameObject.SetActive(CurId == list[i].Id);
            }
            //Icon显示
            temp = ChildObj.transform.Find("Icon");
            if (temp != null)
            {
                // The icon atlas comes from the common item row keyed by UnLockParam. Without such
                // a row, atlas 0 is used.
                var itemCommon = FB_CommonItemProvider.Instance.GetDataById(list[i].UnLockParam);
                if (itemCommon != null)
                {
                    UIManager.SetItemIcon(temp.GetComponent<UISprite>(), list[i].Icon, itemCommon.IconAtlasName);
                }
                else
                {
                    UIManager.SetItemIcon(temp.GetComponent<UISprite>(), list[i].Icon, 0);
                }
            }
            temp = ChildObj.transform.Find("RedPoint");
            if (temp != null)
            {
                FB_PetMount vMount = list[i];
                // A red point appears only on unowned item-unlock mounts with enough items in the
                // bag. For example, needing 5 and holding 5 shows it; holding 4 does not.
                if (vMount.UnLockType == (int)UnlockType.Item && IsActive == false)
                {
                    int nNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vMount.UnLockParam);
                    temp.gameObject.SetActive(nNum >= vMount.UnLockParamSec);
                }
                else
                {
                    temp.gameObject.SetActive(false);

                }
            }

            //界面滚动拖动操作
            UIDragScrollView dragScrollView = ChildObj.GetComponent<UIDragScrollView>();
            // Lets the player drag the scroll view from any icon.
            if (dragScrollView == null)
            {
                dragScrollView = ChildObj.AddComponent<UIDragScrollView>();
            }
            dragScrollView.scrollView = ScrollView;

            //激活Mask显示
            temp = ChildObj.transform.Find("Mask");
            // The mask covers mounts the player does not own.
            if (temp != null)
            {
                temp.gameObject.SetActive(!IsActive);
            }
            UpdateButtonIcon(list[i].Id, ChildObj.transform);
            nCount++;
        }

        // The grid is laid out again and the scroll position reset after the rebuild.
        Grid.Reposition();
        ScrollView.ResetPosition();
    }
    private bool IsShowCondition(FB_PetMount vConfig)
    {
        // A row is visible if any one of three conditions holds; otherwise it is hidden.
        if (vConfig == null)
        {
            return false;
        }
        //开服x天显示
        if (
            TimeCheckHelp.IsAfterDays(new System.DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day),
            vConfig.OpenServerDay))
        {
            return true;
        }
        //已拥有过显示
        if (PlayerPetData.IsActiveMount(vConfig.Id))
        {
            // Owned mounts always stay visible, whatever the date.
            return true;
        }
        //解锁道具，且玩家拥有该道具显示
        if (vConfig.UnLockType == (int)UnlockType.Item && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vConfig.UnLockParam) > 0)
        {
            return true;
        }
        return false;
    }
    private void UpdateButtonIcon(int nId, Transform trans)
    {
        // SelMountIdx holds a mount id, so the "Mount" marker shows only on the owned mount that
        // is currently selected.
        bool IsActive = PlayerPetData.IsActiveMount(nId);
        Transform temp = trans.Find("Mount");
        if (temp != null)
        {
            temp.gameObject.SetActive(IsActive && nId == PlayerPetData.SelMountIdx);
        }
    }
    private void UpdateAllButton()
    {
        // Refreshes only the markers of icons already in the grid. Children whose name is not an
        // integer are skipped.
        int Count = GridTr.childCount;
        for (int i = 0; i < Count; ++i)
        {
            Transform child = GridTr.GetChild(i);
            int nId = -1;
            if (int.TryParse(child.name, out nId))
            {
                UpdateButtonIcon(nId, child);
            }
        }
    }
    private void OnMountChange(int nId)
    {
        // Rebuilds with the ALL filter rather than m_CurType, and refreshes the details only when
        // the new mount is the one being shown.
        InitMountIcon(SelectPetType.ALL);
        if (CurId == nId)
        {
            SelectMount(CurId);
        }
    }
    private void OnPetSelMountIndex()
    {
        if (PlayerPetData == null)
        {
            return;
        }

        // With no highlighted icon there is nothing to refresh, and no tip is shown either.
        if (SelectObj == null)
        {
            return;
        }
        int index = -1;
        if (!int.TryParse(SelectObj.name, out index))
        {
            return;
        }
        // The select buttons are disabled exactly when the highlighted mount is now the selected
        // one, so the player cannot re-send the same request.
        bool active = index == PlayerPetData.SelMountIdx;
        MountActBtn.isEnabled = !active;
        ItemActiveBtn.isEnabled = !active;
        ColorManager.SetBtnLabelColor(MountActBtn);
        ColorManager.SetBtnLabelColor(ItemActiveBtn);
        // Tip 2467 names the mount that is now selected, which is not necessarily the highlighted
        // one.
        FB_PetMount mount = FB_PetMountProvider.Instance.GetDataById(PlayerPetData.SelMountIdx);
        if (mount != null)
        {
            MessageTipManager.ShowTips(2467, mount.Name);
        }
        UpdateAllButton();
    }

    public void OnMountIconBtnClick(GameObject go)
    {
        // The previous highlight is cleared before any check, so a rejected click can leave no
        // icon highlighted.
        ClearMountSelect();

        int nIndex = -1;
        // The icon must be named by a mount id and have a SelectIcon child. Otherwise CurId and
        // SelectObj keep their old values.
        if (!int.TryParse(go.name, out nIndex))
        {
            return;
        }

        Transform temp = go.transform.Find("SelectIcon");
        if (temp == null)
        {
            return;
        }

        SelectObj = go;
        CurId = nIndex;

        UIButton button = SelectObj.GetComponent<UIButton>();
        if (button == null)
        {
            return;
        }
        // Disabling the button stops repeat clicks on the shown mount. ClearMountSelect re-enables
        // it when another icon is chosen.
        button.isEnabled = false;
        temp.gameObject.SetActive(true);
        SelectMount(nIndex);
        ChangeFakeObj(CurId);
        // The cached value packs the mount id with the page type. For example, id 7 gives 70 plus
        // the Illusion page value.
        UIManager.AddCacheUIInfo(CurId * 10 +  (int)EPetPageType.Illusion);
    }
    public void OnMountIconBtnSound(GameObject go)
    {
        // Used as the icon click handler: it runs the selection first, then plays the sound.
        OnMountIconBtnClick(go);
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EParam.SoundStart + 3);
    }

    public void OnSelectMountBtnClick()
    {
        if (PlayerPetData == null)
        {
            return;
        }

        int nIndex = CurId;

        // A request is sent only for an owned mount that is not already selected. Nothing here
        // changes local state; the panel updates through OnPetSelMountIndex when that event
        // arrives.
        if (!PlayerPetData.IsActiveMount(nIndex))
        {
            return;
        }

        if (PlayerPetData.SelMountIdx == nIndex)
        {
            return;
        }

        CG_PetSetSelMountIdx_Ask vNetData = new CG_PetSetSelMountIdx_Ask();
        vNetData.Index = nIndex;
        NetworkSystem.Instance.SendMessage(vNetData);

    }

    public void OnShiZhuangBtnClick()
    {
        // Opens the fitting UI for the mount being shown.
        Singleton<FittingManager>.Instance.ShowFittingUI(CurId);
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EParam.SoundStart + 1);
    }

    public void OnShowDescPanelBtnClick()
    {
        ShowDescPanel();
    }

    public void OnCloseDescPanelBtnClick()
    {
        // Same as CloseDescPanel, but also plays the close sound.
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EParam.SoundStart + 2);

        DescPanel.SetActive(false);
    }
    private void CloseDescPanel()
    {
        DescPanel.SetActive(false);
    }
    public void OnUnlockMountBtnClick()
    {
        FB_PetMount mount = FB_PetMountProvider.Instance.GetDataById(CurId);
        if (mount == null)
        {
            return;
        }
        // Only item-unlocked mounts can be unlocked from this button.
        if (mount.UnLockType != (int)UnlockType.Item)
        {
            return;
        }
        int nNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(mount.UnLockParam);

        // Too few items shows tip 2556 and triggers the item control's no-button click. For
        // example, needing 3 and holding 2 stops here without a request.
        if (nNum < mount.UnLockParamSec)
        {
            MessageTipManager.ShowTips(2556);
            ItemUnLockItem.BtnOnClickNoneBtn();
            return;
        }
        // The unlock request is sent only after the local item count covers the requirement.
        CG_UnlockPetMount Net = new CG_UnlockPetMount();
        Net.Id = CurId;
        NetworkSystem.Instance.SendMessage(Net);
    }
    private void ClearMountSelect()
    {
        // Undoes the highlight set by OnMountIconBtnClick. It stops at the first missing piece, so
        // the SelectIcon may stay visible if the button is gone.
        if (SelectObj == null)
        {
            return;
        }
        UIButton button = SelectObj.GetComponent<UIButton>();
        if (button == null)
        {
            return;
        }
        button.isEnabled = true;

        Transform temp = SelectObj.transform.Find("SelectIcon");
        if (temp == null)
        {
            return;
        }
        temp.gameObject.SetActive(false);
    }

    public void OnPetIllusionEnable()
    {
        // The selection moves when nothing is highlighted, when the shown mount is not the one
        // selected, or when a new mount has been flagged. The flag is cleared right after, so the
        // jump happens only once.
        bool IsClickLastOne = SelectObj == null || CurId != PlayerPetData.SelMountIdx || PlayerPetData.m_NewMountId != -1;
        if (IsClickLastOne)
        {
            PlayerPetData.m_NewMountId = -1;
                  
            // The click comes before the rebuild so that CurId is set and the rebuilt grid
            // highlights the new icon.
            GameObject activeButton = GetActiveBtn(); 
            OnMountIconBtnClick(activeButton);
            // The index is read from the grid before the rebuild below, and it drives the scroll
            // offset.
            int index = 0;
            for (int i = 0; i < GridTr.childCount; i++)
            {
                if (GridTr.GetChild(i).gameObject == activeButton)
                {
                    index = i;
                    break;
                }
            }
            InitMountIcon(m_CurType);
            // Scrolling is adjusted only past the sixth row. Within the last six rows it scrolls
            // to (count - 5) rows; otherwise it puts the row two above the pick at the top. For
            // example, with 20 icons: index 8 gives 6 × cellHeight - 6, and index 17 gives 15 ×
            // cellHeight - 6.
            if (index > 5)
            {
                int lastIndex = GridTr.childCount - 1 - index;
                if (lastIndex < 6 && lastIndex >= 0)
                {
                    UIManager.SetScrollViewOffset(ScrollView, (GridTr.childCount - 5) * Grid.cellHeight - 6, true, 0);
                }
                else
                {
                    UIManager.SetScrollViewOffset(ScrollView, (index - 2) * Grid.cellHeight - 6, true, 0);
                }
                // Clamps the offset so the view never scrolls past the content.
                ScrollView.RestrictWithinBounds(true);
            }
        }
    }
    /// <summary>
    /// 默认选中可激活坐骑
    /// </summary>
    /// <returns></returns>
    private GameObject GetActiveBtn()
    {
        // Walks the grid in order and returns the first icon that is either an unowned item-unlock
        // mount with enough items, or the selected mount. For example, with ids 3, 5 and 9, where
        // 5 is unlockable and 9 is selected, it returns 5.
        for (int i = 0; i < GridTr.childCount; i++)
        {
            GameObject activeButton = Grid.GetChild(i).gameObject;
            int nId = -1;
            if (int.TryParse(activeButton.name, out nId))
            {
                if (!PlayerPetData.IsActiveMount(nId))
                {
                    FB_PetMount mount = FB_PetMountProvider.Instance.GetDataById(nId);
                    if (mount != null && mount.UnLockType == (int)UnlockType.Item
                        && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(mount.UnLockParam) >= mount.UnLockParamSec)
                    {
                        return activeButton;
                    }
                }
                if (PlayerPetData.SelMountIdx == nId)
                {
                    return activeButton;
                }
            }
        }
        // With no match, the first icon is the default.
        return Grid.GetChild(0).gameObject;
    }
    private GameObject GetSelectButton()
    {
        // Returns the icon named by CurId, or null when that mount is not in the grid.
        for (int i = 0; i < GridTr.childCount; i++)
        {
            GameObject activeButton = Grid.GetChild(i).gameObject;
            int nId = -1;
            if (int.TryParse(activeButton.name, out nId))
            {
                if (CurId == nId)
                {
                    return activeButton;
                }
            }
        }
        return null;
    }
    private void SelectMount(int nIndex)
    {
        // Both the mount row and the row for the pet's level must exist. Otherwise an error is
        // logged and the panels keep their old contents.
        FB_PetMount vPetMountInfo = FB_PetMountProvider.Instance.GetDataById(nIndex);
        if (vPetMountInfo == null)
        {
            LogModule.ErrorLog("Table PetMount do not have data at:" + nIndex);
            return;
        }
        int nPetBaseLevel = PlayerPetData.Level;
        FB_PetBase vInfoBase = FB_PetBaseProvider.Instance.GetDataById(nPetBaseLevel);
        if (vInfoBase == null)
        {
            LogModule.ErrorLog("Table PetBase do not have data at:" + nPetBaseLevel);
            return;
        }

        bool bActive = PlayerPetData.IsActiveMount(nIndex);
        ChangeMount(vPetMountInfo, bActive);
        // curMountIndex changes only after the details are shown. The countdown is then refreshed
        // at once instead of waiting for the next Update.
        curMountIndex = nIndex;
        UpdateWingExpireTime();
    }
    private void ChangeMount(FB_PetMount vPetMountInfo, bool bActive)
    {
        UIManager.SetLabel(m_PetName, vPetMountInfo.Name);
        // The select button is shown only for owned mounts.
        MountActBtn.gameObject.SetActive(bActive);
        MaxLevel.SetActive(IsMountMaxLevel(vPetMountInfo));
        // Level-unlocked mounts use the attribute panel; any other unlock type uses the
        // item-unlock panel.
        if (vPetMountInfo.UnLockType == (int)UnlockType.Level)
        {
            UpdateAttrPanel(vPetMountInfo, bActive);
        }
        else
        {
            UpdateItemUnLockPanel(vPetMountInfo, bActive);
        }
    }
    private void UpdateItemUnLockPanel(FB_PetMount vPetMountInfo, bool bActive)
    {
        // The two panels are mutually exclusive: this path hides the attribute panel.
        ItemUnlockPanel.SetActive(true);
        AttrPanel.SetActive(false);
        UIManager.SetLabel(ItemUnlockDesc, StrDictionary.GetClientDictionaryString(vPetMountInfo.AvatarDesc));
        ItemUnlockItemPanel.SetActive(!bActive);
        ItemActiveBtn.gameObject.SetActive(bActive);
        if (bActive)
        {
            // For an owned mount, the select button is disabled while that mount is already
            // selected.
            ItemActiveBtn.isEnabled = PlayerPetData.SelMountIdx == vPetMountInfo.Id ? false : true;
            ColorManager.SetBtnLabelColor(ItemActiveBtn);
        }
        if (!bActive)
        {
            // The control's existing CItem is reused when present. CleanUp resets it before the id
            // and the bag count are written.
            CItem vItem = ItemUnLockItem.Item;
            if (vItem == null)
            {
                vItem = new CItem();
            }
            vItem.CleanUp();
            vItem.ItemId = vPetMountInfo.UnLockParam;
            int nNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vItem.ItemId);
            vItem.ItemCount = nNum;
            // The required count is set before ChangeItem so the display can compare it with
            // ItemCount.
            ItemUnLockItem.SetNeedCount(vPetMountInfo.UnLockParamSec);
            ItemUnLockItem.ChangeItem(vItem, m_petItemCtrlBitNum);
            ItemUnLockItem.SetBtnOnClickNoneBtn();

            // The red point and the button effect appear only when the bag holds at least
            // UnLockParamSec items.
            m_UnlockRedPoint.SetActive(nNum >= vPetMountInfo.UnLockParamSec);
            m_UnlockBtnEffect.SetActive(nNum >= vPetMountInfo.UnLockParamSec);
        }
        UpdateAttr();
    }
    private void UpdateAttrPanel(FB_PetMount vPetMountInfo, bool bActive)
    {
        ItemUnlockPanel.SetActive(false);
        AttrPanel.SetActive(true);
        if (bActive)
        {
            // For an owned mount, the select button is disabled while that mount is already
            // selected, and the unlock hint is hidden.
            bool Active = vPetMountInfo.Id == PlayerPetData.SelMountIdx?true:false;
            MountActBtn.isEnabled = !Active;
            ColorManager.SetBtnLabelColor(MountActBtn);
            UnLockPanel.SetActive(false);
        }
        else
        {
            if (vPetMountInfo.UnLockType == (int)UnlockType.Level)
            {
                UnLockPanel.SetActive(true);
                // The hint is set only when a PetBase row exists for UnLockParam. Its text uses
                // UnlockStep, not that row.
                FB_PetBase vInfoBase = FB_PetBaseProvider.Instance.GetDataById(vPetMountInfo.UnLockParam);
                if (vInfoBase != null)
                {
                    UIManager.SetLabel(UnLockLabel, StrDictionary.GetClientDictionaryString(2468, vPetMountInfo.UnlockStep));

                }
            }
            else
            {
                UnLockPanel.SetActive(false);
            }
        }
        UpdateAttr();
    }
    private bool IsMountMaxLevel(FB_PetMount vPetMountInfo)
    {
        // Only level-unlocked mounts can report max level. If there is no next row (Id + 1), or
        // the next row's UnLockType is not -1, this returns true.
        if (vPetMountInfo.UnLockType != (int)UnlockType.Level)
        {
            return false;
        }
        FB_PetMount vPetMountInfoNext = FB_PetMountProvider.Instance.GetDataById(vPetMountInfo.Id+1);
        if (vPetMountInfoNext == null)
        {
            return true;
        }
        if (vPetMountInfoNext != null && vPetMountInfoNext.UnLockType != -1)
        {
            return true;
        }
        // From here on, the next row has UnLockType -1. The check then compares the step of the
        // unlock level with the step of the player's level.
        FB_PetBase vInfoTempBase = FB_PetBaseProvider.Instance.GetDataById(vPetMountInfo.UnLockParam);
        if (vInfoTempBase == null)
        {
            return false;
        }
        FB_PetBase vInfoBase = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level);
        if (vInfoBase == null)
        {
            return true;
        }
        // Once the player's step has passed the mount's unlock step, the mount counts as maxed.
        // For example, unlock step 2 against player step 3 returns true.
        if (vInfoTempBase.Step < vInfoBase.Step)
        {
            return true;
        }
        // With no PetBase row for the next level, the player cannot level further, so the mount
        // counts as maxed.
        FB_PetBase vInfoNextBase = FB_PetBaseProvider.Instance.GetDataById(PlayerPetData.Level + 1);
        if (vInfoNextBase == null)
        {
            return true;
        }
        return false;
    }
    #region FakeObj

    private void ChangeFakeObj(int nId)
    {
        FB_PetMount vPetMountInfo = FB_PetMountProvider.Instance.GetDataById(nId);
        if (vPetMountInfo == null)
        {
            return;
        }
        if (FakeObj == null)
        {
            return;
        }
        // The model is rebuilt only when the preview has no object yet or shows a different
        // FakeObjID, so reselecting the same mount keeps its current model.
        if (FakeObj != null && FakeObj.FakeObjectById == null
            || (FakeObj.FakeObjectById.Id != vPetMountInfo.FakeObjID))
        {
            FakeObj.initFakeObject(vPetMountInfo.FakeObjID,
                GameManager.gameManager.ActiveScene.FakeObjTrans,
                GameDefine_Globe.EFakeObjType.MainPlayer,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                EFakeObjActivityAvatarType.Type_UIShow);
            // Starts the idle animation on each newly built model.
            FakeObj.PlayLeisureAnim();
        }
    }

    #endregion

    private void UpdateAttr()
    {

        FB_PetMount vPetMountInfo = FB_PetMountProvider.Instance.GetDataById(CurId);
        if (vPetMountInfo == null)
        {
            return;
        }

        // Chooses the PetBase level whose stats are shown. For level unlocks, a pet below
        // UnLockParam sees the unlock level, and otherwise the level is capped at UnLockParam +
        // 11. With UnLockParam 10: level 5 shows 10, level 15 shows 15, level 30 shows 21.
        int step = 0;
        if (vPetMountInfo.UnLockType == (int)UnlockType.Level)
        {
            step = PlayerPetData.Level;
            if (step < vPetMountInfo.UnLockParam)
            {
                step = vPetMountInfo.UnLockParam;
            }
            else
            {
                step = Mathf.Min(vPetMountInfo.UnLockParam + 11, PlayerPetData.Level);
            }
        }
        else
        {
            // Item-unlocked mounts always show the stats of level UnLockParam.
            step = vPetMountInfo.UnLockParam;
        }
        FB_PetBase vInfoBase = FB_PetBaseProvider.Instance.GetDataById(step);
        if (vInfoBase == null)
        {
            return;
        }

        float fCombat = 0;

        for (int i = 0; i < CurAttrValue.Length; i++)
        {
            float fValue = PlayerPetData.GetPetAttrBaseValueByIndex(i, vInfoBase);
            UIManager.SetLabel(CurAttrValue[i], fValue.ToString());
            // Combat is the sum of each value times its attribute ratio. For example, 100 × 0.5 +
            // 200 × 2 gives 450. The cast below drops any fraction.
            fCombat += fValue * FB_AttrPowerBaseProvider.Instance.GetDataById(PlayerPetData.GetPetAttrId(i)).Ratio;
        }
        m_CombatNum = (long)fCombat;
        if (null != m_CombatShow)
        {
            m_CombatShow.SetCombat(m_CombatNum);
        }
        UpdateAvatar();
        // Item-unlocked mounts have no next-level preview.
        if (vPetMountInfo.UnLockType == (int)UnlockType.Item)//道具解锁坐骑没有后续属性，直接返回
        {
            return;
        }

        if (!PlayerPetData.IsActiveMount(CurId))
        {
            PetNextAttr.SetActive(false);
            return;
        }

        PetNextAttr.SetActive(true);
        // The increase is hidden when no next level exists, or when the next level starts a higher
        // step.
        FB_PetBase vInfoNextBase = FB_PetBaseProvider.Instance.GetDataById(step + 1);
        if (vInfoNextBase == null)
        {
            PetNextAttr.SetActive(false);
            return;
        }
        if (vInfoNextBase.Step > vInfoBase.Step)
        {
            PetNextAttr.SetActive(false);
            return;
        }
        string temp;
        for (int i = 0; i < NextAttrValue.Length; i++)
        {
            float fValue = PlayerPetData.GetPetAttrBaseValueByIndex(i, vInfoNextBase);
            fValue -= PlayerPetData.GetPetAttrBaseValueByIndex(i, vInfoBase);
            // Differences below float.Epsilon, including zero or negative ones, hide that
            // attribute's label. For example, 100 going to 112.5 shows "+12.5".
            if (fValue < float.Epsilon)
            {
                NextAttrValue[i].gameObject.SetActive(false);
            }
            else
            {
                NextAttrValue[i].gameObject.SetActive(true);
                temp = "+" + fValue;
                UIManager.SetLabel(NextAttrValue[i], temp);
            }
        }
    }

    private void ShowDescPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)EParam.SoundStart + 21);

        // Nothing is shown when CurId has no mount row.
        FB_PetMount vPetMountInfo = FB_PetMountProvider.Instance.GetDataById(CurId);
        if (vPetMountInfo == null)
        {
            return;
        }
        // Plays the enlarge pop-in on the panel, then fills in the mount's name and its
        // description string.
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.EUIAnimationType.Enlarge, DescPanel);
        UIManager.SetLabel(DescName, vPetMountInfo.Name);
        UIManager.SetLabel(DescLabel, StrDictionary.GetClientDictionaryString(vPetMountInfo.DescStrId));
    }
    private void UpdateAvatar()
    {
        FB_PetMount vPetMountInfo = FB_PetMountProvider.Instance.GetDataById(CurId);
        if (vPetMountInfo == null)
        {
            return;
        }

        // Shows the mount's avatar value. The preview label is hidden every time.
        UIManager.SetLabel(AvatarExp, vPetMountInfo.AvatarExp.ToString());
        NextAvatarExp.gameObject.SetActive(false);
    }
}
