/*
 * Draws the soul-power panel from table rows and player data around one selected unit id, m_CurId.
 * Awake binds the widgets, registers the two events, refreshes red points, picks the first unit
 * and draws. UpdatePanel redraws every grid cell, then UpdateCurUnit fills the selected unit's
 * level, step, unlock button and attributes. Clicks parse a cell's name back into the id.
 */
using UnityEngine;
using Shark;

// 魂力 (UIInfo.SoulPowerPanel 604, the menu's SoulPower and the soul items' tips): the soul-power units of FB_SoulPowerBase with
// SoulPowerData's levels and red points, the chosen unit (SoulPowerData.GetFirstPoint, or Event_SetSoulPowerPanel's) with its
// level, step and attributes (FB_SoulPowerLevelUp), its unlock (CG_UnlockingSoulPower, answered by GC_UnlockingSoulPower) and the
// decompose window (SoulPowerDecomposeUI, UIWidgetID.DecomposeSoulPower)
public class SoulPowerUILogic : ComponentBase
{
    private UIGrid m_UnitGrid;
    private GameObject m_UnitItem;
    private GameObject m_UnlockBtn;
    private GameObject m_DecomposeRedPoint;
    private UILabel m_Level;
    private UILabel m_Step;
    /// <summary>
    /// Three attribute rows; m_AttrNames[i] and m_AttrValues[i] form row i.
    /// </summary>
    private UILabel[] m_AttrNames = new UILabel[3];
    private UILabel[] m_AttrValues = new UILabel[3];

    /// <summary>
    /// Selected unit id, -1 until Awake sets it; the Select marks and UpdateCurUnit both read it.
    /// </summary>
    private int m_CurId = -1;

    private SoulPowerData SoulPowerData => GameManager.gameManager.PlayerDataPool.SoulPowerData;

