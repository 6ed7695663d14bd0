/*
 * Drives a war pet catalogue panel with two sides. A scrollable list shows one unit per war pet
 * table row, sorted by quality and then ID. A detail side shows the selected pet's 3D model, name,
 * generation label, four qualification bars, passive skill, fixed and random talents and where to
 * get it. Awake binds widgets by index from the attribute list, then Init builds or reuses the
 * units and the first one is selected. Clicking a unit goes through OnWarPetBtnClick, which sets
 * CurId and redraws the highlight, model and right panel; the quality filter hides units, then
 * reselects through GetSelectId and ReSetScrollViewPos.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Shark;
using Games.GlobeDefine;
using Games.Item;
using Games.FakeObject;
using Battle;
using DataTable;

public class CombatPetHeadBookLogic : ComponentBase
{
    /// <summary>
    /// Filter values for the quality drop-down; the numbers match FB_WarPetBase.Quality, and 0
    /// means no filter. The buttons bound in InitBing pass 0, 6, 5, 4, 3 and 2, so no button picks
    /// WHITE.
    /// </summary>
    enum SelecWarPetType
    {
        ALL = 0,
        WHITE,
        BLUE,
        PURPLE,
        ORANGE,
        RED,
        GOLDEN,
    }

    private UIGrid WarPetUnitList;
    private Transform WarPetUnitListTr;
    private GameObject WarPetUnitPrefab;

    private UIScrollView ScrollView;
    private GameObject DisappearSp;
    private UILabel Name;
    private CombatShow CombatList;
    private UITexture FakeTexture;
    private GameObject MaxLevel;
    private UILabel CurLevel;
    private UILabel NextLevel;

    private GameObject MaxLevelPanel;
    private GameObject UnLockLevel;
    private GameObject UnLockItem;
    private UILabel UnLockLabel;

    private UIButton ShowBtn;
    private UIButton DecomposeBtn;
    private UIButton LevelUpBtn;
    private UIButton UnLockBtn;
    private GameObject UnLockRedPoint;

    private GameObject MaxIcon;

    private GameObject StarEffectPrefab;

    private GameObject WuEffect;

    private UIGrid DecomposeList;

    private UIButton DecomposeOKBtn;

    private CItem DecItem;
    private UILabel m_HaveCount;
    /// <summary>
    /// Count shown against 50 in the owned-count label; Init resets it to 0 before the list is
    /// rebuilt.
    /// </summary>
    private int HaveCount = 0;
    private Transform LevelUpEffectParent;
    private GameObject WarPetUnLockEffectPrefab;
    private Transform WarPetUnLockEffectParent;

    private GameObject DescPanel;

    private int DecAdd = 0;

    /// <summary>
    /// Unit clicked last; while it is null, OnWarPetBtnClick skips the click sound, so the
    /// automatic first selection is silent.
    /// </summary>
    private GameObject lastSelect;

    /// <summary>
    /// Effects restarted on each level-up of the shown pet; null slots are skipped.
    /// </summary>
    private GameObject[] AttrEffectArr = new GameObject[4];

    private bool Disappear = false;
    /// <summary>
    /// Table ID of the pet shown on the right, -1 until OnCenterSelect parses a unit name. Units
    /// are named after this ID, which is how the list, the filter and the selection find each
    /// other.
    /// </summary>
    int CurId = -1;
    int ShowId = -1;
    private int NowSelectID = -1;
    private int NowLevel = -1;
    public FakeObject FakeObj;
    /// <summary>
    /// Unlock count from the last Init; a later Init resets the scroll view only when its own count
    /// differs from this one.
    /// </summary>
    private int m_UnlockCount = 0;
    private int m_CurSelectId = -1;
    private GameObject LevelUpEffect;
    private UILabel m_JieLabel;
    private UILabel m_popListLabel;
    private UIPanel m_popListPanel;
    private UISprite m_popListSign;
    private UISprite m_RaceIcon;
    private UIButton m_DescBtn;
    private AttributeList m_attrlist;
    private GameObject m_RightTweenRoot;
    private GameObject m_LeftTweenRoot;
    private UIButton m_ShowBtn;
    private GameObject m_GetPath;
    private GetPathItem vScript;
    
    private int CurSelectId;

    private UISlider m_Slider1;
    private UISlider m_Slider2;
    private UISlider m_Slider3;
    private UISlider m_Slider4;
    private UILabel m_AttrValue1;
    private UILabel m_AttrValue2;
    private UILabel m_AttrValue3;
    private UILabel m_AttrValue4;
    private GameObject m_SkillUnit01;
    private GameObject m_SkillUnit02;
    private UIGrid m_SkillGrid;
    private Transform m_SkillGridTr;
    private GameObject m_TianFuPrefab;
    private UILabel m_GetPathLabel;
    private GameObject m_GetPathTips;
    private UILabel m_NotGetPathLabel;

    /// <summary>
    /// Read from the player data pool on every access rather than cached in a field.
    /// </summary>
    private WarPetData WarPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }

    /// <summary>
    /// Binding must run first because every later step uses the bound widgets. The fake-object
    /// camera's render texture is put on FakeTexture so the model built in UpdateModel shows in the
    /// UI. Init(true) creates the units and their click handlers before OnEnable selects the first
    /// child.
    /// </summary>
    public override void Awake()
    {
        InitBing();
        Disappear = PlayerPreferenceData.StarSoulHideMaxLevel;
        DisappearSp.SetActive(Disappear);
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_chibang_01", WuEffect, 0, "WuEffect");
        Init(true);
        OnEnable();
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280.0f, 0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200f, 0.3f);
    }
    /// <summary>
    /// Subscribes OnLevelUp until OnDisable, then selects the list's first child; GetChild(0) needs
    /// at least one unit in the list.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_WarPetLevelUp, OnLevelUp);
        OnPanelOnEnable();
        // Clears the RongLian update flag without acting on it here.
        if (WarPetData.UpdateRongLianData)
        {
            WarPetData.UpdateRongLianData = false;
        }
        var tr = WarPetUnitListTr.GetChild(0);
        if (tr.gameObject != null)
        {
            OnWarPetBtnClick(tr.gameObject);
        }
        UIManager.AddCacheUIInfoToUI(585, 6);
    }
    /// <summary>
    /// Unsubscribes the handler and removes the effects that OnLevelUp creates under the
    /// SkillEffect group name.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_WarPetLevelUp, OnLevelUp);
        EffectManager.Instance.RemoveByGroupName("SkillEffect");
    }
    //初始化绑定
    private void InitBing()
    {
        // Widgets come from fixed slots of the attribute list, so reordering slots in the prefab
        // breaks these bindings.
        m_attrlist = this.GetAttrList();
        FakeTexture = m_attrlist.m_lstTexture[0];
        WarPetUnitList = m_attrlist.m_lstGameObj[0].GetComponent<UIGrid>();
        WarPetUnitListTr = WarPetUnitList.transform;
        WarPetUnitPrefab = m_attrlist.m_lstGameObj[1];
        ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_RightTweenRoot = m_attrlist.m_lstGameObj[3];
        DisappearSp = m_attrlist.m_lstGameObj[5];
        Name = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();

        m_LeftTweenRoot = m_attrlist.m_lstGameObj[8];
        WuEffect = m_attrlist.m_lstGameObj[9];
        LevelUpEffectParent = m_attrlist.m_lstGameObj[10].transform;

        m_popListPanel = m_attrlist.m_lstGameObj[12].GetComponent<UIPanel>();
        m_popListPanel.gameObject.SetActive(false);
        m_popListSign = m_attrlist.m_lstGameObj[13].GetComponent<UISprite>();

        m_Slider1 = m_attrlist.m_lstGameObj[15].GetComponent<UISlider>();
        m_Slider2 = m_attrlist.m_lstGameObj[16].GetComponent<UISlider>();
        m_Slider3 = m_attrlist.m_lstGameObj[17].GetComponent<UISlider>();
        m_Slider4 = m_attrlist.m_lstGameObj[18].GetComponent<UISlider>();
        m_SkillUnit01 = m_attrlist.m_lstGameObj[19];
        m_SkillUnit02 = m_attrlist.m_lstGameObj[20];
        m_SkillGrid = m_attrlist.m_lstGameObj[21].GetComponent<UIGrid>();
        m_SkillGridTr = m_SkillGrid.transform;
        m_TianFuPrefab = m_attrlist.m_lstGameObj[22];
        m_GetPathTips = m_attrlist.m_lstGameObj[24];

        m_JieLabel = m_attrlist.m_lstLabel[0];
        m_HaveCount = m_attrlist.m_lstLabel[1];

        m_AttrValue1 = m_attrlist.m_lstLabel[6];
        m_AttrValue2 = m_attrlist.m_lstLabel[7];
        m_AttrValue3 = m_attrlist.m_lstLabel[8];
        m_AttrValue4 = m_attrlist.m_lstLabel[9];

        m_popListLabel = m_attrlist.m_lstLabel[10];
        m_GetPathLabel = m_attrlist.m_lstLabel[11];
        m_NotGetPathLabel = m_attrlist.m_lstLabel[12];
        // Buttons 0 to 5 filter by quality through wrappers that pass 0, 6, 5, 4, 3 and 2 (all,
        // then gold down to blue). Buttons 6 and 8 toggle the drop-down, and button 7 opens the
        // get-path UI.
        m_attrlist.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSelectListClick1));
        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(OnSelectListClick2));
        m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnSelectListClick3));
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnSelectListClick4));
        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnSelectListClick5));
        m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnSelectListClick6));
        m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(OnSelectListClick0));
        m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(GetPathBtnClick));
        m_attrlist.m_lstUIButton[8].onClick.Add(new EventDelegate(OnSelectListClick0));
    }
    public void OnSelectListClick1()
    {
        OnSelectListClick(0);
    }
    public void OnSelectListClick2()
    {
        OnSelectListClick(6);
    }
    public void OnSelectListClick3()
    {
        OnSelectListClick(5);
    }
    public void OnSelectListClick4()
    {
        OnSelectListClick(4);
    }
    public void OnSelectListClick5()
    {
        OnSelectListClick(3);
    }
    public void OnSelectListClick6()
    {
        OnSelectListClick(2);
    }
    /// <summary>
    /// Toggles the drop-down and turns its arrow sprite 180 degrees while it is open. It also
    /// resets the tint of button 1's sprite to white.
    /// </summary>
    public void OnSelectListClick0()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        m_popListPanel.gameObject.SetActive(!m_popListPanel.gameObject.activeSelf);
        m_popListSign.transform.localRotation = m_popListPanel.gameObject.activeSelf ? Quaternion.Euler(0, 0, 180) :Quaternion.Euler(0, 0, 0);
        GetAttrList().m_lstUIButton[1].GetComponent<UISprite>().color = Color.white;
    }
    /// <summary>
    /// Applies a filter, then closes the drop-down and resets the arrow, whatever state they were
    /// in.
    /// </summary>
    private void OnSelectListClick(int index)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        SelectFunction(index);
        m_popListPanel.gameObject.SetActive(false);
        m_popListSign.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
    /// <summary>
    /// Maps the filter index to its dictionary string for the drop-down label; an index outside the
    /// enum leaves strId at -1. After units are hidden, the grid is repositioned so the visible
    /// ones close up, and ChoseBtn picks a unit and scrolls to it again.
    /// </summary>
    private void SelectFunction(int index)
    {
        int strId = -1;
        switch ((SelecWarPetType)index)
        {
            case SelecWarPetType.ALL:
                strId = 2001040;
                break;
            case SelecWarPetType.GOLDEN:
                strId = 2001041;
                break;
            case SelecWarPetType.RED:
                strId = 2001042;
                break;
            case SelecWarPetType.ORANGE:
                strId = 2001043;
                break;
            case SelecWarPetType.PURPLE:
                strId = 2001044;
                break;
            case SelecWarPetType.BLUE:
                strId = 2001045;
                break;
            case SelecWarPetType.WHITE:
                strId = 2001046;
                break;
            default:
                break;
        }
        UIManager.SetLabel(m_popListLabel, StrDictionary.GetClientDictionaryString(strId));
        SetHideAllState(index);
        WarPetUnitList.Reposition();
        ChoseBtn();
    }
    /// <summary>
    /// Opens the configured source only for path rows of type 0, using the first parameter as the
    /// UI to show. A missing path row returns before the cache call at the end.
    /// </summary>
    private void GetPathBtnClick()
    {
        var baseData = FB_WarPetBaseProvider.Instance.GetDataById(CurId);
        if (baseData.GetPathBaseId != -1)
        {
            var data = FB_GetPathBaseProvider.Instance.GetDataById(baseData.GetPathBaseId);
            if (data == null)
            {
                return;
            }
            int type = data.Type;
            if (type == 0)
            {
                UIManager.ShowUI(data.GetParamList(0));                
            }
        }
        UIManager.AddCacheUIInfoToUI(585, 6);
    }
    /// <summary>
    /// Walks the sorted table and reuses unit children by position, creating the prefab only when
    /// the list runs out, so repeated calls don't grow the list. Each unit is renamed to its table
    /// ID, which later code parses back. Click delegates are rebound only when isInit is true, with
    /// the unit itself as the argument.
    /// </summary>
    private void Init(bool isInit = false)
    {
        HaveCount = 0;
        var quaitylist = SortingWarPetItem();
        int index = 0;
        int unLock = 0;
        for (int i = 0; i < quaitylist.Count; i++)
        {
            GameObject single = null;
            if (index < WarPetUnitListTr.childCount)
            {
                single = WarPetUnitListTr.GetChild(index).gameObject;
                single.SetActive(true);
            }
            else
            {
                single = Instantiate(WarPetUnitPrefab, WarPetUnitListTr) as GameObject;
            }
            if (isInit)
            {
                var tween = single.GetComponent<UIButton>();
                // Cleared before adding so a reused unit never carries two handlers.
                tween.onClick.Clear();
                tween.onClick.Add(new EventDelegate(OnWarPetBtnClick, single));
            }
            if (i < quaitylist.Count)
            {
                single.name = quaitylist[i].ID.ToString();
                if (ResetUnit(single.transform, quaitylist[i].ID))
                {
                    unLock++;
                }
            }
            else
            {
                single.name = "LockUnit";
                ResetLockUnit(single.transform);
            }
            index++;
        }
        // Shows HaveCount against a fixed 50 through the format string 30008001.
        UIManager.SetLabel(m_HaveCount, StrDictionary.GetClientDictionaryString(30008001, HaveCount, 50));
        SetSelectItemState();
        SetWarPetStar();
        // On the first build the top unit is selected and the scroll view reset. On rebuilds the
        // view is reset only if the unlock count changed, so a refresh keeps the scroll position.
        if (isInit)
        {
            if (quaitylist.Count > 0)
            {
                OnWarPetBtnClick(WarPetUnitListTr.GetChild(0).gameObject);
            }
            m_UnlockCount = unLock;
            ScrollView.ResetPosition();
        }
        else
        {
            if (m_UnlockCount != unLock)
            {
                m_UnlockCount = unLock;
                ScrollView.ResetPosition();
            }
        }
        WarPetUnitList.Reposition();
    }
    //1 白 2 蓝 3 紫 4 橙 5 红 6 金
    private void SetHideAllState(int quality)
    {
        // Quality 0 shows every child. Otherwise a child stays visible only when its table row's
        // Quality equals the filter: filter 5 shows quality-5 units and hides quality-4 ones.
        // Children whose names aren't numbers keep their current state.
        if (quality == 0)
        {
            for (int i = 0; i < WarPetUnitListTr.childCount; i++)
            {
                WarPetUnitListTr.GetChild(i).gameObject.SetActive(true);
            }
            return;
        }
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            var child = WarPetUnitListTr.GetChild(i);
            int id = -1;
            if (Int32.TryParse(child.name, out id))
            {
                if (quality == FB_WarPetBaseProvider.Instance.GetDataById(id).Quality)
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }
    private void OnPanelOnEnable()
    {
    }

    /// <summary>
    /// Picks a unit through GetSelectId, then scrolls to it and selects it; the default -1 lets
    /// GetSelectId choose.
    /// </summary>
    private void ChoseBtn(int nId = -1)
    {
        long id = GetSelectId(nId);
        ReSetScrollViewPos(id);
    }
    /// <summary>
    /// Starts from the top, then looks for the unit named after the ID; if there is none, nothing
    /// is selected.
    /// </summary>
    private void ReSetScrollViewPos(long id)
    {
        ScrollView.ResetPosition();
        var scrollID = WarPetUnitListTr.Find(id.ToString());
        if (scrollID == null)
        {
            return;
        }
        // Row of the unit in the grid. Rows are laid downward, so localPosition.y is negative: y =
        // -700 with cellHeight 100 gives row 7.
        int index = Mathf.RoundToInt((-scrollID.transform.localPosition.y) / WarPetUnitList.cellHeight);
        int count = 0;
        for (int i = 0; i < WarPetUnitListTr.childCount; ++i)
        {
            if (WarPetUnitListTr.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }
        // Scrolls only for visible units below row 3. If more than three visible rows follow, the
        // unit is placed two rows below the top: row 7 with 100-unit cells gives y 500. Near the
        // end the view is pinned to the last five rows plus 11 units, so 9 visible units give y
        // 411.
        if (index > 3 && scrollID.gameObject.activeSelf)
        {
            Vector3 target = scrollID.transform.localPosition;
            if ((count - index) > 3)
            {
                target.y = (index - 2) * WarPetUnitList.cellHeight;
            }
            else
            {
                target.y = (count - 5) * WarPetUnitList.cellHeight + 11;
            }
            SpringPanel.Begin(ScrollView.gameObject, target, 10);
        }
        // The unit is selected even when no scroll happens or the filter hides it.
        OnWarPetBtnClick(scrollID.gameObject);
    }

    /// <summary>
    /// Scans all children, hidden ones included, and records the first whose parsed ID can level
    /// up; a name that fails to parse gives ID 0. The result is the first positive candidate in
    /// this order: needId, a newly opened ID, that level-up ID, a first ID, then
    /// WarPetData.SelectId. Otherwise it is -1, for which ReSetScrollViewPos finds no unit.
    /// </summary>
    private long GetSelectId(int needId = -1)
    {
        int findNewOpenID = -1;
        int findCanLevelUpId = -1;
        int findFirstId = -1;
        long defaultId = -1;
        int lastId = -1;
        defaultId = WarPetData.SelectId;
        for (int i = 0; i < WarPetUnitListTr.childCount; ++i)
        {
            int id = 0;
            Int32.TryParse(WarPetUnitListTr.GetChild(i).gameObject.name, out id);
            if (WarPetData.GetWarPetLevelByGuid(id) < 0)
            {
            }
            if (findCanLevelUpId < 0)
            {
                if  ( WarPetData.CanWarPetUnitLevelUp(id))
                {
                    findCanLevelUpId = id;
                }
            }
        }
        if (needId > 0)
        {
            return needId;
        }
        else if (findNewOpenID > 0)
        {
            return findNewOpenID;
        }
        else if (findCanLevelUpId > 0)
        {
            return findCanLevelUpId;
        }
        else if (findFirstId > 0)
        {
            return findFirstId;
        }
        else if (defaultId > 0)
        {
            return defaultId;
        }
        else
        {
            return lastId;
        }
    }

    /// <summary>
    /// Reacts only to the pet shown on the right, and only when its level and table row can be
    /// read; CurId is passed as the guid to the level and tab-ID lookups.
    /// </summary>
    private void OnLevelUp(long nId)
    {
        if (CurId != nId)
        {
            return;
        }
        int nLevel = WarPetData.GetWarPetLevelByGuid(CurId);
        if (nLevel < 0)
        {
            return;
        }
        var cData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (cData == null)
        {
            return;
        }
        bool playerEffect = false;
        // The level-up effect plays unless the new level is 1 for an ID other than 1; the sound
        // plays in both cases.
        if (nLevel == 1 && nId != 1)
        {
            playerEffect = true;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(23015);
        if (playerEffect == false)
        {
            // Created in the SkillEffect group so OnDisable can remove it.
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shenpu_03_shengjie", LevelUpEffectParent.gameObject, 0, "SkillEffect", 2000);
        }
        for (int i = 0; i < AttrEffectArr.Length; i++)
        {
            if (AttrEffectArr[i] == null)
            {
                continue;
            }
            // Turning each effect off and then on restarts it from the beginning.
            AttrEffectArr[i].gameObject.SetActive(false);
            AttrEffectArr[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Order matters: OnCenterSelect sets CurId, which SetSelectItemState, UpdateRightPanel and
    /// SetWarPetStar all read. If the name is not a number, CurId keeps its old value and the rest
    /// redraws that pet.
    /// </summary>
    public void OnWarPetBtnClick(GameObject go)
    {
        if (lastSelect != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
        OnCenterSelect(go);
        SetSelectItemState();
        UpdateRightPanel();
        SetWarPetStar();
        lastSelect = go;
    }
    /// <summary>
    /// Hides every talent slot first, so slots left over from a pet with more random talents don't
    /// stay visible.
    /// </summary>
    private void UpdateRightPanel()
    {
        for (int i = 0; i < m_SkillGridTr.childCount; i++)
        {
            m_SkillGridTr.GetChild(i).gameObject.SetActive(false);
        }
        var dara = FB_WarPetBaseProvider.Instance.GetDataById(CurId);
        //成长

        UIManager.SetLabel(m_AttrValue1, dara.GetQualificationsList(0).ToString() + "/" + dara.MaxQualifications);
        UIManager.SetLabel(m_AttrValue2, dara.GetQualificationsList(1).ToString() + "/" + dara.MaxQualifications);
        UIManager.SetLabel(m_AttrValue3, dara.GetQualificationsList(2).ToString() + "/" + dara.MaxQualifications);
        UIManager.SetLabel(m_AttrValue4, dara.GetQualificationsList(3).ToString() + "/" + dara.MaxQualifications);
        // Each bar is the value over MaxQualifications, so 600 of 1000 fills 0.6; the labels above
        // show the same pair as text.
        m_Slider1.value = (float)dara.GetQualificationsList(0) / (float)(dara.MaxQualifications);
        m_Slider2.value = (float)dara.GetQualificationsList(1) / (float)(dara.MaxQualifications);
        m_Slider3.value = (float)dara.GetQualificationsList(2) / (float)(dara.MaxQualifications);
        m_Slider4.value = (float)dara.GetQualificationsList(3) / (float)(dara.MaxQualifications);

        //技能

        var skillBasedata = FB_PassiveSkillBaseProvider.Instance.GetDataById(dara.PassiveSkilId);
        // Skill and talent units are named after their IDs because the click handlers parse the ID
        // back from the name.
        m_SkillUnit01.name = skillBasedata.ID.ToString();
        UIManager.SetSkillIcon(m_SkillUnit01.transform.Find("Icon").GetComponent<UISprite>(), skillBasedata.Icon);
        UIEventListener.Get(m_SkillUnit01).onClick = PassiveSkillClick;
        var talentbasedata = FB_WarPetTalentProvider.Instance.GetDataById(dara.FixedTalent);
        m_SkillUnit02.name = talentbasedata.ID.ToString();
        UIManager.SetSkillIcon(m_SkillUnit02.transform.Find("Icon").GetComponent<UISprite>(), talentbasedata.Icon);
        UIEventListener.Get(m_SkillUnit02).onClick = TalentSkillClick;

        GameObject go = null;
        int talentUnitIndex = 0;
        // Entries of -1 are skipped and take no slot, so talents fill slots from the first one
        // without gaps; slots are reused by position and created only when needed.
        for (int i = 0; i < dara.RandomTalentListLength; i++)
        {
            if (dara.GetRandomTalentList(i) != -1)
            {
                go = null;

                if (talentUnitIndex < m_SkillGridTr.childCount)
                {
                    go = m_SkillGridTr.GetChild(talentUnitIndex).gameObject;
                }
                else
                {
                    go = Instantiate(m_TianFuPrefab, m_SkillGridTr) as GameObject;
                }
                if (go != null)
                {
                    go.name = dara.GetRandomTalentList(i).ToString();
                    go.SetActive(true);
                    var data = FB_WarPetTalentProvider.Instance.GetDataById(dara.GetRandomTalentList(i));
                    UIManager.SetSkillIcon(go.transform.Find("Icon").GetComponent<UISprite>(), data.Icon);
                    UIEventListener.Get(go).onClick = TalentSkillClick;
                }
                talentUnitIndex++;
            }
        }
        m_SkillGrid.Reposition();
        // With a get-path row, the button shows that row's text. Without one, a tip shows the
        // GetPathStrId string and the button's parent is hidden.
        if (dara.GetPathBaseId != -1)
        {
            m_GetPathTips.SetActive(false);
            m_GetPathLabel.gameObject.transform.parent.gameObject.SetActive(true);
            var data = FB_GetPathBaseProvider.Instance.GetDataById(dara.GetPathBaseId);
            UIManager.SetLabel(m_GetPathLabel, data.BtnDesc);
        }
        else
        {
            m_GetPathTips.SetActive(true);
            UIManager.SetLabel(m_NotGetPathLabel, StrDictionary.GetClientDictionaryString(dara.GetPathStrId));
            m_GetPathLabel.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the passive-skill tip for the ID in the unit's name; names that don't parse show
    /// nothing. The position is converted into the UI root's local space and shifted 230 left and
    /// 70 down.
    /// </summary>
    private void PassiveSkillClick(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        int id = -1;
        if (Int32.TryParse(go.name, out id))
        {
            var pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            pos.x = pos.x - 230;
            pos.y = pos.y - 70;
            Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetPassiveSkill, pos, id);
        }
    }
    /// <summary>
    /// Works like PassiveSkillClick but for talents, with the tip shifted 70 up instead of down.
    /// </summary>
    private void TalentSkillClick(GameObject go)
    {
        GameManager.Instance.SoundManager.PlaySoundEffect(22021);
        int id = -1;
        if (Int32.TryParse(go.name, out id))
        {
            var pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
            pos.x = pos.x - 230;
            pos.y = pos.y + 70;
            Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, pos, id);
        }
    }

    /// <summary>
    /// Ignores units whose names are not numbers. The cache key is the ID times 100 plus 1, so ID
    /// 12 gives 1201.
    /// </summary>
    public void OnCenterSelect(GameObject go)
    {
        int newId = -1; ;
        if (!Int32.TryParse(go.name, out newId))
        {
            return;
        }

        CurId = newId;
        UpdateModel();
        m_CurSelectId = newId;
        UIManager.AddCacheUIInfo(newId * 100 + 1);
    }

    /// <summary>
    /// Sorts the list returned by ListData in place with CompareWarPetUnit, so the same list object
    /// comes back reordered.
    /// </summary>
    private List<FB_WarPetBase> SortingWarPetItem()
    {
        List<FB_WarPetBase> temp = FB_WarPetBaseProvider.Instance.ListData;

        temp.Sort((x, y) =>
        {
            return CompareWarPetUnit(x, y);
        });

        return temp;
    }
    /// <summary>
    /// Orders by quality descending, then ID descending. Comparing a quality-3 row with a quality-5
    /// row gives 5 - 3 = 2, which puts the quality-5 row first; for equal quality, ID 9 comes
    /// before ID 7.
    /// </summary>
    public int CompareWarPetUnit(FB_WarPetBase tab1, FB_WarPetBase tab2)
    {
        if (tab1.Quality != tab2.Quality)
        {
            return tab2.Quality - tab1.Quality;
        }
        return tab2.ID - tab1.ID;
    }

    /// <summary>
    /// Highlights the unit named CurId and resets the others. Units with a positive level get dark
    /// or light Level and Star colours; the rest get a text in Level instead, 2001059 for the
    /// selected unit and 2001051 otherwise. The button of every numeric unit is enabled again.
    /// </summary>
    private void SetSelectItemState()
    {
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            var go = WarPetUnitListTr.GetChild(i);
            int wid = -1;
            if (Int32.TryParse(go.name, out wid))
            {
                if (wid == CurId)
                {
                    var tr = go.transform.Find("Level");
                    if (tr!=null)
                    {
                        if (WarPetData.GetWarPetLevelByGuid(wid) > 0)
                        {
                            UIManager.SetLabelColor(tr.GetComponent<UILabel>(), "[2d303cff]");
                            UIManager.SetLabelColor(go.transform.Find("Star").GetComponent<UILabel>(), "[2d303cff]");
                        }
                        else
                        {
                            UIManager.SetLabel(tr.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001059));
                        }
                    }
                    tr = go.transform.Find("MaxLevel");
                    if (tr != null)
                    {
                            UIManager.SetLabelColor(tr.GetComponent<UILabel>(), "[2d303cff]");
                    }
                    UIManager.SetSprite(go.transform.Find("Bg").GetComponent<UISprite>(), "public_left_tab_select");
                }
                else
                {
                    var tr = go.transform.Find("Level");
                    if (tr!=null)
                    {
                        if (WarPetData.GetWarPetLevelByGuid(wid) > 0)
                        {
                            UIManager.SetLabelColor(tr.GetComponent<UILabel>(), "[FBFFFFFF]");
                            UIManager.SetLabelColor(go.transform.Find("Star").GetComponent<UILabel>(), "[FBFFFFFF]");
                        }
                        else
                        {
                            UIManager.SetLabel(tr.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                        }
                    }
                    UIManager.SetSprite(go.transform.Find("Bg").GetComponent<UISprite>(), "ach_bg_2");
                }
                go.GetComponent<UIButton>().isEnabled = true;
            }
        }
    }

    /// <summary>
    /// Turns a unit into a placeholder: icon, level, star, selection and border are hidden, the add
    /// marker and tips are shown, and the name label gets string 30008013. Any missing child is
    /// skipped.
    /// </summary>
    private void ResetLockUnit(Transform trans)
    {
        var temp = trans.Find("Name");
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
    /// Fills a unit from its table row: icon, a name coloured by quality and a border sprite for
    /// the quality, with level, selection and add markers hidden. Init counts the unit as unlocked
    /// when this returns true; this body returns false.
    /// </summary>
    private bool ResetUnit(Transform trans, int dataId)
    {
        var commonBase = FB_WarPetBaseProvider.Instance.GetDataById(dataId);
        var temp = trans.Find("Name");
        if (temp != null)
        {
            temp.gameObject.SetActive(true);
            UIManager.SetSprite(temp.GetComponent<UISprite>(), commonBase.ItemIcon);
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
            UIManager.SetLabel(temp.GetComponent<UILabel>(), commonBase.Name);
            UIManager.SetLabelColorByQuality(temp.GetComponent<UILabel>(), commonBase.Quality);
        }
        temp = trans.Find("Level");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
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
            string iconName = Utils.GetItemQualityContent(commonBase.Quality);
            UIManager.SetSprite(temp.GetComponent<UISprite>(), iconName);
        }
        temp = trans.Find("AddTips");
        if (temp != null)
        {
            temp.gameObject.SetActive(false);
        }
        return false;
    }

    /// <summary>
    /// Rebuilds the fake object only when there is none or its ID differs from the row's FakeObjId,
    /// so selecting a pet with the same model keeps the current model and its animation.
    /// </summary>
    private void UpdateModel()
    {
        var warPetBase = FB_WarPetBaseProvider.Instance.GetDataById(CurId);
        if (warPetBase == null)
        {
            return;
        }
        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != warPetBase.FakeObjId)
        {
            FakeObj.initFakeObject(warPetBase.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans,
                                GameDefine_Globe.EFakeObjType.MainPlayer);
            FakeObj.PlayLeisureAnim(true);
        }
        UIManager.SetLabel(Name, warPetBase.Name);
    }

    /// <summary>
    /// Skipped until something is selected. Generation 2 shows string 30008018, and any other
    /// generation shows 30008017.
    /// </summary>
    private void SetWarPetStar()
    {
        if (CurId < 0)
        {
            return;
        }
        var warPetBase = FB_WarPetBaseProvider.Instance.GetDataById(CurId);
        UIManager.SetLabel(m_JieLabel, StrDictionary.GetClientDictionaryString(warPetBase.Generation == 2 ? 30008018 : 30008017));
    }
}
