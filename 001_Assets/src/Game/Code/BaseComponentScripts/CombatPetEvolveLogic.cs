/*
 * Drives a pet evolution panel: it lists eligible pets as grid entries, lets the player put one
 * card in a left slot and a same-named card in a right slot (or a card item instead of the right
 * card), and sends an evolution request. Init builds the list from SortingWarPetItem and names
 * each entry after its pet guid; most other methods parse that name back to look up data. Clicks
 * go through OnWarPetBtnClick, which sets CurId via OnCenterSelect before redrawing either side
 * panel, because both panels read CurId. EvolveBtnClick checks the selection and the equipment
 * limit, asks for confirmation, then plays an effect and sends the request after a delay.
 */
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CombatPetEvolveLogic : ComponentBase
{
    /// <summary>
    /// Guid of the last clicked list entry; UpdateLeftPanel, UpdateRightPanel and
    /// SetSelectItemState all read it, so it must be set before they run.
    /// </summary>
    private int CurId = -1;
    /// <summary>
    /// Kept separately from CurId so OnPanelOnEnable can scroll back to the last clicked entry when
    /// the cached UI info does not name one.
    /// </summary>
    private int CurSelectId = -1;
    /// <summary>
    /// Guid of the card shown on the left; UseCardSelectBtnClick passes it so the right panel can
    /// show the left card's talents.
    /// </summary>
    private int LeftSelectId = -1;
    private int DecAdd;
    /// <summary>
    /// Result of the last Init count, compared on later refreshes so the scroll view is reset only
    /// when the count changes.
    /// </summary>
    private int UnlockCount;
    private UILabel m_PopListLabel;
    private UISprite m_PopListSign;
    private UIPanel m_PopListPanel;
    private UIGrid m_WarPetUnitList;
    private Transform m_WarPetUnitListTr;
    private UIGrid m_SkillGrid;
    private Transform m_SkillGridTr;
    private UIGrid m_SkillGrid_Right;
    private Transform m_SkillGrid_RightTr;
    
    private UIScrollView m_ScrollView;
    private GameObject m_WarPetUnitPrefab;
    /// <summary>
    /// The previously clicked entry, compared with the new click to enforce the same-name rule
    /// while a left card is held.
    /// </summary>
    private GameObject m_LastSelect;
    private GameObject m_RightTweenRoot;
    private GameObject m_LeftTweenRoot;
    private GameObject m_TianFuPrefab;
    private GameObject m_UseCardSelectIcon;
    /// <summary>
    /// The list entries currently placed in the left and right slots; null means the slot is empty,
    /// and their names are pet guids.
    /// </summary>
    private GameObject m_LeftObj;
    private GameObject m_RightObj;
    private GameObject m_LeftTips;
    private GameObject m_RightTips;
    private GameObject m_SelectTips;
    private GameObject m_SuccessEffect;
    private GameObject m_SuccessEffectMask;

    private UIModel m_LeftObjModel;
    private UIModel m_RightObjModel;

    private AttributeList m_attrlist;
    /// <summary>
    /// Shared by SortingWarPetItem (which fills it) and SetHideAllState (which uses its Count for
    /// the "all" filter).
    /// </summary>
    private List<SMDWarPetData> UnlockWarPetList = new List<SMDWarPetData>();
    private WarPetData WarPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }
    /// <summary>
    /// InitBing must run first because OnEnable and Init use the fields it binds; the two tweens
    /// then slide the side roots in over 0.3 seconds.
    /// </summary>
    public override void Awake()
    {
        InitBing();
        OnEnable();
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280f, 0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200f, 0.3f);
    }
    /// <summary>
    /// The refresh event handler is added here and removed in OnDisable, so the list only reacts to
    /// refreshes while the panel is enabled.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateEvolvePanel, Init);
        Init(true);
        OnPanelOnEnable();
        UIManager.AddCacheUIInfoToUI(585, 3);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateEvolvePanel, Init);
        // The success effect and its mask are turned off on disable so they do not stay visible if
        // the panel closes during the delayed send.
        if (m_SuccessEffect != null)
        {
            m_SuccessEffect.SetActive(false);
        }
        if (m_SuccessEffectMask != null)
        {
            m_SuccessEffectMask.SetActive(false);
        }
    }
    /// <summary>
    /// Binds every widget by its position in the attribute list, so the order of the list on the
    /// prefab must match these indices.
    /// </summary>
    private void InitBing()
    {
        m_attrlist = GetAttrList();
        m_WarPetUnitList = m_attrlist.m_lstGameObj[0].GetComponent<UIGrid>();
        m_WarPetUnitListTr = m_WarPetUnitList.transform;
        m_WarPetUnitPrefab = m_attrlist.m_lstGameObj[1];
        m_ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_RightTweenRoot = m_attrlist.m_lstGameObj[3];
        m_LeftTweenRoot = m_attrlist.m_lstGameObj[4];

        m_PopListPanel = m_attrlist.m_lstGameObj[5].GetComponent<UIPanel>();
        m_PopListPanel.gameObject.SetActive(false);
        m_PopListSign = m_attrlist.m_lstGameObj[6].GetComponent<UISprite>();

        m_SkillGrid = m_attrlist.m_lstGameObj[7].GetComponent<UIGrid>();
        m_SkillGridTr = m_SkillGrid.transform;
        m_TianFuPrefab = m_attrlist.m_lstGameObj[8];

        m_SkillGrid_Right = m_attrlist.m_lstGameObj[9].GetComponent<UIGrid>();
        m_SkillGrid_RightTr = m_SkillGrid_Right.transform;
        m_UseCardSelectIcon = m_attrlist.m_lstGameObj[10];
        m_LeftTips = m_attrlist.m_lstGameObj[11];
        m_RightTips = m_attrlist.m_lstGameObj[12];
        m_SelectTips = m_attrlist.m_lstGameObj[13];

        m_LeftObjModel = this.CheckAndAddComp<UIModel>(m_attrlist.m_lstGameObj[14]);
        m_RightObjModel = this.CheckAndAddComp<UIModel>(m_attrlist.m_lstGameObj[15]);

        m_SuccessEffect = m_attrlist.m_lstGameObj[16];
        m_SuccessEffectMask = m_attrlist.m_lstGameObj[17];

        m_PopListLabel = m_attrlist.m_lstLabel[0];

        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSelectListClick1));
        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnSelectListClick2));
        m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnSelectListClick3));
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnSelectListClick4));
        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnSelectListClick5));
        m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnSelectListClick6));

        // Two buttons are both bound to the same toggle that opens and closes the filter
        // drop-down.
        m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(OnSelectListClick0));
        m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(OnSelectListClick0));

        m_attrlist.m_lstUIButton[9].onClick.Add(new EventDelegate(EvolveBtnClick));
        m_attrlist.m_lstUIButton[10].onClick.Add(new EventDelegate(UseCardSelectBtnClick));
    }
    /// <summary>
    /// Each filter button passes an enum value that SetHideAllState compares directly with a pet's
    /// Quality, e.g. RED passes 5; the first button passes 0 for "all".
    /// </summary>
    public void OnSelectListClick1()
    {
        OnSelectListClick(0);
    }
    public void OnSelectListClick2()
    {
        OnSelectListClick((int)SelecWarPetType.GOLDEN);
    }
    public void OnSelectListClick3()
    {
        OnSelectListClick((int)SelecWarPetType.RED);
    }
    public void OnSelectListClick4()
    {
        OnSelectListClick((int)SelecWarPetType.ORANGE);
    }
    public void OnSelectListClick5()
    {
        OnSelectListClick((int)SelecWarPetType.PURPLE);
    }
    public void OnSelectListClick6()
    {
        OnSelectListClick((int)SelecWarPetType.BLUE);
    }
    /// <summary>
    /// Toggles the drop-down and turns the arrow 180 degrees while it is open, 0 while it is
    /// closed.
    /// </summary>
    public void OnSelectListClick0()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        m_PopListPanel.gameObject.SetActive(!m_PopListPanel.gameObject.activeSelf);
        m_PopListSign.transform.localRotation = m_PopListPanel.gameObject.activeSelf ? Quaternion.Euler(0f, 0f, 180f) : Quaternion.Euler(0f, 0f, 0f);
        GetAttrList().m_lstUIButton[1].GetComponent<UISprite>().color = Color.white;
    }
    /// <summary>
    /// Chosen filters close the drop-down and reset the arrow, unlike the toggle, which flips them.
    /// </summary>
    private void OnSelectListClick(int index)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        SelectFunction(index);
        m_PopListPanel.gameObject.SetActive(false);
        m_PopListSign.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
    }
    private enum SelecWarPetType
    {
        ALL,
        GREEN,
        BLUE,
        PURPLE,
        ORANGE,
        RED,
        GOLDEN,
    }
    /// <summary>
    /// Sets the drop-down caption from the dictionary, hides entries that fail the filter,
    /// relayouts the grid, then scrolls to the preferred entry through ChoseBtn.
    /// </summary>
    private void SelectFunction(int index)
    {
        int id = -1;
        switch ((SelecWarPetType)index)
        {
            case SelecWarPetType.ALL:
                id = 2001040;
                break;
            case SelecWarPetType.GOLDEN:
                id = 2001041;
                break;
            case SelecWarPetType.RED:
                id = 2001042;
                break;
            case SelecWarPetType.ORANGE:
                id = 2001043;
                break;
            case SelecWarPetType.PURPLE:
                id = 2001044;
                break;
            case SelecWarPetType.BLUE:
                id = 2001045;
                break;
            case SelecWarPetType.GREEN:
                id = 2001046;
                break;
        }
        UIManager.SetLabel(m_PopListLabel, StrDictionary.GetClientDictionaryString(id));
        SetHideAllState(index);
        m_WarPetUnitList.Reposition();
        ChoseBtn();
    }
    /// <summary>
    /// Rebuilds the list: hides every entry, clears both slots and the last selection, then reuses
    /// existing children in order and instantiates the prefab when more are needed. The bool comes
    /// from the refresh event or from OnEnable; only when it is true are click handlers rebound,
    /// with Clear first so a reused entry never fires twice.
    /// </summary>
    private void Init(bool isInit = false)
    {
        for (int i = 0; i<m_WarPetUnitListTr.childCount; i++)
        {
            Transform trans = m_WarPetUnitListTr.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.Find("IsSelect").gameObject.SetActive(false);
        }
        UpdateLeftPanel(false);
        UpdateRightPanel(false);
        m_LastSelect = null;
        m_LeftObj = null;
        m_RightObj = null;
        List<SMDWarPetData> SortList = SortingWarPetItem();
        // The "select" hint shows only when no pet qualifies.
        m_SelectTips.SetActive(SortList.Count == 0);
        int count = 0, nCount = 0;
        for (int i = 0; i < SortList.Count; ++i)
        {
            GameObject unitObj = null;
            if (count < m_WarPetUnitListTr.childCount)
            {
                unitObj = m_WarPetUnitListTr.GetChild(count).gameObject;
                unitObj.SetActive(true);
            }
            else
            {
                unitObj = GameObject.Instantiate(m_WarPetUnitPrefab, m_WarPetUnitListTr) as GameObject;
            }
            if (isInit)
            {
                UIButton btn = unitObj.GetComponent<UIButton>();
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(OnWarPetBtnClick, unitObj));
            }

            if(i < SortList.Count)
            {
                // The entry is named after the pet guid; selection, filtering and the send
                // coroutine all parse this name back to an int or long.
                unitObj.name = SortList[i].Guid.ToString();
                if (ResetUnit(unitObj.transform, SortList[i].Guid))
                {
                    nCount++;
                }
            }
            else
            {
                unitObj.name = "LockUnit";
                ResetLockUnit(unitObj.transform);
            }
            count++;
        }
        SetSelectItemState();
        // A full init always resets the scroll; a refresh resets it only if the counted number
        // differs from the stored one.
        if (isInit)
        {
            UnlockCount = nCount;
            m_ScrollView.ResetPosition();
        }
        else
        {
            //未点亮卡牌数量变化
            if (UnlockCount != nCount)
            {
                UnlockCount = nCount;
                m_ScrollView.ResetPosition();
            }
        }
        m_WarPetUnitList.Reposition();
    }
    /// <summary>
    /// Quality 0 shows the first UnlockWarPetList.Count children, which Init filled in sorted
    /// order. Any other value shows a child only when its parsed guid maps to a base entry of that
    /// quality; children whose names do not parse are left as they are.
    /// </summary>
    private void SetHideAllState(int quality)
    {
        if (quality == 0)
        {
            for (int i = 0; i < m_WarPetUnitListTr.childCount; ++i)
            {
                m_WarPetUnitListTr.GetChild(i).gameObject.SetActive(i < UnlockWarPetList.Count);
            }
        }
        else
        {
            for (int i = 0; i < m_WarPetUnitListTr.childCount; ++i)
            {
                Transform trans = m_WarPetUnitListTr.GetChild(i);
                int data = -1;
                if(int.TryParse(trans.name, out data))
                {
                    if (quality == FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(data)).Quality)
                    {
                        trans.gameObject.SetActive(true);
                    }
                    else
                    {
                        trans.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The cached value packs a type in its last two digits and an id above them, as written by
    /// OnCenterSelect: 1234501 gives type 1 and id 12345. With type 1 the cached id is used;
    /// otherwise the last clicked id, if any.
    /// </summary>
    private void OnPanelOnEnable()
    {
        int cacheNum = UIManager.GetCacheUIInfo();
        int choseType = cacheNum % 100;
        int needId = Mathf.Max(0, cacheNum / 100);

        int needSelectId = -1;
        if (choseType == 1)
        {
            needSelectId = needId;
        }
        else
        {
            if (CurSelectId != -1)
            {
                needSelectId = CurSelectId;
            }
        }
        ChoseBtn(needSelectId);
    }
    /// <summary>
    /// With no id, GetSelectId falls back to its own priority order before the list is scrolled.
    /// </summary>
    private void ChoseBtn(int nId = -1)
    {
        long id = GetSelectId(nId);

        ReSetScrollViewPos(id);
    }
    /// <summary>
    /// Resets the scroll first, then, if the entry exists, is active and lies below row 3, springs
    /// the panel so it is in view. The row is -y divided by cellHeight: with cellHeight 100 and y
    /// -500 the row is 5. With 20 active entries (20 - 5 &gt; 3) the target y is (5 - 2) * 100 =
    /// 300; with 7 active entries it is (7 - 5) * 100 + 11 = 211, which keeps the view from
    /// scrolling past the end.
    /// </summary>
    private void ReSetScrollViewPos(long id)
    {
        m_ScrollView.ResetPosition();

        Transform trans = m_WarPetUnitListTr.Find(id.ToString());
        if (trans == null)
        {
            return;
        }
        int curRowIndex = Mathf.RoundToInt(-trans.transform.localPosition.y / m_WarPetUnitList.cellHeight);
        int allcount = 0;
        for(int i=0; i< m_WarPetUnitListTr.childCount; ++i)
        {
            if (m_WarPetUnitListTr.GetChild(i).gameObject.activeSelf)
            {
                allcount++;
            }
        }

        if (curRowIndex > 3 && trans.gameObject.activeSelf)
        {
            Vector3 localPosition = trans.transform.localPosition;
            if (allcount - curRowIndex > 3)
            {
                localPosition.y = (curRowIndex-2) * m_WarPetUnitList.cellHeight;
            }
            else
            {
                localPosition.y = (allcount-5) * m_WarPetUnitList.cellHeight + 11f;
            }
            SpringPanel.Begin(m_ScrollView.gameObject, localPosition, 10f);
        }
    }
    /// <summary>
    /// Priority: a positive requested id, then the last child in list order whose level is below 0
    /// and that can level up, then the stored WarPetData.SelectId, else -1. The scan covers hidden
    /// children too, and names that fail to parse give id 0.
    /// </summary>
    private long GetSelectId(int needId = -1)
    {
        int canLevelUpId = -1;
        long selectId = -1;
        int defaultId = -1;
        selectId = WarPetData.SelectId;
        for (int i = 0; i < m_WarPetUnitListTr.childCount; ++i)
        {
            int id;
            int.TryParse(m_WarPetUnitListTr.GetChild(i).gameObject.name, out id);
            if (WarPetData.GetWarPetLevelByGuid(id) < 0 && WarPetData.CanWarPetUnitLevelUp(id))
            {
                canLevelUpId = id;
            }
        }

        if (needId > 0)
        {
            return needId;
        }

        if (canLevelUpId > 0)
        {
            return canLevelUpId;
        }
        if (selectId > 0)
        {
            return selectId;
        }

        return defaultId;
    }
    /// <summary>
    /// Slot logic: the first click fills the left slot, a second different card fills the right
    /// slot, and clicking a filled slot empties it. When the left slot is empty and a right card is
    /// still held, a clicked card must share the right card's base ID before it can go left.
    /// </summary>
    public void OnWarPetBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);

        if(m_LastSelect != null)
        {
            int lastId = -1;
            if(int.TryParse(m_LastSelect.name, out lastId))
            {
                int curId = -1;
                if(int.TryParse(go.name, out curId))
                {
                    // While a left card is held, a click on a different card is refused unless
                    // both cards share the same base table ID; the comparison is with the last
                    // clicked card.
                    if(lastId != curId)
                    {
                        if(m_LeftObj != null)
                        {
                            if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(lastId)).ID != FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(curId)).ID)
                            {
                                //有左侧卡牌再升阶另一只异名卡牌时有提示
                                MessageTipManager.ShowTips(30008136);
                                return;
                            }
                        }
                    }
                }
            }
        }
        // With both slots full, only the two placed cards can be clicked.
        if(m_LeftObj != null && m_RightObj != null && m_RightObj != go && m_LeftObj != go)
        {
            MessageTipManager.ShowTips(30008144);
            return;
        }

        // Must come before the panel updates below, because they draw whichever guid is in CurId.
        OnCenterSelect(go);

        // Clicking the left card again redraws the left panel here, and the left-slot branch
        // further down then clears it.
        if (m_LeftObj != null && m_RightObj == null)
        {
            if (go == m_LeftObj)
            {
                UpdateLeftPanel(true);
                UpdateRightPanel(false);
            }
            else
            {
                m_RightObj = go;
                m_RightObj.transform.Find("IsSelect").gameObject.SetActive(true);
                UpdateRightPanel(true);
                // Filling the right slot with a real card turns off the card-item mode.
                if (m_UseCardSelectIcon.activeSelf)
                {
                    m_UseCardSelectIcon.SetActive(false);
                }
            }
        }
        else if(m_RightObj == go)
        {
            m_RightObj.transform.Find("IsSelect").gameObject.SetActive(false);
            m_RightObj = null;
            UpdateRightPanel(false);
        }

        // When the right card itself was just cleared above and the left slot is empty, the same
        // click places that card on the left.
        if (m_LeftObj == null)
        {
            if (m_RightObj != null)
            {
                long id1 = -1;
                long.TryParse(go.name, out id1);
                long id2 = -1;
                long.TryParse(m_RightObj.name, out id2);
                if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(id1)).ID != FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(id2)).ID)
                {
                    //处于右侧卡牌升阶另一只异名卡牌拖到左侧时有提示
                    MessageTipManager.ShowTips(30008136);
                    return;
                }
            }
            m_LeftObj = go;
            
            m_LeftObj.transform.Find("IsSelect").gameObject.SetActive(true);
            UpdateLeftPanel(true);
        }
        else if (m_LeftObj == go)
        {
            m_LeftObj.transform.Find("IsSelect").gameObject.SetActive(false);
            m_LeftObj = null;
            UpdateLeftPanel(false);
        }
        m_LastSelect = go;
        SetSelectItemState();
    }
    /// <summary>
    /// Restyles the level labels of every entry with a numeric name: the entry matching CurId shows
    /// a dictionary text if its level is 0 or less and recolours MaxLevel, while others either
    /// recolour Level and Star (level above 0) or show another dictionary text. Every such entry's
    /// button is re-enabled.
    /// </summary>
    private void SetSelectItemState()
    {
        for (int i = 0; i<m_WarPetUnitListTr.childCount; ++i)
        {
            Transform trans = m_WarPetUnitListTr.GetChild(i);
            int guid = -1;
            if(int.TryParse(trans.name, out guid))
            {
                if(guid == CurId)
                {
                    Transform level = trans.transform.Find("Level");
                    if (level != null)
                    {
                        if(WarPetData.GetWarPetLevelByGuid(guid) <= 0)
                        {
                            UIManager.SetLabel(level.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001059));
                        }
                    }
                    level = trans.transform.Find("MaxLevel");
                    if (level != null)
                    {
                        UIManager.SetLabelColor(level.GetComponent<UILabel>(), "[2d303cff]");
                    }
                }
                else
                {
                    Transform level = trans.transform.Find("Level");
                    if (level != null)
                    {
                        if (WarPetData.GetWarPetLevelByGuid(guid) > 0)
                        {
                            UIManager.SetLabelColor(level.GetComponent<UILabel>(), "[FBFFFFFF]");
                            UIManager.SetLabelColor(trans.transform.Find("Star").GetComponent<UILabel>(), "[FBFFFFFF]");
                        }
                        else
                        {
                            UIManager.SetLabel(level.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                        }

                    }
                }
                trans.GetComponent<UIButton>().isEnabled = true;
            }
        }
    }
    /// <summary>
    /// Draws the left card for CurId and records it as LeftSelectId. Only non-fixed talents are
    /// shown, in 8 slots whose missing children are instantiated from the talent prefab. Filled
    /// slots are named after the talent tab id so TalentSkillClick can parse it, and empty slots
    /// show a background with no click handler.
    /// </summary>
    private void UpdateLeftPanel(bool isSelect)
    {
        m_LeftObjModel.gameObject.SetActive(isSelect);
        m_LeftTips.SetActive(!isSelect);
        for (int i = 0; i < m_SkillGridTr.childCount; ++i)
        {
            m_SkillGridTr.GetChild(i).gameObject.SetActive(false);
        }
        // Hiding all slots before returning means a deselected side shows no talents.
        if (!isSelect)
        {
            return;
        }
        UpdateObjModel(m_LeftObjModel, WarPetData.GetWarPetTabIdByGuid((int)CurId));
        LeftSelectId = (int)CurId;
        List<SMDWarPetTalentData> skillList = WarPetData.GetTianFuList(CurId);
        List<SMDWarPetTalentData> realSkillList = new List<SMDWarPetTalentData>();
        for (int i = 0; i < skillList.Count; ++i)
        {
            if (skillList[i].IsFixed == false)
            {
                realSkillList.Add(skillList[i]);
            }
        }
        GameObject tianfuObj = null;
        int count = 0;
        for (int i = 0; i < 8; ++i)
        {
            tianfuObj = null;
            if (count < m_SkillGridTr.childCount)
            {
                tianfuObj = m_SkillGridTr.GetChild(count).gameObject;
            }
            else
            {
                tianfuObj = GameObject.Instantiate(m_TianFuPrefab, m_SkillGridTr) as GameObject;
            }

            if (tianfuObj != null)
            {
                tianfuObj.SetActive(true);
                if (i < realSkillList.Count)
                {
                    tianfuObj.transform.Find("Icon").gameObject.SetActive(true);
                    tianfuObj.transform.Find("bg").gameObject.SetActive(false);
                    tianfuObj.name = realSkillList[i].TalentTabId.ToString();
                    Shark.FB_WarPetTalent data = FB_WarPetTalentProvider.Instance.GetDataById(realSkillList[i].TalentTabId);
                    UIManager.SetSprite(tianfuObj.transform.Find("Icon").GetComponent<UISprite>(), data.Icon);
                    UIEventListener.Get(tianfuObj).onClick = TalentSkillClick;
                }
                else
                {
                    tianfuObj.transform.Find("Icon").gameObject.SetActive(false);
                    tianfuObj.transform.Find("bg").gameObject.SetActive(true);
                    UIEventListener.Get(tianfuObj).onClick = null;
                }

            }
            count++;
        }
        m_SkillGrid.Reposition();
    }
    /// <summary>
    /// Same slot filling as the left panel, but a positive leftId takes talents from that guid
    /// instead of CurId; this is how card-item mode shows the left card's talents while the model
    /// still follows CurId.
    /// </summary>
    private void UpdateRightPanel(bool isSelect,int leftId = -1)
    {
        m_RightTips.SetActive(!isSelect);
        m_RightObjModel.gameObject.SetActive(isSelect);
        for (int i = 0; i < m_SkillGrid_RightTr.childCount; ++i)
        {
            m_SkillGrid_RightTr.GetChild(i).gameObject.SetActive(false);
        }
        if (!isSelect)
        {
            // Deselecting the right side also switches off the card-item mode.
            m_UseCardSelectIcon.SetActive(false);
            return;
        }
        UpdateObjModel(m_RightObjModel, WarPetData.GetWarPetTabIdByGuid(CurId));
        List<SMDWarPetTalentData> skillList = WarPetData.GetTianFuList(CurId);

        if (leftId > 0)
        {
            skillList = WarPetData.GetTianFuList(leftId);
        }
        else
        {
            skillList = WarPetData.GetTianFuList(CurId);
        }
        List<SMDWarPetTalentData> realSkillList = new List<SMDWarPetTalentData>();
        for (int i = 0; i < skillList.Count; ++i)
        {
            if (skillList[i].IsFixed == false)
            {
                realSkillList.Add(skillList[i]);
            }
        }
        GameObject tianfuObj = null;
        int count = 0;
        for (int i = 0; i < 8; ++i)
        {
            tianfuObj = null;
            if (count < m_SkillGrid_RightTr.childCount)
            {
                tianfuObj = m_SkillGrid_RightTr.GetChild(count).gameObject;
            }
            else
            {
                tianfuObj = GameObject.Instantiate(m_TianFuPrefab, m_SkillGrid_RightTr) as GameObject;
            }

            if (tianfuObj != null)
            {
                tianfuObj.SetActive(true);
                if (i < realSkillList.Count)
                {
                    tianfuObj.transform.Find("Icon").gameObject.SetActive(true);
                    tianfuObj.transform.Find("bg").gameObject.SetActive(false);
                    tianfuObj.name = realSkillList[i].TalentTabId.ToString();
                    Shark.FB_WarPetTalent data = FB_WarPetTalentProvider.Instance.GetDataById(realSkillList[i].TalentTabId);
                    UIManager.SetSprite(tianfuObj.transform.Find("Icon").GetComponent<UISprite>(), data.Icon);
                    UIEventListener.Get(tianfuObj).onClick = RightTalentSkillClick;
                }
                else
                {
                    tianfuObj.transform.Find("Icon").gameObject.SetActive(false);
                    tianfuObj.transform.Find("bg").gameObject.SetActive(true);
                    UIEventListener.Get(tianfuObj).onClick = null;
                }
            }
            count++;
        }
        m_SkillGrid_Right.Reposition();
    }
    /// <summary>
    /// Follows the chain base entry, fake object, character model; nothing is shown if the
    /// character model lookup returns null.
    /// </summary>
    private void UpdateObjModel(UIModel model, int curTabId)
    {
        FB_WarPetBase wpb = FB_WarPetBaseProvider.Instance.GetDataById(curTabId);
        Shark.FB_FakeObject fo = FB_FakeObjectProvider.Instance.GetDataById(wpb.FakeObjId);
        Shark.FB_CharModel cm = FB_CharModelProvider.Instance.GetDataById(fo.CharModelId);
        if (cm != null)
        {
            model.ShowUIModel(cm.ResPath, fo.CharModelId,-1,true);
        }
    }
    /// <summary>
    /// Card-item mode toggles only with a left card, no right card and at least one of the item in
    /// the backpack. The right panel then follows the toggle, showing the left card's talents while
    /// the mode is on.
    /// </summary>
    private void UseCardSelectBtnClick()
    {
        if(m_LeftObj == null)
        {
            //并力牌只能把卡牌升阶到与之同名的卡牌，请选择一张左侧卡牌
            MessageTipManager.ShowTips(30008137);
            return;
        }
        if (m_LeftObj != null && m_RightObj != null)
        {
            //进行卡牌升阶后才能使用并力牌
            MessageTipManager.ShowTips(30008236);
            return;
        }

        if(GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(109200003) == 0)
        {
            //您没有并力牌
            MessageTipManager.ShowTips(30008138);
            return;
        }

        m_UseCardSelectIcon.SetActive(!m_UseCardSelectIcon.activeSelf);
        UpdateRightPanel(m_UseCardSelectIcon.activeSelf, LeftSelectId);
    }
    /// <summary>
    /// The tip is placed 230 units right of the slot in UI root space; the right panel's handler
    /// places it 230 units left, so tips open toward the screen centre.
    /// </summary>
    private void TalentSkillClick(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
        int id = -1;
        if (int.TryParse(go.name, out id))
        {
            Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            pos.x = pos.x + 230f;
            pos.y = pos.y - 70f;
            Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, pos, id);
        }
    }
    private void RightTalentSkillClick(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
        int id = -1;
        if (int.TryParse(go.name, out id))
        {
            Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            pos.x = pos.x - 230f;
            pos.y = pos.y - 70f;
            Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, pos, id);
        }
    }
    /// <summary>
    /// Entries whose names do not parse are ignored. The cache value is id * 100 + 1, so id 12345
    /// is stored as 1234501, which OnPanelOnEnable decodes as type 1 with id 12345.
    /// </summary>
    public void OnCenterSelect(GameObject go)
    {
        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        CurId = id;
        CurSelectId = id;
        UIManager.AddCacheUIInfo(id * 100 + 1);
    }
    /// <summary>
    /// Keeps pets at level 50 or above that are not the pet currently shown by the main player, are
    /// not in the tactical state data, have quality 3 or 4, and have generation 1. The shared list
    /// is cleared and refilled each time.
    /// </summary>
    private List<SMDWarPetData> SortingWarPetItem()
    {
        List<long> StateData = WarPetData.GetWarPetTacticalStateData();
        UnlockWarPetList.Clear();
        for (int i = 0; i < WarPetData.WarPetList.Count; ++i)
        {
            if (WarPetData.WarPetList[i].Level >= 50 &&
                WarPetData.WarPetList[i].Guid != Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId && !StateData.Contains(WarPetData.WarPetList[i].Guid))
            {
                var fb = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.WarPetList[i].TabId);
                if (fb.Quality == 3 || fb.Quality == 4)
                {
                    if (fb.Generation == 1)
                    {
                        UnlockWarPetList.Add(WarPetData.WarPetList[i]);
                    }
                }
            }
        }
        UnlockWarPetList.Sort((SMDWarPetData x, SMDWarPetData y) =>
        {
            return CompareUnlockUnit(x, y);
        });
        return UnlockWarPetList;
    }
    /// <summary>
    /// Orders by level descending, then quality descending, then base ID descending: levels 60 and
    /// 55 give 55 - 60 = -5, so the level-60 pet comes first.
    /// </summary>
    public int CompareUnlockUnit(SMDWarPetData x, SMDWarPetData y)
    {
        FB_WarPetBase wx = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
        FB_WarPetBase wy = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);
        int lvx = WarPetData.GetWarPetLevelByGuid(x.Guid);
        int lvy = WarPetData.GetWarPetLevelByGuid(y.Guid);
        if (lvx != lvy)
        {
            return lvy - lvx;
        }
        else
        {
            if (wx.Quality != wy.Quality)
            {
                return wy.Quality - wx.Quality;
            }
            else
            {
                return wy.ID - wx.ID;
            }
        }
    }
    /// <summary>
    /// Styles an entry as an empty placeholder: it hides the icon, level, star, selection and
    /// border, and shows the add sprite, the add hint and a dictionary caption.
    /// </summary>
    private void ResetLockUnit(Transform trans)
    {
        Transform temp = trans.Find("Name");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("AddSprite");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
        }
        temp = trans.Find("NameLabel");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            UIManager.SetLabel(temp.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(30008013));
            UIManager.SetLabelColor(temp.GetComponent<UILabel>(), "[FBFFFFFF]");
        }
        temp = trans.Find("Level");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("Star");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("Select");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("Boader");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("AddTips");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Fills an entry from the guid's base entry: icon, name coloured by quality, current level and
    /// a quality border. The Level label is set twice, and the level number overwrites the
    /// dictionary text. The return value is always false as shown, and Init counts true results.
    /// </summary>
    private bool ResetUnit(Transform trans, long dataId)
    {
        FB_WarPetBase fb = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(dataId));
        Transform temp = trans.Find("Name");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            UIManager.SetSprite(temp.GetComponent<UISprite>(), fb.ItemIcon);
        }
        temp = trans.Find("AddSprite");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("NameLabel");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            UIManager.SetLabel(temp.GetComponent<UILabel>(), fb.Name);
            UIManager.SetLabelColorByQuality(temp.GetComponent<UILabel>(), fb.Quality);
        }
        temp = trans.Find("Level");
        if (temp != null)
        {
            UIManager.SetLabel(temp.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
            UIManager.SetLabel(temp.GetComponent<UILabel>(), WarPetData.GetWarPetLevelByGuid(dataId).ToString());
        }
        temp = trans.Find("UnLock");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("Select");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        temp = trans.Find("Boader");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            string spriteName = Utils.GetItemQualityContent(fb.Quality);
            UIManager.SetSprite(temp.GetComponent<UISprite>(), spriteName);
        }
        temp = trans.Find("AddTips");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        return false;
    }

    //进化按钮
    private void EvolveBtnClick()
    {
        if (m_UseCardSelectIcon.activeSelf == false)
        {
            if (m_LeftObj == null || m_RightObj == null)
            {
                //部分卡牌为空时不能进化
                MessageTipManager.ShowTips(30008140);
                return;
            }
        }

        int guid1 = -1;
        int guid2 = -1;
        int needCout = 0;
        if (int.TryParse(m_LeftObj.name, out guid1))
        {
            var wpd = WarPetData.GetWarPetUnitByGuid(guid1);
            if(wpd != null)
            {
                needCout += wpd.EquipedList.Count;
            }
        }
        if (m_UseCardSelectIcon.activeSelf == false && int.TryParse(m_RightObj.name, out guid2))
        {
            var wpd = WarPetData.GetWarPetUnitByGuid(guid2);
            if (wpd != null)
            {
                needCout += wpd.EquipedList.Count;
            }
        }
        if(needCout + WarPetData.BagEquipList.Count > 500)
        {
            MessageTipManager.ShowTips(30010051);
            return;
        }

        string mark = StrDictionary.GetClientDictionaryString(10446);
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(30008141), mark, ClickOk);
    }

    /// <summary>
    /// The effect is switched off and on again so that it starts over even if it is still active
    /// from a previous evolve.
    /// </summary>
    private void ClickOk()
    {
        WarPetData.SelectLeftId = 0;
        m_LeftObjModel.gameObject.SetActive(false);
        m_RightObjModel.gameObject.SetActive(false);
        m_SuccessEffect.SetActive(false);
        m_SuccessEffect.SetActive(true);
        m_SuccessEffectMask.SetActive(true);
        AddAndProcessCoroutine(DelayScendMessage());
    }
    /// <summary>
    /// After 1 second the left guid, and the right guid unless in card-item mode, are removed from
    /// local data and sent in TabIdList; card-item mode sets IsUseCard instead. The slot objects
    /// are read after the wait, so they must still hold the chosen cards at that point. The effect
    /// and mask close 2.4 seconds after sending.
    /// </summary>
    private IEnumerator DelayScendMessage()
    {
        yield return new WaitForSeconds(1.0f);
        int guid1 = -1;
        int.TryParse(m_LeftObj.name, out guid1);
        WarPetData.RemoveWarPetData(guid1);
        CG_WarPetEvolutionAsk msg = new CG_WarPetEvolutionAsk();
        msg.TabIdList.Add(guid1);
        if (m_UseCardSelectIcon.activeSelf)
        {
            msg.IsUseCard = true;
        }
        else
        {
            int guid2 = -1;
            int.TryParse(m_RightObj.name, out guid2);
            
            msg.TabIdList.Add(guid2);
            WarPetData.RemoveWarPetData(guid2);
        }
        
        NetworkSystem.Instance.SendMessage(msg);
        yield return new WaitForSeconds(2.4f);
        m_SuccessEffect.SetActive(false);
        m_SuccessEffectMask.SetActive(false);
    }
}
