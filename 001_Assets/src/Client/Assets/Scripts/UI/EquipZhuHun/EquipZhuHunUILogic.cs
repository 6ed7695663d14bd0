/*
 * Builds a panel that lists the player's equipped items, except component 2 and components 8 and
 * above, sorted by a fixed slot order. Selecting an item shows two upgrade tracks. The low track
 * reads FB_EquipPartZhuHunProvider and the high track reads FB_EquipPartZhuHunBaoShiProvider, both
 * keyed by component * 1000 + level, with current levels taken from the player's
 * EquipShenBingLevel and EquipBaoShiLevel lists. Each grid row is renamed to its component index,
 * and the click, refresh and red-point code all parse that name back to find the item. The action
 * button sends CG_EquipPartZhuHun_Ask with the selected component and track; the Event_EquipZhuHun
 * event then runs UpdateZhuHunInfo, which redraws the rows and the selection and plays the upgrade
 * effects.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.Item;
using Games.Figure;
using Kernel;

public class EquipZhuHunUILogic : ComponentBase
{
    #region Variables
    UIScrollView m_ZhuHunSV;
    UIGrid m_ZhuHunGrid;
    /// <summary>
    /// Row template handed to Utils.FillListInfo when the grid is sized to the number of listed
    /// items.
    /// </summary>
    GameObject m_ZhuHunUnit;
    UILabel m_NoEquip;
    UILabel m_Tip;
    /// <summary>
    /// Shows the selected equipment; m_EquipItem1 shows the low-track cost item and m_EquipItem2
    /// the high-track cost item.
    /// </summary>
    UIItemCtrl m_Equip;
    UIItemCtrl m_EquipItem1;
    UIItemCtrl m_EquipItem2;
    GameObject m_Low;
    GameObject m_High;
    /// <summary>
    /// The Select and Mark objects of both panels are switched together from m_CurLow in
    /// SetCurLowHigh.
    /// </summary>
    GameObject m_LowSelect;
    GameObject m_HighSelect;
    GameObject m_LowMark;
    GameObject m_HighMark;
    UILabel m_BtnLabel;
    GameObject m_MaxObj;
    GameObject m_RedPoint;
    GameObject m_AttrPanel;
    UISprite m_SkillIcon;
    GameObject m_SkillLock;
    UILabel m_SkillName;
    GameObject m_CurSkill;
    GameObject m_NextSkill;
    UILabel m_MaxLabel;

    Transform m_CenterEffectParent;
    string m_LowEffectPrefab;
    string m_HighEffectPrefab;

    string m_AttrEffectPrefab;
    /// <summary>
    /// Sized in InitVariables (2 for low, 3 for high); those lengths decide how many inspector
    /// entries InitInspector reads and how many attribute effects SetEffectInfo plays.
    /// </summary>
    Transform[] m_LAttrEffectParent;
    Transform[] m_HAttrEffectParent;

    string m_SkillEffectPrefab;
    Transform m_SkillEffectParent;
    string m_SDescEffectPrefab;
    Transform m_SDesc1EffectParent;
    Transform m_SDesc2EffectParent;

    UIButton m_ZhuHunBtn;

    /// <summary>
    /// Component index of the selected row, 0 until a row is clicked; it is the part id sent in the
    /// request and the key SetEffectInfo uses for its high-track lookups.
    /// </summary>
    int m_CurComponet;
    /// <summary>
    /// Null until a row is clicked; every drawing method returns early while it is null.
    /// </summary>
    CItem m_CurEquip;
    /// <summary>
    /// True selects the low track, false the high track; the request sends it as Type 1 or 2, and
    /// both the drawing and the effects branch on it.
    /// </summary>
    bool m_CurLow;

    /// <summary>
    /// Replaced on every SetZhuHunList; entry i is drawn into grid child i, so the list order and
    /// the grid order must stay in step.
    /// </summary>
    List<CItem> m_ShowList;

    /// <summary>
    /// Shorthand for the shared player data pool, read by the two level getters.
    /// </summary>
    PlayerData m_PlayerData { get => GameManager.gameManager.PlayerDataPool; }
    #endregion

    #region Init
    /// <summary>
    /// InitVariables
    /// </summary>
    void InitVariables()
    {
        m_LowEffectPrefab = "WSUIeffect/WS_UI_EquipZhuHun_ZHCG_01";
        m_HighEffectPrefab = "WSUIeffect/WS_UI_EquipZhuHun_ZHCG_02";

        m_AttrEffectPrefab = "WSUIeffect/WS_UI_shuxingtisheng_02";
        // These lengths fix the inspector slots used later: the low array takes entries 25-26 and
        // the high array takes 27-29.
        m_LAttrEffectParent = new Transform[2];
        m_HAttrEffectParent = new Transform[3];

        m_SkillEffectPrefab = "WSUIeffect/WS_UI_JLpeiyang_jiesuo_01";
        m_SDescEffectPrefab = "WSUIeffect/WS_UI_EquipZhuHun_jinengSJ_zi_01";

        // Start with no selection on the low track, so the first redraw shows the low panel.
        m_CurComponet = 0;
        m_CurEquip = null;
        m_CurLow = true;

        m_ShowList = new List<CItem>();

    }

    void InitInspector()
    {
        // Each index below is tied to the position of an object in the prefab's inspector lists;
        // inserting or reordering entries there shifts every later field.
        var tAttrList = GetAttrList();
        var tObjList = tAttrList.m_lstGameObj;
        var tLabelList = tAttrList.m_lstLabel;
        var tBtnList = tAttrList.m_lstUIButton;

        m_ZhuHunSV = tObjList[0].GetComponent<UIScrollView>();
        m_ZhuHunGrid = tObjList[1].GetComponent<UIGrid>();
        m_ZhuHunUnit = tObjList[2];
        m_NoEquip = tObjList[3].GetComponent<UILabel>();
        m_Tip = tObjList[4].GetComponent<UILabel>();
        m_Equip = this.CheckAndAddComp<UIItemCtrl>(tObjList[5]);
        m_EquipItem1 = this.CheckAndAddComp<UIItemCtrl>(tObjList[6]);
        m_EquipItem2 = this.CheckAndAddComp<UIItemCtrl>(tObjList[7]);

        m_Low = tObjList[8];
        m_High = tObjList[9];
        m_LowSelect = tObjList[10];
        m_HighSelect = tObjList[11];
        m_LowMark = tObjList[12];
        m_HighMark = tObjList[13];
        m_BtnLabel = tObjList[14].GetComponent<UILabel>();
        m_MaxObj = tObjList[15];
        m_RedPoint = tObjList[16];

        m_AttrPanel = tObjList[17];
        m_SkillIcon = tObjList[18].GetComponent<UISprite>();
        m_SkillLock = tObjList[19];
        m_SkillName = tObjList[20].GetComponent<UILabel>();
        m_CurSkill = tObjList[21];
        m_NextSkill = tObjList[22];
        m_MaxLabel = tObjList[23].GetComponent<UILabel>();

        m_CenterEffectParent = tObjList[24].transform;
        // This background effect is created once, during initialization; the timed effects in
        // SetEffectInfo are created on each upgrade event.
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_EquipZhuHun_feiwei_01", m_CenterEffectParent.gameObject, 0, "BgEffect", -1);

        // Fills the low-track effect parents from entries 25 and 26.
        for (int i = 0; i < m_LAttrEffectParent.Length; i++)
        {
            m_LAttrEffectParent[i] = tObjList[25 + i].transform;
        }

        // Fills the high-track effect parents from entries 27 to 29, right after the low ones.
        for (int i = 0; i < m_HAttrEffectParent.Length; i++)
        {
            m_HAttrEffectParent[i] = tObjList[27 + i].transform;
        }

        m_SkillEffectParent = tObjList[30].transform;
        m_SDesc1EffectParent = tObjList[31].transform;
        m_SDesc2EffectParent = tObjList[32].transform;

        // Button slots 0 to 3 are the low toggle, the high toggle, the upgrade action and the
        // totals view.
        tBtnList[0].onClick.Add(new EventDelegate(this.OnLowBtnClick));
        tBtnList[1].onClick.Add(new EventDelegate(this.OnHighBtnClick));
        m_ZhuHunBtn = tBtnList[2];
        m_ZhuHunBtn.onClick.Add(new EventDelegate(this.OnZhuHunBtnClick));
        tBtnList[3].onClick.Add(new EventDelegate(this.OnLookAllBtnClick));
    }

    public override void Awake()
    {
        // InitVariables must run first because it allocates the effect-parent arrays that
        // InitInspector fills.
        InitVariables();
        InitInspector();

        // Awake calls OnEnable and Start itself, so the event is registered and the list is built
        // as soon as the component wakes.
        OnEnable();

        Start();
    }

    void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {
        // While registered, every Event_EquipZhuHun redraws the panel through UpdateZhuHunInfo;
        // OnDisable removes the handler.
        CEventManager.Instance.RegisterEvent(EEventType.Event_EquipZhuHun, UpdateZhuHunInfo);
    }

    public override void Update()
    {

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_EquipZhuHun, UpdateZhuHunInfo);
    }

    void Dispose()
    {

    }

    public override void OnDestroy()
    {
        // Teardown unregisters the event by going through OnDisable.
        Dispose();

        OnDisable();
    }
    #endregion

    #region Logic
    /// <summary>
    /// The list must be built first, because default selection reads the row names that
    /// SetZhuHunBtn assigns.
    /// </summary>
    public void OnShow()
    {
        SetZhuHunList();
        SetSelectDefaultUnit();
    }

    public void OnHide()
    {
    }

    /// <summary>
    /// If the red-point manager reports any pending upgrade, the first row that shows a red point
    /// is selected; otherwise the first row is.
    /// </summary>
    void SetSelectDefaultUnit()
    {
        if (GameManager.gameManager.UpAndRedPointManager.CheckEquipZhuHun())
        {
            SetSelectRedPointUnit();
        }
        else
        {
            SetSelectFirstUnit();
        }
    }

    void SetSelectFirstUnit()
    {
        if (m_ZhuHunGrid.transform.childCount > 0)
        {
            OnZhuHunUnitBtnClick(m_ZhuHunGrid.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Walks the rows in grid order and clicks the first one whose component has a red point. The
    /// scan stops at a row whose name is not a non-negative integer and then falls back to the
    /// first row. Example: with rows named 3, 0 and 5 and only component 5 flagged, the third row
    /// is clicked.
    /// </summary>
    void SetSelectRedPointUnit()
    {
        int tComponent = -1;
        GameObject tUnitObj = null;
        for (int i = 0; i < m_ZhuHunGrid.transform.childCount; i++)
        {
            tUnitObj = m_ZhuHunGrid.transform.GetChild(i).gameObject;
            if (!int.TryParse(tUnitObj.name, out tComponent) || tComponent < 0) break;
            if (GameManager.gameManager.UpAndRedPointManager.CanShowZhuHunUnitRedPoint(tComponent))
            {
                OnZhuHunUnitBtnClick(tUnitObj);
                return;
            }
        }

        SetSelectFirstUnit();
    }

    /// <summary>
    /// Rebuilds the rows from the current equipment: it sizes the grid, shows the empty label when
    /// nothing qualifies, then names and fills each row.
    /// </summary>
    void SetZhuHunList()
    {
        m_ShowList.Clear();
        m_ShowList = GetOnEquipList();
        m_NoEquip.gameObject.SetActive(m_ShowList.Count <= 0);
        Utils.FillListInfo(m_ShowList.Count, m_ZhuHunUnit, m_ZhuHunGrid, m_ZhuHunSV);
        SetZhuHunBtn();
    }

    /// <summary>
    /// Redraws the existing rows in place, without re-sorting or resizing. Each row's item is
    /// looked up again by the component parsed from its name; rows with unparsable names are
    /// skipped, and a negative component ends the loop.
    /// </summary>
    void RefreshZhuHunList()
    {
        GameObject tGoUnit = null;
        for (int i = 0; i < m_ZhuHunGrid.transform.childCount; i++)
        {
            tGoUnit = m_ZhuHunGrid.transform.GetChild(i).gameObject;
            int tComponent = -1;
            if (int.TryParse(tGoUnit.name, out tComponent))
            {
                if (tComponent < 0) break;
                SetZhuHunUnitInfo(tGoUnit.transform, GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(tComponent));
            }
        }
    }

    /// <summary>
    /// Row i gets m_ShowList[i]; only active rows are named, filled and wired. The name becomes the
    /// component index from GetEquipComponetByGuId, which every click and refresh handler later
    /// parses.
    /// </summary>
    void SetZhuHunBtn()
    {
        GameObject tGoUnit = null;
        for (int i = 0; i < m_ShowList.Count; i++)
        {
            tGoUnit = m_ZhuHunGrid.transform.GetChild(i).gameObject;
            if (tGoUnit.activeSelf)
            {
                tGoUnit.name = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(m_ShowList[i].ItemGuid).ToString();
                SetZhuHunUnitInfo(tGoUnit.transform, m_ShowList[i]);
                UIEventListener.Get(tGoUnit).onClick = OnZhuHunUnitBtnClick;
            }
        }
    }

    /// <summary>
    /// Fills one row's name, status texts, icon and red point. It stops at the first missing piece
    /// (item, attribute table or config row), so later parts of the row keep their earlier content.
    /// </summary>
    void SetZhuHunUnitInfo(Transform vTrans, CItem vItem)
    {
        if (vItem == null) return;
        var tAttr = vItem.GetEquipAttrTab;
        if (tAttr == null) return;

        UILabel tLabel = null;
        Transform tTemp = vTrans.Find("Name");
        if (tTemp != null)
        {
            tLabel = tTemp.GetComponent<UILabel>();
            UIManager.SetLabel(tLabel, vItem.GetName());
            // The name colour comes from ColorManager.ItemQualityColor, indexed by the item's
            // quality.
            UIManager.SetLabelColor(tLabel, ColorManager.ItemQualityColor[vItem.GetQuality()]);
        }

        tTemp = vTrans.Find("Desc");
        if (tTemp != null)
        {
            tLabel = tTemp.GetComponent<UILabel>();
            // Same three-part test as SetCurState: a JieLvl below the config Param, with no
            // RMBAttribute and not IsShenZhuang, shows text 2071005. Otherwise the row shows
            // 2071007 when both tracks are at max, or 2071006 when they are not.
            var tConfig = FB_ClientConfigProvider.Instance.GetDataById(18001);
            // A missing config row returns from the whole method, so the icon and red point below
            // are not updated.
            if (tConfig == null) return;
            if (tAttr.JieLvl < tConfig.Param && tAttr.RMBAttribute <= 0 && !tAttr.IsShenZhuang)
            {
                UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071005));
            }
            else if (IsZhuHunMax(tAttr.Component))
            {
                UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071007));
            }
            else
            {
                UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071006));
            }
        }

        // Desc2 is the text shown while the row is selected (see SetButtonSelect); it repeats the
        // Desc choices but uses 2071018 when the tracks are not at max.
        tTemp = vTrans.Find("Desc2");
        if (tTemp != null)
        {
            tLabel = tTemp.GetComponent<UILabel>();
            var tConfig = FB_ClientConfigProvider.Instance.GetDataById(18001);
            if (tConfig == null) return;
            if (tAttr.JieLvl < tConfig.Param && tAttr.RMBAttribute <= 0 && !tAttr.IsShenZhuang)
            {
                UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071005));
            }
            else if (IsZhuHunMax(tAttr.Component))
            {
                UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071007));
            }
            else
            {
                UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071018));
            }
        }

        tTemp = vTrans.Find("Panel/SquareItemSmall");
        if (tTemp != null)
        {
            var tUIItem = this.CheckAndAddComp<UIItemCtrl>(tTemp.gameObject);
            // The row icon is configured for tip display, and SetBtnOnClickNoneBtnAndNoneGetPath
            // is applied to its click behaviour.
            tUIItem.ChangeItem(vItem, Utils.GetBitNumOfItemShowTypeList(EItemShowType.Bit_TipShow));
            tUIItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        tTemp = vTrans.Find("RedPoint");
        if (tTemp != null)
        {
            // The row red point is driven by the manager's per-component check, the same check
            // used by SetSelectRedPointUnit.
            tTemp.gameObject.SetActive(GameManager.gameManager.UpAndRedPointManager.CanShowZhuHunUnitRedPoint(tAttr.Component));
        }

    }

    /// <summary>
    /// A selected row has its button disabled, so clicking it again does nothing; it shows Select
    /// and Desc2 and hides Desc. Unselected rows get the reverse.
    /// </summary>
    void SetButtonSelect(Transform trans, bool bSelect)
    {
        var tBtn = trans.GetComponent<UIButton>();
        if (tBtn != null)
        {
            tBtn.isEnabled = !bSelect;
        }
        var tPointer = trans.Find("Select");
        if (tPointer != null)
        {
            tPointer.gameObject.SetActive(bSelect);
        }
        tPointer = trans.Find("Desc");
        if (tPointer != null)
        {
            tPointer.gameObject.SetActive(!bSelect);
        }
        tPointer = trans.Find("Desc2");
        if (tPointer != null)
        {
            tPointer.gameObject.SetActive(bSelect);
        }
    }

    /// <summary>
    /// Resets every grid child to the unselected look before the clicked row is marked.
    /// </summary>
    void ClearAllButtonSelect()
    {
        Transform trans;
        for (int i = 0; i < m_ZhuHunGrid.transform.childCount; i++)
        {
            trans = m_ZhuHunGrid.transform.GetChild(i);
            SetButtonSelect(trans, false);
        }
    }

    /// <summary>
    /// Draws the cost items first, then the state-dependent panels.
    /// </summary>
    void SetZhuHunEquip()
    {
        SetCurEquip();
        SetCurState();
    }

    /// <summary>
    /// Looks up the current rows of both tracks by component * 1000 + level; for example, component
    /// 3 at low level 5 reads row 3005, and row 3006 is its next level. If either current row is
    /// missing, neither cost item is updated.
    /// </summary>
    void SetCurEquip()
    {
        if (m_CurEquip == null) return;
        var tAttr = m_CurEquip.GetEquipAttrTab;
        if (tAttr == null) return;

        var tLow = GetZhuHunLowLevelByComponent(tAttr.Component);
        var tHigh = GetZhuHunHighLevelByComponent(tAttr.Component);
        var tDataL = FB_EquipPartZhuHunProvider.Instance.GetDataById(tAttr.Component * 1000 + tLow);//当前铸魂等级数据
        var tDataH = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh);
        if (tDataL == null || tDataH == null) return;
        var tNextDataL = FB_EquipPartZhuHunProvider.Instance.GetDataById(tAttr.Component * 1000 + tLow + 1);//下一级铸魂数据
        var tNextDataH = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh + 1);

        m_Equip.ChangeItem(m_CurEquip, Utils.GetBitNumOfItemShowTypeList(EItemShowType.Bit_TipShow));
        m_Equip.SetBtnOnClickNoneBtnAndNoneGetPath();

        // The displayed item carries the backpack count as its ItemCount; the requirement comes
        // from the current-level row's ItemCount through SetNeedCount.
        CItem tItem = new CItem();
        tItem.ItemId = tDataL.ItemId;
        tItem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tDataL.ItemId);
        // A missing next row means the low track is at max, so the count label is cleared instead
        // of showing a requirement.
        if (tNextDataL == null)
        {
            m_EquipItem1.ChangeItem(tItem, Utils.GetBitNumOfItemShowTypeList(EItemShowType.Bit_itemCactch));
            m_EquipItem1.SetBtnOnClickNoneBtn();
            m_EquipItem1.SetCountLabel("");
        }
        else
        {
            m_EquipItem1.SetNeedCount(tDataL.ItemCount);
            m_EquipItem1.ChangeItem(tItem, Utils.GetBitNumOfItemShowTypeList(EItemShowType.Bit_itemCactch));
            m_EquipItem1.SetBtnOnClickNoneBtn();
        }

        tItem = new CItem();
        tItem.ItemId = tDataH.ItemId;
        tItem.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tDataH.ItemId);
        // Same max rule for the high-track cost item, based on the next high-track row.
        if (tNextDataH == null)
        {
            m_EquipItem2.ChangeItem(tItem, Utils.GetBitNumOfItemShowTypeList(EItemShowType.Bit_itemCactch));
            m_EquipItem2.SetBtnOnClickNoneBtn();
            m_EquipItem2.SetCountLabel("");
        }
        else
        {
            m_EquipItem2.SetNeedCount(tDataH.ItemCount);
            m_EquipItem2.ChangeItem(tItem, Utils.GetBitNumOfItemShowTypeList(EItemShowType.Bit_itemCactch));
            m_EquipItem2.SetBtnOnClickNoneBtn();
        }
    }

    /// <summary>
    /// If the item fails the eligibility test, only the tip is shown, with the attribute panel, max
    /// marker and action button hidden. Otherwise the attribute rows and the track controls are
    /// drawn. The skill block is refreshed in both cases.
    /// </summary>
    void SetCurState()
    {
        if (m_CurEquip == null) return;
        var tAttr = m_CurEquip.GetEquipAttrTab;
        if (tAttr == null) return;
        var tConfig = FB_ClientConfigProvider.Instance.GetDataById(18001);
        if (tConfig == null) return;
        if (tAttr.JieLvl < tConfig.Param && tAttr.RMBAttribute <= 0 && !tAttr.IsShenZhuang)
        {
            m_Tip.gameObject.SetActive(true);
            m_AttrPanel.SetActive(false);
            m_MaxObj.SetActive(false);
            m_ZhuHunBtn.gameObject.SetActive(false);
        }
        else
        {
            m_Tip.gameObject.SetActive(false);
            m_AttrPanel.SetActive(true);
            SetCurAttr();
            SetCurLowHigh();
        }
        SetCurSkill();
    }

    /// <summary>
    /// Draws the level and attribute rows of both tracks. In each row, child 0 holds the current
    /// value and children 1 and 2 are shown only when a next-level row exists, with child 2 holding
    /// the next level or the gain.
    /// </summary>
    void SetCurAttr()
    {
        if (m_CurEquip == null) return;
        var tAttr = m_CurEquip.GetEquipAttrTab;
        if (tAttr == null) return;
        var tLow = GetZhuHunLowLevelByComponent(tAttr.Component);
        var tHigh = GetZhuHunHighLevelByComponent(tAttr.Component);
        var tDataL = FB_EquipPartZhuHunProvider.Instance.GetDataById(tAttr.Component * 1000 + tLow);
        var tDataH = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh);
        if (tDataL == null || tDataH == null) return;

        Transform trans = null;
        var tLevelParent = m_Low.transform.Find("Level");
        if (tLevelParent != null)
        {
            var tLabel = tLevelParent.GetComponent<UILabel>();
            UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071012));
            UITool.AdjustLabelXSpace(tLabel, "：");

            trans = tLevelParent.GetChild(0);
            if(trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), tLow.ToString());
            }

            // No row at level + 1 means this track is at max, so the next-level children are
            // hidden.
            if (FB_EquipPartZhuHunProvider.Instance.GetDataById(tAttr.Component * 1000 + tLow + 1) == null)
            {
                trans = tLevelParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
                trans = tLevelParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
            else
            {
                trans = tLevelParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                }
                trans = tLevelParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), (tLow + 1).ToString());
                }
            }
        }

        var tAttrParent = m_Low.transform.Find("Attr");
        if (tAttrParent != null)
        {
            var tLabel = tAttrParent.GetComponent<UILabel>();
            UIManager.SetLabel(tLabel, UIManager.GetAttrNameById(tDataL.AttrId));
            UITool.AdjustLabelXSpace(tLabel, "：");

            trans = tAttrParent.GetChild(0);
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), UIManager.GetAttrValueTxt(tDataL.AttrValue, (EPropertyType)tDataL.AttrId));
            }

            var tNext = FB_EquipPartZhuHunProvider.Instance.GetDataById(tAttr.Component * 1000 + tLow + 1);
            if (tNext == null)
            {
                trans = tAttrParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
                trans = tAttrParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
            else
            {
                trans = tAttrParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                }
                trans = tAttrParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                    // The gain is the next value minus the current one; for example, 120 now and
                    // 150 next shows "+30", formatted by GetAttrValueTxt for that attribute id.
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), "+" + UIManager.GetAttrValueTxt(tNext.AttrValue - tDataL.AttrValue, (EPropertyType)tNext.AttrId));
                }
            }
        }

        tLevelParent = m_High.transform.Find("Level");
        if (tLevelParent != null)
        {
            var tLabel = tLevelParent.GetComponent<UILabel>();
            UIManager.SetLabel(tLabel, StrDictionary.GetClientDictionaryString(2071012));
            UITool.AdjustLabelXSpace(tLabel, "：");

            trans = tLevelParent.GetChild(0);
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), tHigh.ToString());
            }

            if (FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh + 1) == null)
            {
                trans = tLevelParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
                trans = tLevelParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
            else
            {
                trans = tLevelParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                }
                trans = tLevelParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), (tHigh + 1).ToString());
                }
            }
        }

        // The high track carries two attributes, read from list positions 0 and 1 into Attr1 and
        // Attr2.
        tAttrParent = m_High.transform.Find("Attr1");
        if (tAttrParent != null)
        {
            var tLabel = tAttrParent.GetComponent<UILabel>();
            UIManager.SetLabel(tLabel, UIManager.GetAttrNameById(tDataH.GetAttrIdList(0)));
            UITool.AdjustLabelXSpace(tLabel, "：");

            trans = tAttrParent.GetChild(0);
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), UIManager.GetAttrValueTxt(tDataH.GetAttrValueList(0), (EPropertyType)tDataH.GetAttrIdList(0)));
            }

            var tNext = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh + 1);
            if (tNext == null)
            {
                trans = tAttrParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
                trans = tAttrParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
            else
            {
                trans = tAttrParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                }
                trans = tAttrParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), "+" + UIManager.GetAttrValueTxt(tNext.GetAttrValueList(0) - tDataH.GetAttrValueList(0), (EPropertyType)tNext.GetAttrIdList(0)));
                }
            }
        }

        tAttrParent = m_High.transform.Find("Attr2");
        if (tAttrParent != null)
        {
            var tLabel = tAttrParent.GetComponent<UILabel>();
            UIManager.SetLabel(tLabel, UIManager.GetAttrNameById(tDataH.GetAttrIdList(1)));
            UITool.AdjustLabelXSpace(tLabel, "：");

            trans = tAttrParent.GetChild(0);
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), UIManager.GetAttrValueTxt(tDataH.GetAttrValueList(1), (EPropertyType)tDataH.GetAttrIdList(1)));
            }

            var tNext = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh + 1);
            if (tNext == null)
            {
                trans = tAttrParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
                trans = tAttrParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
            else
            {
                trans = tAttrParent.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                }
                trans = tAttrParent.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(true);
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), "+" + UIManager.GetAttrValueTxt(tNext.GetAttrValueList(1) - tDataH.GetAttrValueList(1), (EPropertyType)tNext.GetAttrIdList(1)));
                }
            }
        }
    }

    /// <summary>
    /// Switches the track highlights and sets the red point, button label and max marker for
    /// whichever track m_CurLow selects. It returns before touching the button when the current row
    /// is missing.
    /// </summary>
    void SetCurLowHigh()
    {
        if (m_CurEquip == null) return;
        var tAttr = m_CurEquip.GetEquipAttrTab;
        if (tAttr == null) return;
        var tLow = GetZhuHunLowLevelByComponent(tAttr.Component);
        var tHigh = GetZhuHunHighLevelByComponent(tAttr.Component);

        m_LowSelect.SetActive(m_CurLow);
        m_LowMark.SetActive(m_CurLow);
        m_HighSelect.SetActive(!m_CurLow);
        m_HighMark.SetActive(!m_CurLow);

        if (m_CurLow)
        {
            var tData = FB_EquipPartZhuHunProvider.Instance.GetDataById(tAttr.Component * 1000 + tLow);
            if (tData == null) return;
            m_RedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CanShowZhuHunUnitLowRedPoint(tAttr.Component));
            var tNext = FB_EquipPartZhuHunProvider.Instance.GetDataById(tAttr.Component * 1000 + tLow + 1);
            // At max for this track, the action button is hidden and the max marker is shown
            // instead.
            if (tNext == null)
            {
                m_ZhuHunBtn.gameObject.SetActive(false);
                m_MaxObj.SetActive(true);
            }
            else
            {
                m_ZhuHunBtn.gameObject.SetActive(true);
                m_MaxObj.SetActive(false);
                // The button text depends on the IsStep flag of the current-level row (2071010
                // when set, 2071009 when not).
                if (tData.IsStep)
                {
                    UIManager.SetLabel(m_BtnLabel, StrDictionary.GetClientDictionaryString(2071010));
                }
                else
                {
                    UIManager.SetLabel(m_BtnLabel, StrDictionary.GetClientDictionaryString(2071009));
                }
            }
        }
        else
        {
            var tData = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh);
            if (tData == null) return;
            m_RedPoint.SetActive(GameManager.gameManager.UpAndRedPointManager.CanShowZhuHunUnitHighRedPoint(tAttr.Component));
            var tNext = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh + 1);
            if (tNext == null)
            {
                m_ZhuHunBtn.gameObject.SetActive(false);
                m_MaxObj.SetActive(true);
            }
            else
            {
                m_ZhuHunBtn.gameObject.SetActive(true);
                m_MaxObj.SetActive(false);
                if (tData.IsStep)
                {
                    UIManager.SetLabel(m_BtnLabel, StrDictionary.GetClientDictionaryString(2071010));
                }
                else
                {
                    UIManager.SetLabel(m_BtnLabel, StrDictionary.GetClientDictionaryString(2071009));
                }
            }
        }
    }

    /// <summary>
    /// The skill block follows only the high track's current row.
    /// </summary>
    void SetCurSkill()
    {
        if (m_CurEquip == null) return;
        var tAttr = m_CurEquip.GetEquipAttrTab;
        if (tAttr == null) return;
        var tHigh = GetZhuHunHighLevelByComponent(tAttr.Component);
        var tCur = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(tAttr.Component * 1000 + tHigh);
        if (tCur == null) return;

        // A negative PassiveSkillId means no skill is active at this level, so the icon and name
        // of UnlockSkill are shown with the lock on, and the next block shows fixed texts.
        if (tCur.PassiveSkillId < 0)
        {
            var data = FB_PassiveSkillBaseProvider.Instance.GetDataById(tCur.UnlockSkill);
            if (data == null) return;

            UIManager.SetSkillIcon(m_SkillIcon, data.Icon);
            m_SkillLock.SetActive(true);
            UIManager.SetLabel(m_SkillName, data.Name);
            var trans = m_CurSkill.transform.Find("Level");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2071019));
            }
            trans = m_CurSkill.transform.Find("Desc");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(data.SkillDescId));
            }

            m_NextSkill.SetActive(true);
            m_MaxLabel.gameObject.SetActive(false);

            trans = m_NextSkill.transform.Find("Level");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2071016));
            }
            trans = m_NextSkill.transform.Find("Desc");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), "");
            }
            trans = m_NextSkill.transform.Find("Desc2");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2071017));
            }
        }
        else
        {
            var data = FB_PassiveSkillBaseProvider.Instance.GetDataById(tCur.PassiveSkillId);
            if (data == null) return;
            UIManager.SetSkillIcon(m_SkillIcon, data.Icon);
            m_SkillLock.SetActive(false);
            UIManager.SetLabel(m_SkillName, data.Name);
            var trans = m_CurSkill.transform.Find("Level");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2071020));
            }
            trans = m_CurSkill.transform.Find("Desc");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(data.SkillDescId));
            }

            // With an active skill, a negative NextSkillStrId hides the next block and shows
            // m_MaxLabel; otherwise the next block shows that string id.
            if (tCur.NextSkillStrId < 0)
            {
                m_NextSkill.SetActive(false);
                m_MaxLabel.gameObject.SetActive(true);
            }
            else
            {
                m_NextSkill.SetActive(true);
                m_MaxLabel.gameObject.SetActive(false);

                trans = m_NextSkill.transform.Find("Level");
                if (trans != null)
                {
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2071021));
                }
                trans = m_NextSkill.transform.Find("Desc");
                if (trans != null)
                {
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(tCur.NextSkillStrId));
                }
                trans = m_NextSkill.transform.Find("Desc2");
                if (trans != null)
                {
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), "");
                }
            }
        }
    }

    /// <summary>
    /// Runs only from UpdateZhuHunInfo and plays effects for the track selected at that moment: a
    /// centre effect plus one attribute effect per slot. On the high track it compares the new
    /// level's row with the previous level's row. Going from a negative PassiveSkillId to a
    /// positive one plays the unlock effect and both description effects, while a changed skill
    /// plays only the description effects.
    /// </summary>
    void SetEffectInfo()
    {
        if (m_CurLow)
        {
            EffectManager.Instance.CreateEffect(m_LowEffectPrefab, m_CenterEffectParent.gameObject, 0, "AttrEffect", 1500);
            for (int i = 0; i < m_LAttrEffectParent.Length; i++)
            {
                EffectManager.Instance.CreateEffect(m_AttrEffectPrefab, m_LAttrEffectParent[i].gameObject, 0, "AttrEffect", 1000);
            }
        }
        else
        {
            EffectManager.Instance.CreateEffect(m_HighEffectPrefab, m_CenterEffectParent.gameObject, 0, "AttrEffect", 1500);
            for (int i = 0; i < m_HAttrEffectParent.Length; i++)
            {
                EffectManager.Instance.CreateEffect(m_AttrEffectPrefab, m_HAttrEffectParent[i].gameObject, 0, "AttrEffect", 1000);
            }

            var tHigh = GetZhuHunHighLevelByComponent(m_CurComponet);
            var tCur = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(m_CurComponet * 1000 + tHigh);
            var tLast = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(m_CurComponet * 1000 + tHigh - 1);//上一等级数据
            // Without a previous row (for example at level 0), no skill effect is played.
            if (tCur == null || tLast == null) return;

            if (tLast.PassiveSkillId < 0 && tCur.PassiveSkillId > 0)
            {
                EffectManager.Instance.CreateEffect(m_SkillEffectPrefab, m_SkillEffectParent.gameObject, 0, "SkillEffect", 2100);
                EffectManager.Instance.CreateEffect(m_SDescEffectPrefab, m_SDesc1EffectParent.gameObject, 0, "SkillEffect", 1300);
                EffectManager.Instance.CreateEffect(m_SDescEffectPrefab, m_SDesc2EffectParent.gameObject, 0, "SkillEffect", 1300);
            }
            else if (tLast.PassiveSkillId > 0 && tLast.PassiveSkillId != tCur.PassiveSkillId)
            {
                EffectManager.Instance.CreateEffect(m_SDescEffectPrefab, m_SDesc1EffectParent.gameObject, 0, "SkillEffect", 1300);
                EffectManager.Instance.CreateEffect(m_SDescEffectPrefab, m_SDesc2EffectParent.gameObject, 0, "SkillEffect", 1300);
            }
        }
    }

    /// <summary>
    /// Collects equipped items, skipping component 2 and any component of 8 or more, and sorts the
    /// rest by Compare. The result is never null; it is empty when nothing is equipped.
    /// </summary>
    List<CItem> GetOnEquipList()
    {
        List<CItem> tList = new List<CItem>();
        var tCompList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();

        if (tCompList != null && tCompList.Count != 0)
        {
            for (int i = 0; i < tCompList.Count; i++)
            {
                CItem tItem = tCompList[i];
                if (tItem.GetEquipAttrTab.Component == 2 || tItem.GetEquipAttrTab.Component >= 8) continue;
                tList.Add(tItem);
            }
            if (tList != null && tList.Count != 0)
            {
                tList.Sort((x, y) => { return Compare(x, y); });
            }
        }
        return tList;
    }

    /// <summary>
    /// Ranks each item by looking up its component in sortPos, and a smaller rank comes first. For
    /// example, component 3 maps to 1 and component 1 maps to 2, so 3 sorts ahead of 1; the full
    /// order of the listed components is 0, 3, 1, 6, 5, 7, 4.
    /// </summary>
    int Compare(CItem x, CItem y)
    {
        int[] sortPos = { 0, 2, 7, 1, 6, 4, 3, 5, 8, 9, 10, 11 };

        var itemInfoX = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(x.ItemGuid);
        var itemInfoY = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(y.ItemGuid);

        var changeX = sortPos[itemInfoX];
        var changeY = sortPos[itemInfoY];
        return changeX - changeY;
    }

    /// <summary>
    /// True only when neither track has a next-level row; the row texts use it to pick the max
    /// message.
    /// </summary>
    bool IsZhuHunMax(int vComponent)
    {
        return IsLowZhuHunMax(vComponent) && IsHighZhuHunMax(vComponent);
    }

    /// <summary>
    /// Max means the table has no row for level + 1 of this component.
    /// </summary>
    bool IsLowZhuHunMax(int vComponent)
    {
        var tLevel = GetZhuHunLowLevelByComponent(vComponent);
        if (FB_EquipPartZhuHunProvider.Instance.GetDataById(vComponent * 1000 + tLevel + 1) == null)
        {
            return true;
        }
        return false;
    }

    bool IsHighZhuHunMax(int vComponent)
    {
        var tLevel = GetZhuHunHighLevelByComponent(vComponent);
        if (FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(vComponent * 1000 + tLevel + 1) == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads the player's low-track level by component index; a component past the end of the list
    /// reads as level 0.
    /// </summary>
    int GetZhuHunLowLevelByComponent(int vComponent)
    {
        int tLevel = 0;
        if(m_PlayerData.EquipShenBingLevel.Count > vComponent)
        {
            tLevel = m_PlayerData.EquipShenBingLevel[vComponent];
        }
        return tLevel;
    }

    /// <summary>
    /// Same as the low-track getter, but reads EquipBaoShiLevel.
    /// </summary>
    int GetZhuHunHighLevelByComponent(int vComponent)
    {
        int tLevel = 0;
        if (m_PlayerData.EquipBaoShiLevel.Count > vComponent)
        {
            tLevel = m_PlayerData.EquipBaoShiLevel[vComponent];
        }
        return tLevel;
    }

    #endregion

    #region UIEvent
    /// <summary>
    /// Handler for Event_EquipZhuHun; the rows and the selected item are redrawn before the effects
    /// are played.
    /// </summary>
    void UpdateZhuHunInfo()
    {
        RefreshZhuHunList();
        SetZhuHunEquip();
        SetEffectInfo();
    }

    /// <summary>
    /// Resolves the row's component from its name and ignores names that don't parse or are
    /// negative. The equipment is fetched again from EquipPack by component, then the selection
    /// look and the detail panels are redrawn.
    /// </summary>
    void OnZhuHunUnitBtnClick(GameObject go)
    {
        int tComponent = -1;
        if (!int.TryParse(go.name, out tComponent))
            return;
        if (tComponent < 0) return;
        m_CurComponet = tComponent;
        m_CurEquip = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(tComponent);
        ClearAllButtonSelect();
        SetButtonSelect(go.transform, true);
        SetZhuHunEquip();
    }

    /// <summary>
    /// Toggling a track only redraws the state panels; the cost items drawn by SetCurEquip are
    /// unchanged.
    /// </summary>
    void OnLowBtnClick()
    {
        m_CurLow = true;
        SetCurState();
    }

    void OnHighBtnClick()
    {
        m_CurLow = false;
        SetCurState();
    }

    /// <summary>
    /// The click sound plays before the selection check, so it plays even when nothing is selected.
    /// No material check is made here; the panel redraws only when Event_EquipZhuHun arrives.
    /// </summary>
    void OnZhuHunBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (m_CurEquip == null) return;

        CG_EquipPartZhuHun_Ask msg = new CG_EquipPartZhuHun_Ask();
        msg.EquipPartid = m_CurComponet;
        msg.Type = m_CurLow ? 1 : 2;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Sums the current-level attributes of every listed item by attribute id. A key is first added
    /// only with a positive value, and later values are added whatever their sign. High-track
    /// attributes are read only when the item's low-track row exists. Example: two items whose low
    /// rows both give attribute 0 with value 50 produce an entry 0 = 100.
    /// </summary>
    void OnLookAllBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        Dictionary<int, int> tAttrDic = new Dictionary<int, int>();

        if (m_ShowList.Count <= 0)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2071022));
            return;
        }

        int tLevel = 0;
        for (int i = 0; i < m_ShowList.Count; i++)
        {
            if (m_ShowList[i].GetEquipAttrTab != null)
            {
                tLevel = GetZhuHunLowLevelByComponent(m_ShowList[i].GetEquipAttrTab.Component);
                var tLData = FB_EquipPartZhuHunProvider.Instance.GetDataById(m_ShowList[i].GetEquipAttrTab.Component * 1000 + tLevel);
                if (tLData != null)
                {
                    if (!tAttrDic.ContainsKey(tLData.AttrId))
                    {
                        if (tLData.AttrValue > 0)
                        {
                            tAttrDic.Add(tLData.AttrId, tLData.AttrValue);
                        }
                    }
                    else
                    {
                        tAttrDic[tLData.AttrId] += tLData.AttrValue;
                    }

                    tLevel = GetZhuHunHighLevelByComponent(m_ShowList[i].GetEquipAttrTab.Component);
                    var tHData = FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(m_ShowList[i].GetEquipAttrTab.Component * 1000 + tLevel);
                    if (tHData != null)
                    {
                        for (int k = 0; k < tHData.AttrIdListLength; k++)
                        {
                            if (!tAttrDic.ContainsKey(tHData.GetAttrIdList(k)))
                            {
                                if (tHData.GetAttrValueList(k) > 0)
                                {
                                    tAttrDic.Add(tHData.GetAttrIdList(k), tHData.GetAttrValueList(k));
                                }
                            }
                            else
                            {
                                tAttrDic[tHData.GetAttrIdList(k)] += tHData.GetAttrValueList(k);
                            }
                        }
                    }
                }
            }
        }

        // When nothing was collected, the same tip as for an empty list is shown and no attribute
        // view opens.
        if (tAttrDic.Count <= 0)
        {
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(2071022));
            return;
        }
        List<int> tList = new List<int>();
        List<long> tValueList = new List<long>();
        // Only ids 30, 31, 0, 11, 12, 24 and 26 are passed on, in that fixed order; any other
        // collected id is left out of the view.
        if (tAttrDic.ContainsKey(30))
        {
            tList.Add(30);
            tValueList.Add(tAttrDic[30]);
        }
        if (tAttrDic.ContainsKey(31))
        {
            tList.Add(31);
            tValueList.Add(tAttrDic[31]);
        }
        if (tAttrDic.ContainsKey(0))
        {
            tList.Add(0);
            tValueList.Add(tAttrDic[0]);
        }
        if (tAttrDic.ContainsKey(11))
        {
            tList.Add(11);
            tValueList.Add(tAttrDic[11]);
        }
        if (tAttrDic.ContainsKey(12))
        {
            tList.Add(12);
            tValueList.Add(tAttrDic[12]);
        }
        if (tAttrDic.ContainsKey(24))
        {
            tList.Add(24);
            tValueList.Add(tAttrDic[24]);
        }
        if (tAttrDic.ContainsKey(26))
        {
            tList.Add(26);
            tValueList.Add(tAttrDic[26]);
        }
        string vTitleText = StrDictionary.GetClientDictionaryString(2030153);
        // Opens the attribute view at a fixed screen position, with matching id and value lists
        // and a title from string 2030153.
        Singleton<TipsManager>.Instance.ShowAttrTips(new Vector3(-335, -130, 0), tList, tValueList, vTitleText);
    }
    #endregion
}