    private void InitInspector()
    {
        var attrList = GetAttrList();
        var lstGameObj = attrList.m_lstGameObj;
        // Fixed prefab slots: objects 0 grid, 1 cell template, 2 unlock button, 3 decompose red
        // point; labels 0 level, 1 step.
        m_UnitGrid = lstGameObj[0].GetComponent<UIGrid>();
        m_UnitItem = lstGameObj[1];
        m_UnlockBtn = lstGameObj[2];
        m_DecomposeRedPoint = lstGameObj[3];
        var lstLabel = attrList.m_lstLabel;
        m_Level = lstLabel[0];
        m_Step = lstLabel[1];
        for (int i = 0; i < m_AttrNames.Length; ++i)
        {
            // Names take labels 2–4 and values 5–7: i = 1 pairs label 3 with label 6.
            m_AttrNames[i] = lstLabel[2 + i];
            m_AttrValues[i] = lstLabel[5 + i];
        }
        var lstUIButton = attrList.m_lstUIButton;
        lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        lstUIButton[1].onClick.Add(new EventDelegate(OnUnlockBtnClick));
        lstUIButton[2].onClick.Add(new EventDelegate(OnDecomposeBtnClick));
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        // InitInspector must run before drawing, and red points are refreshed before UpdatePanel
        // reads them.
        SoulPowerData.UpdataRedPointDic();
        m_CurId = SoulPowerData.GetFirstPoint();
        UpdatePanel();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateSoulPowerPanel, UpdatePanel);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_SetSoulPowerPanel, SetSoulPowerPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateSoulPowerPanel, UpdatePanel);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_SetSoulPowerPanel, SetSoulPowerPanel);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void SetSoulPowerPanel(int nId, bool bLevelUp)
    {
        m_CurId = nId;
        UpdatePanel();
    }

    private void UpdatePanel()
    {
        var baseList = FB_SoulPowerBaseProvider.Instance.ListData;
        for (int i = 0; i < baseList.Count; ++i)
        {
            // Cells are found by id as name and reused, so redraws add no duplicates.
            Transform child = m_UnitGrid.transform.Find(baseList[i].Id.ToString());
            GameObject go = child != null ? child.gameObject : NGUITools.AddChild(m_UnitGrid.gameObject, m_UnitItem);
            go.name = baseList[i].Id.ToString();
            go.SetActive(true);
            SoulPowerDataUnit unit = SoulPowerData.GetDataUnitById(baseList[i].Id);
            go.transform.Find("Level").GetComponent<UILabel>().text = unit != null ? "Lv." + unit.Level : string.Empty;
            // No data unit means locked: empty level text and the Lock mark shown.
            go.transform.Find("Lock").gameObject.SetActive(unit == null);
            SoulPowerRedPointType redType = SoulPowerData.GetRedPointTypeById(baseList[i].Id);
            // Red point shows for any type but Normal and Lock.
            go.transform.Find("RedPoint").gameObject.SetActive(redType != SoulPowerRedPointType.Normal && redType != SoulPowerRedPointType.Lock);
            go.transform.Find("Select").gameObject.SetActive(baseList[i].Id == m_CurId);
            // Assigning rather than adding keeps one handler per cell across redraws.
            UIEventListener.Get(go).onClick = OnUnitClick;
        }
        m_UnitGrid.Reposition();
        m_DecomposeRedPoint.SetActive(SoulPowerData.CheckDecomposeRedPoint());
        UpdateCurUnit();
    }

    private void UpdateCurUnit()
    {
        SoulPowerDataUnit unit = SoulPowerData.GetDataUnitById(m_CurId);
        // A locked unit reads as level 0, so its attributes come from the level-0 row of
        // FB_SoulPowerLevelUp.
        int level = unit != null ? unit.Level : 0;
        m_Level.text = "Lv." + level;
        m_Step.text = unit != null ? Utils.GetStepName(unit.Step) : string.Empty;
        m_UnlockBtn.SetActive(unit == null);
        FB_SoulPowerBase baseTab = FB_SoulPowerBaseProvider.Instance.GetDataById(m_CurId);
        if (unit == null && baseTab != null)
        {
            // Enabled only if the bag holds at least UnlockParam of UnlockItemId: needing 5 with 3
            // held, it is disabled.
            m_UnlockBtn.GetComponent<UIButton>().isEnabled = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(baseTab.UnlockItemId) >= baseTab.UnlockParam;
        }
        FB_SoulPowerLevelUp config = SoulPowerData.GetSoulPowerLevelUpConfig(m_CurId, level);
        for (int i = 0; i < m_AttrNames.Length; ++i)
        {
            // Row i shows only with a config, i below AttrIdListLength and a non-negative id; a
            // length of 2 hides row 2.
            bool show = config != null && i < config.AttrIdListLength && config.GetAttrIdList(i) >= 0;
            m_AttrNames[i].gameObject.SetActive(show);
            if (show)
            {
                m_AttrNames[i].text = StrDictionary.GetClientDictionaryString(config.GetAttrIdList(i));
                // The attribute id is both the dictionary key of the name and the EPropertyType
                // that formats the value.
                m_AttrValues[i].text = UIManager.GetAttrValueTxt(SoulPowerData.GetSoulPowerLevelUpAttrValue(config, level, i), (EPropertyType)config.GetAttrIdList(i));
            }
        }
    }

    private void OnUnitClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        int id;
        // A clicked object whose name is not a number leaves the selection unchanged.
        if (int.TryParse(go.name, out id))
        {
            m_CurId = id;
            UpdatePanel();
        }
    }

    private void OnUnlockBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_UnlockingSoulPower msg = new CG_UnlockingSoulPower();
        msg.UnLockId = m_CurId;
        // Nothing local changes; the panel shows the result only when UpdatePanel runs again.
        NetworkSystem.Instance.SendMessage(msg);
    }

    private void OnDecomposeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.ShowUI((int)UIWidgetID.DecomposeSoulPower);
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(UIInfo.SoulPowerPanel);
    }
}
