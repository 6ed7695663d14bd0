/*
 * Drives the war pet level-up panel: a scrollable left list of the player's war pets, a right side
 * with the selected pet's model, stats, stars, combat value and level-up cost, and two pop-ups,
 * one to release a pet and one to pick a new pet to compose. Awake binds every widget by index
 * from the AttributeList and then runs OnEnable, which registers event handlers and calls
 * Init(true) to build the list and select a pet. The selection is held in CurId, a pet guid, and
 * is copied into WarPetData.SelectLeftId so that reopening the panel selects the same pet; most
 * refresh methods read CurId and stop early while it is -1. Button handlers send network messages,
 * and the events registered in OnEnable (level-up, gold amount, added or shown pet, red points)
 * re-run Init and the right-side refreshes. Per-level table rows are looked up with the key table
 * id * 1000 + level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Asset;
using Common.Utils;
using Games;
using Games.FakeObject;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using Games.Mission;
using Games.WarPet;
using Shark;
using UnityEngine;
using Object = UnityEngine.Object;

public class CombatPetLevelUpLogic : ComponentBase
{
    /// <summary>
    /// When true at the time Init(true) runs, the pet list pop-up opens on its own right after the
    /// first selection; OnDisable clears it, so it only affects a single opening.
    /// </summary>
    public static bool ShowUnLockWarPet;
    private UIGrid WarPetUnitList;
    private Transform WarPetUnitListTr;
    private GameObject WarPetUnitPrefab;
    private UIScrollView ScrollView;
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
    private GameObject LevelUpRedPoint;
    private UIButton UnLockBtn;
    private GameObject MaxIcon;
    private GameObject StarEffectPrefab;
    private UIButton m_XiuXiBtn;
    private UIButton m_ShangZhenBtn;
    private GameObject WuEffect;
    private GameObject AttrEffectRoot;
    /// <summary>
    /// Tracks how many rows Init found with an owned pet (level 0 or above); ResetUnit increments
    /// it, and it is shown against the fixed capacity of 50.
    /// </summary>
    private CItem DecItem;
    private UILabel m_HaveCount;
    private Transform LevelUpEffectParent;
    private GameObject WarPetUnLockEffectPrefab;
    private Transform WarPetUnLockEffectParent;
    private GameObject DescPanel;
    private GameObject AttrEffectPrefab;
    private int HaveCount;
    public Games.FakeObject.FakeObject FakeObj = new Games.FakeObject.FakeObject(); // its Awake runs as the window attaches it, before the window hands on its own (as CombatPetSkillLogic)
    private int DecAdd;
    private GameObject lastSelect;
    private int NowSelectID;
    private int NowLevel;
    private int m_UnlockCount;
    private GameObject LevelUpEffect;
    private UILabel m_popListLabel;
    private UIPanel m_popListPanel;
    private UISprite m_popListSign;
    private UISprite m_RaceIcon;
    private UIButton m_DescBtn;
    private AttributeList m_attrlist;
    private GameObject AttrRoot;
    private GameObject m_RightTweenRoot;
    private GameObject m_LeftTweenRoot;
    private UIButton m_ShowBtn;
    private UIButton m_ShowBtn2;
    private GameObject m_GetPath;
    private GetPathItem vScript;
    private GameObject m_SelectWarPetObj;
    private GameObject m_WarPetListPanel;
    private UIGrid m_WarPetGrid;
    private Transform m_WarPetGridTr;
    private GameObject m_WarPetUnit;
    private GameObject m_FangShengUnit;
    /// <summary>
    /// Table id picked in the compose list pop-up; AlreadySelectDescPanelBtnClick sends it and then
    /// sets it back to 0.
    /// </summary>
    private int CurSelectId;
    private UILabel m_FangShengName;
    private UILabel m_FangShengValue;
    private UILabel m_LevelUpNeedGold;
    private GameObject m_LevelUpNeedObj;
    private GameObject m_NotCanLevelUpBtn;
    /// <summary>
    /// When false while a pet is shown, UpdateBtn swaps which of the two deploy/rest buttons is
    /// visible; Awake, Init and ShangZhenBtnClick set it to true whenever the player has a shown
    /// pet, and XiuXiBtnClick sets it to false.
    /// </summary>
    private bool bShangZhen;
    private GameObject m_DecomposesRedPoint;
    private GameObject m_StarRoot;
    private Transform m_StarRootTr;
    private UILabel m_JieLabel;
    /// <summary>
    /// List index of the selected pet as of the last click; DelayResetPos only moves the scroll
    /// view when the index after a level-up differs from it.
    /// </summary>
    private int firstIndex;
    private int index;
    private int lastSelectId;
    /// <summary>
    /// Active quality filter (0 means all); Init reapplies it through SetHideAllState after every
    /// rebuild so a refresh keeps the filter.
    /// </summary>
    private int CurrentIndex;

    /// <summary>
    /// Five effect anchors and their effect instances, filled in by InitStarEffect; the two arrays
    /// are index-aligned and must stay the same length, because HideStarEffect loops over one and
    /// writes to the other.
    /// </summary>
    private Transform[] AttrEffectParentArr = new Transform[5];
    private GameObject[] AttrEffectArr = new GameObject[5];
    private Transform[] AttrEffectParent = new Transform[2];
    /// <summary>
    /// Guid of the selected pet, or -1 before any row has been clicked; it is set only from a row's
    /// name in OnCenterSelect.
    /// </summary>
    private int CurId = -1;
    private int ShowId = -1;
    /// <summary>
    /// Slots 0-3 hold attribute values and slot 4 holds the level; InitBing fills one slot per
    /// child of AttrRoot, so AttrRoot must not have more than five children.
    /// </summary>
    private UILabel[] m_WarPetAttrValueList = new UILabel[5];
    private UILabel[] m_WarPetNextAttrValueList = new UILabel[5];
    private GameObject[] m_WarPetNextAttrObjList = new GameObject[5];
    /// <summary>
    /// Rebuilt by SortingWarPetItem on each Init and returned into WarPetList, so both fields refer
    /// to the same list object afterwards.
    /// </summary>
    private List<SMDWarPetData> UnlockWarPetList = new List<SMDWarPetData>();
    private List<FB_WarPetBase> m_CurUnlockList = new List<FB_WarPetBase>();
    private List<FB_WarPetBase> m_UnlockList = new List<FB_WarPetBase>();
    private int m_CurSelectId = -1;
    /// <summary>
    /// Display order of the left list; row i of WarPetUnitListTr shows WarPetList[i], and GetIndex
    /// uses it to turn a guid back into a row index for scrolling.
    /// </summary>
    private List<SMDWarPetData> WarPetList = new List<SMDWarPetData>();

    /// <summary>
    /// Read through on every access instead of cached, so it always reflects the current player
    /// data pool.
    /// </summary>
    private WarPetData WarPetData {
        get { return GameManager.gameManager.PlayerDataPool.WarPetData; }
    }

    /// <summary>
    /// Values 1-6 are compared directly with FB_WarPetBase.Quality in SetHideAllState, so each
    /// value has to match its quality number in the table; ALL (0) turns the filter off.
    /// </summary>
    private enum SelectWarPetType
    {
        ALL = 0,
        WHITE = 1,
        BLUE = 2,
        PURPLE = 3,
        ORANGE = 4,
        RED = 5,
        GOLDEN = 6,
    }

    /// <summary>
    /// InitBing must run first, because InitStarEffect and the effect creation below use
    /// AttrEffectRoot, AttrEffectPrefab and WuEffect, which it assigns. OnEnable is called directly
    /// here, so the event registration and the first Init(true) happen during Awake.
    /// </summary>
    public override void Awake() {
        InitBing();
        if (Singleton<ObjManager>.Instance.MainPlayer.ShowWarPetId > 0)
        {
            bShangZhen = true;
        }
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        InitStarEffect();
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_chibang_01", WuEffect, 0, "WuEffect", -1, null, false);
        OnEnable();
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280f, 0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200f, 0.3f);
    }

    /// <summary>
    /// Init(true) rebuilds the list, wires the row buttons and selects a pet (SelectLeftId, else
    /// the first row) before UpdateModel reads CurId. The rong-lian flag is cleared after the red
    /// points are refreshed, so that refresh only runs once per change of that data.
    /// </summary>
    public override void OnEnable() {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowWarPet, new Action(OnSelect));
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AddWarPet, new Action<bool>(Init));
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_WarPetLevelUp, new Action<long>(OnLevelUp));
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_WarPetLevelUpGold, new Action<long>(SetWarPetLevelUpGold));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpDateDecomposesRedPoint, new Action(SetDecomposesRedPoint));
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckLevelUpRedPoint, new Action(CheckLevelUpRedPoint));
        Init(true);
        OnPanelOnEnable();
        UpdateModel();
        if (WarPetData.UpdateRongLianData)
        {
            UpdateRedPoint();
            UpdateBtnRedPoint();
            WarPetData.UpdateRongLianData = false;
        }
        UIManager.AddCacheUIInfoToUI(585, 0);
    }

    /// <summary>
    /// The handlers below are passed as new delegates; C# delegates over the same instance method
    /// compare equal to the ones passed in OnEnable. Resetting ShowUnLockWarPet here keeps the list
    /// pop-up from reopening on the next opening.
    /// </summary>
    public override void OnDisable() {
        ShowUnLockWarPet = false;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowWarPet, new Action(OnSelect));
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AddWarPet, new Action<bool>(Init));
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_WarPetLevelUp, new Action<long>(OnLevelUp));
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_WarPetLevelUpGold, new Action<long>(SetWarPetLevelUpGold));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpDateDecomposesRedPoint, new Action(SetDecomposesRedPoint));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckLevelUpRedPoint, new Action(CheckLevelUpRedPoint));
        HideStarEffect();
        // Removes the level-up effects that OnLevelUp creates under the "SkillEffect" group name.
        EffectManager.Instance.RemoveByGroupName("SkillEffect");
        if (lastSelect != null)
        {
            // Returns the last clicked row to the unselected background so it does not look
            // selected when the panel reopens.
            lastSelect.transform.Find("Bg").gameObject.GetComponent<UISprite>().spriteName = "ach_bg_2";
        }
    }

    /// <summary>
    /// Needs InitStarEffect to have filled AttrEffectArr; the loop bound comes from the parent
    /// array, which has the same fixed length.
    /// </summary>
    private void HideStarEffect() {
        for (int i = 0; i < AttrEffectParentArr.Length; i++)
        {
            AttrEffectArr[i].SetActive(false);
        }
    }

    /// <summary>
    /// Uses the first five children of AttrEffectRoot as anchors, so the root needs at least five
    /// children; each anchor gets its own hidden copy of the prefab, which OnLevelUp later
    /// restarts.
    /// </summary>
    private void InitStarEffect() {
        Transform root = AttrEffectRoot.transform;
        for (int i = 0; i < AttrEffectParentArr.Length; i++)
        {
            AttrEffectParentArr[i] = root.GetChild(i);
            AttrEffectArr[i] = Object.Instantiate(AttrEffectPrefab, AttrEffectParentArr[i]);
            AttrEffectArr[i].SetActive(false);
        }
    }

    /// <summary>
    /// Every widget comes from a fixed index in the AttributeList's lists, so these indices have to
    /// match the prefab's list layout. Buttons 3 and 7 both toggle the filter pop-up, 1 and 21 both
    /// close the release panel, and 17 and 20 both close the pet list pop-up.
    /// </summary>
    private void InitBing() {
        m_attrlist = GetAttrList();
        FakeTexture = m_attrlist.m_lstTexture[0];
        WarPetUnitList = m_attrlist.m_lstGameObj[0].GetComponent<UIGrid>();
        WarPetUnitListTr = WarPetUnitList.transform;
        WarPetUnitPrefab = m_attrlist.m_lstGameObj[1];
        ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_RightTweenRoot = m_attrlist.m_lstGameObj[3];
        Name = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();
        // Instantiates the combat display template (object 47) under its holder (object 7) and
        // makes sure it has a CombatShow component.
        GameObject combatObj = NGUITools.AddChild(m_attrlist.m_lstGameObj[7], m_attrlist.m_lstGameObj[47], false);
        CombatList = this.CheckAndAddComp<CombatShow>(combatObj, true, null);
        m_LeftTweenRoot = m_attrlist.m_lstGameObj[8];
        MaxLevel = m_attrlist.m_lstGameObj[9];
        CurLevel = m_attrlist.m_lstGameObj[11].GetComponent<UILabel>();
        NextLevel = m_attrlist.m_lstGameObj[12].GetComponent<UILabel>();
        m_NotCanLevelUpBtn = m_attrlist.m_lstGameObj[23];
        m_WarPetListPanel = m_attrlist.m_lstGameObj[24];
        m_WarPetGrid = m_attrlist.m_lstGameObj[25].GetComponent<UIGrid>();
        m_WarPetGridTr = m_WarPetGrid.transform;
        m_WarPetUnit = m_attrlist.m_lstGameObj[26];
        m_FangShengUnit = m_attrlist.m_lstGameObj[27];
        m_DecomposesRedPoint = m_attrlist.m_lstGameObj[28];
        m_LevelUpNeedObj = m_attrlist.m_lstGameObj[29];
        LevelUpRedPoint = m_attrlist.m_lstGameObj[30];
        LevelUpEffectParent = m_attrlist.m_lstGameObj[38].transform;
        DescPanel = m_attrlist.m_lstGameObj[40];
        AttrEffectPrefab = m_attrlist.m_lstGameObj[41];
        AttrEffectParent[0] = m_attrlist.m_lstGameObj[42].transform;
        AttrEffectParent[1] = m_attrlist.m_lstGameObj[43].transform;
        m_popListLabel = m_attrlist.m_lstGameObj[44].GetComponent<UILabel>();
        m_popListPanel = m_attrlist.m_lstGameObj[45].GetComponent<UIPanel>();
        m_popListPanel.gameObject.SetActive(false);
        m_popListSign = m_attrlist.m_lstGameObj[46].GetComponent<UISprite>();
        AttrRoot = m_attrlist.m_lstGameObj[49];
        MaxIcon = m_attrlist.m_lstGameObj[51];
        AttrEffectRoot = m_attrlist.m_lstGameObj[54];
        WuEffect = m_attrlist.m_lstGameObj[56];
        m_GetPath = m_attrlist.m_lstGameObj[57];
        m_StarRoot = m_attrlist.m_lstGameObj[59];
        m_StarRootTr = m_StarRoot.transform;
        m_HaveCount = m_attrlist.m_lstLabel[1];
        m_JieLabel = m_attrlist.m_lstLabel[2];
        UnLockLabel = m_attrlist.m_lstLabel[5];
        UnLockLabel.text = StrDictionary.GetClientDictionaryString(11831, Array.Empty<object>());
        m_FangShengName = m_attrlist.m_lstLabel[6];
        m_FangShengValue = m_attrlist.m_lstLabel[7];
        m_LevelUpNeedGold = m_attrlist.m_lstLabel[8];
        m_DescBtn = m_attrlist.m_lstUIButton[0];
        m_ShangZhenBtn = m_attrlist.m_lstUIButton[24];
        m_XiuXiBtn = m_attrlist.m_lstUIButton[25];
        m_DescBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnShowDescPanelBtnClick)));
        m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnCloseDescPanelBtnClick)));
        m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick0)));
        m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick1)));
        m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick2)));
        m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick3)));
        m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick0)));
        m_attrlist.m_lstUIButton[14].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick4)));
        m_attrlist.m_lstUIButton[15].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick5)));
        m_attrlist.m_lstUIButton[16].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnSelectListClick6)));
        m_attrlist.m_lstUIButton[17].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickCloseWarPetPanel)));
        m_attrlist.m_lstUIButton[20].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnCloseWarPetListPanel)));
        m_attrlist.m_lstUIButton[21].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnCloseDescPanelBtnClick)));
        m_attrlist.m_lstUIButton[22].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnFangShengBtnClick)));
        m_attrlist.m_lstUIButton[23].onClick.Add(new EventDelegate(new EventDelegate.Callback(AlreadySelectDescPanelBtnClick)));
        LevelUpBtn = m_attrlist.m_lstUIButton[10];
        LevelUpBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnLevelUpBtnClick)));
        UnLockBtn = m_attrlist.m_lstUIButton[11];
        UnLockBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnUnLockBtnClick)));
        m_ShowBtn = m_attrlist.m_lstUIButton[18].GetComponent<UIButton>();
        m_ShowBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(OnShow2BtnClick)));
        m_ShangZhenBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(ShangZhenBtnClick)));
        m_XiuXiBtn.onClick.Add(new EventDelegate(new EventDelegate.Callback(XiuXiBtnClick)));
        Transform attrRootTr = AttrRoot.transform;
        // Each child of AttrRoot is one stat row: child 0 shows the current value and child 1
        // shows the next-level value, and child 1 is also the object that gets hidden when there
        // is no next level.
        for (int i = 0; i < attrRootTr.childCount; i++)
        {
            Transform attr = attrRootTr.GetChild(i);
            m_WarPetAttrValueList[i] = attr.GetChild(0).GetComponent<UILabel>();
            m_WarPetNextAttrValueList[i] = attr.GetChild(1).GetComponent<UILabel>();
            m_WarPetNextAttrObjList[i] = attr.GetChild(1).gameObject;
        }
        m_WarPetListPanel.SetActive(false);
    }

    private void OnPanelOnEnable() {
        UIManager.GetCacheUIInfo();
    }

    /// <summary>
    /// Handles the gold-amount event, where value is the player's current level-up gold. The
    /// required amount comes from the next level's row, for example table id 12 at level 7 gives
    /// key 12 * 1000 + 7 + 1 = 12008.
    /// </summary>
    private void SetWarPetLevelUpGold(long value) {
        if (CurId < 0)
        {
            return;
        }
        // Level -1 means the pet is not owned or not unlocked, so there is no next-level cost to
        // show.
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        if (level != -1)
        {
            FB_WarPetLevelUp levelUpData = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + level + 1);
            if (levelUpData != null)
            {
                System.Text.StringBuilder builder = MyStrBuilder.Get();
                // NGUI color tags: the whole "have/need" text gets one color when the gold is
                // enough; otherwise only the amount held is colored differently and "[-]" ends
                // that color before the required amount.
                if (value >= levelUpData.PetExp)
                {
                    builder.Append("[DCE3EC]");
                    builder.Append(value);
                    builder.Append("/");
                    builder.Append(levelUpData.PetExp);
                }
                else
                {
                    builder.Append("[FF5D6B]");
                    builder.Append(value);
                    builder.Append("[-]/[DCE3EC]");
                    builder.Append(levelUpData.PetExp);
                }
                string goldText = builder.ToString();
                MyStrBuilder.Recycle(builder);
                UIManager.SetLabel(m_LevelUpNeedGold, goldText);
            }
        }
    }

    /// <summary>
    /// Ignores level-up events for pets other than the one being shown. The level read here is
    /// already the new level, and it decides whether the level-up effect plays and whether the
    /// max-level mark is shown.
    /// </summary>
    private void OnLevelUp(long nId) {
        if (CurId != nId)
        {
            return;
        }
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        if (level < 0)
        {
            return;
        }
        FB_WarPetBase baseData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (baseData == null)
        {
            return;
        }
        bool skipEffect = false;
        // A reported level of 1 (for any guid but 1) skips the level-up effect, while the rest of
        // the refresh still runs.
        if (level == 1 && nId != 1)
        {
            skipEffect = true;
        }
        Init(false);
        UpdateRedPoint();
        UpdateRightPanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(23015, 1f);
        bool isMaxLevel = level >= baseData.MaxLevel;
        if (!skipEffect)
        {
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_dengjitisheng_01_zc", LevelUpEffectParent.gameObject, 0, "SkillEffect", 2000, null, false);
        }
        MaxLevel.SetActive(isMaxLevel);
        // Turning each effect off and back on restarts it, even if it was still playing from an
        // earlier level-up.
        for (int i = 0; i < AttrEffectArr.Length; i++)
        {
            AttrEffectArr[i].SetActive(false);
            AttrEffectArr[i].SetActive(true);
        }
        // The scroll adjustment is deferred to a coroutine instead of being done here, right after
        // Init(false) has rebuilt the list.
        AddAndProcessCoroutine(DelayResetPos());
    }

    /// <summary>
    /// Rows are 100 units apart: for index 3 the clip offset becomes (0, -300) and the panel moves
    /// to y = 300, the two changing in opposite directions, which is NGUI's way of scrolling a
    /// clipped panel. It only scrolls when the index differs from firstIndex and then stores the
    /// new index.
    /// </summary>
    private IEnumerator DelayResetPos() {
        yield return new WaitForSeconds(0.1f);
        int curIndex = GetIndex(WarPetList, CurId);
        if (curIndex != firstIndex)
        {
            ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 100 * -curIndex);
            ScrollView.transform.localPosition = new Vector3(0f, curIndex * 100, 0f);
        }
        firstIndex = curIndex;
    }

    /// <summary>
    /// Handles the shown-pet event: when a pet is out it names that pet in a tip, then rebuilds the
    /// list so the markers and buttons follow the change.
    /// </summary>
    private void OnSelect() {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0)
        {
            FB_WarPetBase baseData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId));
            if (baseData != null)
            {
                MessageTipManager.ShowTips(11955, new object[] { baseData.Name });
            }
        }
        Init(false);
    }

    /// <summary>
    /// The checks run in order and only the first one that fails shows its tip: a pet in the
    /// tactical lineup, the pet currently shown, or the player's last remaining pet cannot open the
    /// release panel.
    /// </summary>
    public void OnShowDescPanelBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (WarPetData.InInTactical(CurId))
        {
            MessageTipManager.ShowTips(30008220, Array.Empty<object>());
            return;
        }
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurId)
        {
            MessageTipManager.ShowTips(30008100, Array.Empty<object>());
            return;
        }
        if (WarPetData.WarPetList.Count <= 1)
        {
            MessageTipManager.ShowTips(30008070, Array.Empty<object>());
            return;
        }
        this.ShowDescPanel();
    }

    public void OnCloseDescPanelBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        this.CloseDescPanel();
    }

    /// <summary>
    /// Pets with quality 4 or higher go through a confirm box whose OK leads to ClickOk; lower
    /// qualities send the release right away. The two conditions exclude each other, so only one
    /// branch runs.
    /// </summary>
    public void OnFangShengBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        FB_WarPetBase baseData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (baseData == null)
        {
            return;
        }
        if (baseData.Quality >= 4)
        {
            string message = StrDictionary.GetClientDictionaryString(1662401, Array.Empty<object>());
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(30008113, Array.Empty<object>()), message, new MessageBoxLogic.OnOKClick(ClickOk), null, NGUIText.Alignment.Left, -1, -1, null, null, null);
        }
        if (baseData.Quality < 4)
        {
            this.SendMsg();
        }
    }

    /// <summary>
    /// Always asks for the second-level password prompt, and sends the release straight away only
    /// while the mission flag Level2PwdVerified is not set.
    /// </summary>
    private void ClickOk() {
        CG_Level2PwdShow pwdMsg = new CG_Level2PwdShow();
        NetworkSystem.Instance.SendMessage(pwdMsg);
        if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.Level2PwdVerified))
        {
            this.SendMsg();
        }
    }

    /// <summary>
    /// Clearing SelectLeftId means the next Init(true) selects the first row (see Init), since the
    /// released guid will no longer be in the list.
    /// </summary>
    private void SendMsg() {
        CG_WarPetRelease releaseMsg = new CG_WarPetRelease();
        releaseMsg.Guid = CurId;
        NetworkSystem.Instance.SendMessage(releaseMsg);
        WarPetData.SelectLeftId = 0;
        this.CloseDescPanel();
    }

    /// <summary>
    /// Only hides the get-path object, and only once the selected pet has a level; nothing in this
    /// class shows it again.
    /// </summary>
    private void UpdateGotPathBtnState() {
        if (CurId < 0)
        {
            return;
        }
        if (WarPetData.GetWarPetLevelByGuid(CurId) != -1)
        {
            m_GetPath.SetActive(false);
        }
    }

    private void CloseDescPanel() {
        if (lastSelect != null)
        {
            UIManager.SetSprite(lastSelect.transform.Find("Bg").GetComponent<UISprite>(), "ach_bg_2", null);
        }
        this.DescPanel.SetActive(false);
    }

    /// <summary>
    /// Rows are told apart by name: "LockUnit" slots open the compose list, and every other row's
    /// name is parsed as a pet guid in OnCenterSelect. The click sound is skipped while lastSelect
    /// is still null. firstIndex is set after the refresh, so DelayResetPos compares against this
    /// click.
    /// </summary>
    public void OnWarPetBtnClick(GameObject go) {
        if (lastSelect != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        }
        if (go.name == "LockUnit")
        {
            this.OnOpenWarPetListPanel();
        }
        else
        {
            this.OnCenterSelect(go);
            this.SetWarPetStar();
            this.SetWarPetAttr();
            this.SetSelectItemState();
            this.UpdateGotPathBtnState();
        }
        this.firstIndex = this.GetIndex(WarPetList, CurId);
        lastSelect = go;
    }

    /// <summary>
    /// The candidate list is rebuilt on every opening, so pets that have just become unlockable
    /// show up; when there are none, only a tip is shown and the pop-up stays closed.
    /// </summary>
    public void OnOpenWarPetListPanel() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        this.SetWarPetUnitList();
        if (this.m_UnlockList.Count == 0)
        {
            MessageTipManager.ShowTips(30008099, Array.Empty<object>());
            return;
        }
        this.InitWarPetListPanel();
    }

    private void OnCloseWarPetListPanel() {
        this.m_WarPetListPanel.SetActive(false);
    }

    private void OnClickCloseWarPetPanel() {
        this.m_WarPetListPanel.SetActive(false);
    }

    /// <summary>
    /// Goes through every row of the war pet base table and keeps those that WarPetData reports as
    /// unlockable, in the table's enumeration order.
    /// </summary>
    private void SetWarPetUnitList() {
        this.m_UnlockList.Clear();
        foreach (KeyValuePair<int, FB_WarPetBase> pair in FB_WarPetBaseProvider.Instance.GetData())
        {
            if (WarPetData.WarPetCanUnLock(pair.Value.ID))
            {
                m_UnlockList.Add(pair.Value);
            }
        }
    }

    /// <summary>
    /// All slots are hidden and deselected before refilling, so no highlight or leftover entry
    /// remains from an earlier opening; m_SelectWarPetObj is reset as well.
    /// </summary>
    private void InitWarPetListPanel() {
        for (int i = 0; i < m_WarPetGridTr.childCount; i++)
        {
            m_WarPetGridTr.GetChild(i).gameObject.SetActive(false);
        }
        ClearAllWarPetButtonSelect();
        m_SelectWarPetObj = null;
        UIAnimationUtil.AddPopUIAnimation(2, m_WarPetListPanel, false, null, null);
        SetWarPetListOrder(m_UnlockList);
    }

    /// <summary>
    /// Sorts a copy, so m_UnlockList keeps its table order, while m_CurUnlockList takes the sorted
    /// order shown in the grid.
    /// </summary>
    private void SetWarPetListOrder(List<FB_WarPetBase> vList) {
        List<FB_WarPetBase> sortedList = new List<FB_WarPetBase>();
        sortedList.AddRange(vList);
        if (sortedList.Count > 0)
        {
            sortedList.Sort((x, y) => WarPetData.CompareUnlockUnit2(x, y));
        }
        m_CurUnlockList.Clear();
        m_CurUnlockList.AddRange(sortedList);
        FillWarPetListInfo(sortedList);
    }

    /// <summary>
    /// The grid always has exactly 15 slots, reused by index and instantiated when there are fewer
    /// children. With 4 candidates, slots 0-3 are named by table ID and filled, and slots 4-14 are
    /// named "-1" and shown with their children hidden; candidates beyond the fifteenth are not
    /// shown.
    /// </summary>
    private void FillWarPetListInfo(List<FB_WarPetBase> vList) {
        int childIndex = 0;
        for (int i = 0; i < 15; i++)
        {
            GameObject unit = null;
            if (childIndex < m_WarPetGridTr.childCount)
            {
                unit = m_WarPetGridTr.GetChild(childIndex).gameObject;
            }
            if (unit == null)
            {
                unit = Object.Instantiate(m_WarPetUnit, m_WarPetGridTr);
            }
            unit.SetActive(true);
            if (i < vList.Count)
            {
                // Only filled slots get the click handler; a blank slot that kept a handler from
                // an earlier fill is named "-1", which OnWarPetUnitBtnClick ignores.
                UIEventListener.Get(unit).onClick = new UIEventListener.VoidDelegate(OnWarPetUnitBtnClick);
                FB_WarPetBase data = vList[i];
                unit.name = data.ID.ToString();
                SetWarPetUnit(unit.transform, data);
            }
            else
            {
                unit.name = "-1";
                SetItemChildHide(unit);
            }
            childIndex++;
        }
        // Any extra children beyond the 15 slots are renamed "-1" so their clicks are ignored;
        // they are still hidden from InitWarPetListPanel.
        for (int i = childIndex; i < m_WarPetGridTr.childCount; i++)
        {
            m_WarPetGridTr.GetChild(i).name = "-1";
        }
        m_WarPetGrid.Reposition();
    }

    private void SetItemChildHide(GameObject go) {
        Transform trans = go.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns on just the icon, quality frame and quality effect, because SetItemChildHide may have
    /// hidden every child of a reused slot.
    /// </summary>
    private void SetWarPetUnit(Transform trans, FB_WarPetBase vData) {
        if (vData == null)
        {
            return;
        }
        trans.gameObject.SetActive(true);
        Transform child = trans.Find("QualityIcon");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetSprite(child.GetComponent<UISprite>(), Utils.GetItemQualityContent(vData.Quality), null);
        }
        child = trans.Find("Icon");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetSprite(child.GetComponent<UISprite>(), vData.ItemIcon, null);
        }
        child = trans.Find("QualityEffect/Common");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            for (int i = 0; i < child.childCount; i++)
            {
                // Exactly one quality effect child is shown, child index Quality - 4: quality 4
                // shows child 0 and quality 5 shows child 1, and qualities below 4 show none.
                child.GetChild(i).gameObject.SetActive(vData.Quality - 4 == i);
            }
        }
    }

    /// <summary>
    /// The slot name is the table ID of the candidate; blank slots ("-1") and names that do not
    /// parse are ignored, so CurSelectId only ever holds a real candidate.
    /// </summary>
    private void OnWarPetUnitBtnClick(GameObject go) {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        if (id < 0)
        {
            return;
        }
        this.CurSelectId = id;
        this.ClearAllWarPetButtonSelect();
        this.SetWarPetButtonSelect(go.transform, true);
    }

    private void ClearAllWarPetButtonSelect() {
        for (int i = 0; i < m_WarPetGridTr.childCount; i++)
        {
            Transform child = m_WarPetGridTr.GetChild(i);
            SetWarPetButtonSelect(child, false);
        }
    }

    /// <summary>
    /// A selected slot has its button disabled, so clicking it again does nothing, and its
    /// SelectIcon is shown; deselecting does the reverse.
    /// </summary>
    private void SetWarPetButtonSelect(Transform trans, bool bSelect) {
        UIButton button = trans.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = !bSelect;
        }
        Transform selectIcon = trans.Find("SelectIcon");
        if (selectIcon != null)
        {
            selectIcon.gameObject.SetActive(bSelect);
        }
    }

    /// <summary>
    /// Sends a compose request for the table id picked in the list pop-up, then resets the pick to
    /// 0 and closes the pop-up.
    /// </summary>
    public void AlreadySelectDescPanelBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        CG_ComposeWarPet composeMsg = new CG_ComposeWarPet();
        composeMsg.TabId = this.CurSelectId;
        NetworkSystem.Instance.SendMessage(composeMsg);
        this.CurSelectId = 0;
        this.m_WarPetListPanel.SetActive(false);
    }

    /// <summary>
    /// Refused while the player is fighting or waiting, and for a pet in the tactical lineup.
    /// bShangZhen is set and the list rebuilt right after sending, without waiting for a reply, so
    /// the buttons switch at once.
    /// </summary>
    public void ShangZhenBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.Fighting || Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.Waiting)
        {
            MessageTipManager.ShowTips(30008096, Array.Empty<object>());
            return;
        }
        if (WarPetData.GetWarPetTacticalStateData().Contains(CurId))
        {
            MessageTipManager.ShowTips(30008219, Array.Empty<object>());
            return;
        }
        bShangZhen = true;
        CG_WarPetGoToWarAndRest warMsg = new CG_WarPetGoToWarAndRest();
        warMsg.Guid = CurId;
        NetworkSystem.Instance.SendMessage(warMsg);
        Init(false);
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// A guid of -1 in the deploy/rest message asks for the shown pet to rest; as with deploying,
    /// this is refused while the player is fighting or waiting.
    /// </summary>
    public void XiuXiBtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.Fighting || Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.Waiting)
        {
            MessageTipManager.ShowTips(30008096, Array.Empty<object>());
            return;
        }
        bShangZhen = false;
        CG_WarPetGoToWarAndRest restMsg = new CG_WarPetGoToWarAndRest();
        restMsg.Guid = -1;
        NetworkSystem.Instance.SendMessage(restMsg);
        AddAndProcessCoroutine(DelayResetPosOfBattle());
    }

    /// <summary>
    /// Same scroll arithmetic as DelayResetPos (100 units per row), but it compares with row 0
    /// instead of firstIndex and waits 0.2 seconds.
    /// </summary>
    private IEnumerator DelayResetPosOfBattle() {
        yield return new WaitForSeconds(0.2f);
        int curIndex = GetIndex(WarPetList, CurId);
        if (curIndex != 0)
        {
            ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 100 * -curIndex);
            ScrollView.transform.localPosition = new Vector3(0f, curIndex * 100, 0f);
        }
    }

    /// <summary>
    /// The row name holds the pet guid; a row whose name does not parse (a "LockUnit" slot) leaves
    /// the selection as it is. The cache entry is the guid * 100 + 1, so guid 57 gives 5701.
    /// </summary>
    public void OnCenterSelect(GameObject go) {
        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        this.CurId = id;
        WarPetData.SelectLeftId = id;
        this.UpdateRightPanel();
        this.UpdateModel();
        this.m_CurSelectId = id;
        UIManager.AddCacheUIInfo(id * 100 + 1);
    }

    public void OnShow2BtnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.ShowUI(593, null, Array.Empty<object>());
    }

    /// <summary>
    /// A pet with stars cannot level beyond the cap that goes with its star count: with 2 stars the
    /// cap is entry 1 of StarLevelList in random-star row 1, and reaching exactly that level shows
    /// a tip and stops.
    /// </summary>
    public void OnLevelUpBtnClick() {
        if (this.CurId < 0)
        {
            return;
        }
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        int starCount = WarPetData.GetWarPetStarCountByGuid(CurId);
        if (starCount > 0)
        {
            int starLevel = FB_WarPetRandomStarProvider.Instance.GetDataById(1).GetStarLevelList(starCount - 1);
            if (level == starLevel)
            {
                MessageTipManager.ShowTips(30008216, Array.Empty<object>());
                return;
            }
        }
        // Not having enough gold only shows a tip; there is no return, so the culture request is
        // still sent for the selected pet.
        FB_WarPetLevelUp levelUpData = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + level + 1);
        if (levelUpData != null && WarPetData.LevelUpdatGold < levelUpData.PetExp)
        {
            MessageTipManager.ShowTips(30008103, Array.Empty<object>());
        }
        CG_WarPetCulture cultureMsg = new CG_WarPetCulture();
        cultureMsg.Guid = CurId;
        NetworkSystem.Instance.SendMessage(cultureMsg);
        this.UpdateBtn();
    }

    public void OnUnLockBtnClick() {
        CG_UnLockStarSoulUnit unlockMsg = new CG_UnLockStarSoulUnit();
        unlockMsg.Id = CurId;
        NetworkSystem.Instance.SendMessage(unlockMsg);
    }

    /// <summary>
    /// Builds the display order: the shown pet first, then the pets in the tactical lineup, then
    /// all the rest, each group sorted by CompareUnlockUnit. For example, with shown A, tactical B
    /// and C, and others D and E, the result is [A, B/C sorted, D/E sorted].
    /// </summary>
    private List<SMDWarPetData> SortingWarPetItem() {
        UnlockWarPetList = new List<SMDWarPetData>();
        SMDWarPetData shownPet = null;
        List<SMDWarPetData> tacticalList = new List<SMDWarPetData>();
        for (int i = 0; i < WarPetData.WarPetList.Count; i++)
        {
            SMDWarPetData pet = WarPetData.WarPetList[i];
            if (pet.Guid == Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId)
            {
                shownPet = pet;
            }
            else if (WarPetData.InInTactical(pet.Guid))
            {
                tacticalList.Add(pet);
            }
            else
            {
                UnlockWarPetList.Add(pet);
            }
        }
        tacticalList.Sort((x, y) => CompareUnlockUnit(x, y));
        UnlockWarPetList.Sort((x, y) => CompareUnlockUnit(x, y));
        // The tactical pets go in at 1.. when a shown pet takes slot 0, and at 0.. otherwise, so
        // in both cases they come before the other pets.
        if (shownPet != null)
        {
            UnlockWarPetList.Insert(0, shownPet);
            for (int i = 0; i < tacticalList.Count; i++)
            {
                UnlockWarPetList.Insert(i + 1, tacticalList[i]);
            }
        }
        else
        {
            for (int i = 0; i < tacticalList.Count; i++)
            {
                UnlockWarPetList.Insert(i, tacticalList[i]);
            }
        }
        return UnlockWarPetList;
    }

    /// <summary>
    /// Sorts in descending order by level, then quality, then table ID: levels 9 and 5 put the
    /// level-9 pet first, and unowned pets (level -1) come last. Both TabIds must have rows in the
    /// base table, since Quality and ID are read without a check.
    /// </summary>
    public int CompareUnlockUnit(SMDWarPetData x, SMDWarPetData y) {
        FB_WarPetBase baseX = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
        FB_WarPetBase baseY = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);
        int levelX = WarPetData.GetWarPetLevelByGuid(x.Guid);
        int levelY = WarPetData.GetWarPetLevelByGuid(y.Guid);
        if (levelX != levelY)
        {
            return levelY - levelX;
        }
        if (baseX.Quality != baseY.Quality)
        {
            return baseY.Quality - baseX.Quality;
        }
        return baseY.ID - baseX.ID;
    }

    /// <summary>
    /// Linear search by guid; a guid that is not found returns 0, the same as the first row, so a
    /// scroll adjustment falls back to the top.
    /// </summary>
    private int GetIndex(List<SMDWarPetData> WarPetList, long curId) {
        for (int i = 0; i < WarPetList.Count; i++)
        {
            if (WarPetList[i].Guid == curId)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Rebuilds all 50 left-list rows from the sorted pet list: rows past the pet count become
    /// "LockUnit" slots, and only the first of those gets the unlock red point. HaveCount is reset
    /// here and counted up again by ResetUnit. The scroll view is reset only on a first build or
    /// when the number of visible rows (those below max level) changes.
    /// </summary>
    private void Init(bool isInit = false) {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0)
        {
            this.bShangZhen = true;
        }
        this.HaveCount = 0;
        this.WarPetList.Clear();
        this.WarPetList = this.SortingWarPetItem();
        int unlockCount = 0;
        bool firstLockUnit = true;
        // The list always has 50 rows, reusing existing children by index, so with more than 50
        // pets the extra pets get no row.
        for (int i = 0; i < 50; i++)
        {
            GameObject unit;
            if (i < WarPetUnitListTr.childCount)
            {
                unit = WarPetUnitListTr.GetChild(i).gameObject;
                unit.SetActive(true);
            }
            else
            {
                unit = Object.Instantiate(WarPetUnitPrefab, WarPetUnitListTr);
            }
            // Clearing before adding keeps a reused row from collecting one more handler on every
            // Init(true); Init(false) leaves the existing handlers in place.
            if (isInit)
            {
                UIButton button = unit.GetComponent<UIButton>();
                button.onClick.Clear();
                button.onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnWarPetBtnClick), unit));
            }
            if (i < WarPetList.Count)
            {
                unit.name = WarPetList[i].Guid.ToString();
                // ResetUnit returns false for max-level pets, which it hides, so unlockCount only
                // counts rows left visible.
                if (ResetUnit(unit.transform, WarPetList[i].TabId, WarPetList[i].Guid))
                {
                    unlockCount++;
                }
            }
            else
            {
                unit.name = "LockUnit";
                ResetLockUnit(unit.transform);
                if (firstLockUnit)
                {
                    SetLockUnitRedPoint(unit.transform);
                    firstLockUnit = false;
                }
                else
                {
                    unit.transform.Find("RedPoint").gameObject.SetActive(false);
                }
            }
        }
        UIManager.SetLabel(this.m_HaveCount, StrDictionary.GetClientDictionaryString(30008001, new object[] { HaveCount, 50 }));
        // Reapplies the quality filter chosen in the pop-up, then refreshes the right-side widgets
        // for CurId, which still refers to the previous selection at this point.
        this.SetHideAllState(this.CurrentIndex);
        this.SetWarPetStar();
        this.SetWarPetAttr();
        this.SetSelectItemState();
        this.UpdateGotPathBtnState();
        if (isInit)
        {
            // Reselects the row whose name matches the saved guid; when SelectLeftId is 0 the
            // first row is clicked, and with no pets that row is a "LockUnit" slot, which opens
            // the compose list.
            if (WarPetData.SelectLeftId != 0)
            {
                for (int i = 0; i < WarPetUnitListTr.childCount; i++)
                {
                    if (WarPetUnitListTr.GetChild(i).name == WarPetData.SelectLeftId.ToString())
                    {
                        OnWarPetBtnClick(WarPetUnitListTr.GetChild(i).gameObject);
                    }
                }
            }
            else
            {
                OnWarPetBtnClick(WarPetUnitListTr.GetChild(0).gameObject);
            }
            if (ShowUnLockWarPet)
            {
                OnOpenWarPetListPanel();
            }
            m_UnlockCount = unlockCount;
            this.ScrollView.ResetPosition();
        }
        else if (m_UnlockCount != unlockCount)
        {
            m_UnlockCount = unlockCount;
            this.ScrollView.ResetPosition();
        }
        this.UpdateBtn();
        WarPetUnitList.Reposition();
        this.lastSelectId = this.CurId;
    }

    /// <summary>
    /// Fills the current and next stat columns for the selected pet. An unowned pet (level -1)
    /// shows its level-1 stats with the next column hidden; otherwise the next column shows level +
    /// 1, and it is hidden again when no next-level row exists, which means max level.
    /// </summary>
    private void SetWarPetAttr() {
        if (CurId < 0)
        {
            return;
        }
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        int showLevel;
        if (level == -1)
        {
            showLevel = 1;
            for (int i = 0; i < m_WarPetNextAttrObjList.Length; i++)
            {
                m_WarPetNextAttrObjList[i].SetActive(false);
            }
        }
        else
        {
            showLevel = level;
            for (int i = 0; i < m_WarPetNextAttrObjList.Length; i++)
            {
                m_WarPetNextAttrObjList[i].SetActive(true);
            }
        }
        // Star bonus: the star-count entry in random-star row 1 gives a value in ten-thousandths;
        // for example 2500 becomes 0.25, and a base attribute of 400 is shown as (int)(400 + 400 *
        // 0.25) = 500. Without stars the multiplier stays 0.
        FB_WarPetRandomStar starData = FB_WarPetRandomStarProvider.Instance.GetDataById(1);
        int starCount = WarPetData.GetWarPetStarCountByGuid(CurId);
        float multiplier = 0f;
        if (starCount > 0)
        {
            for (int i = 0; i < starData.StarListLength; i++)
            {
                if (starData.GetStarList(i) == starCount)
                {
                    multiplier = starData.GetAttributeMultiplierList(i) / 10000f;
                }
            }
        }
        FB_WarPetLevelUp curData = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + showLevel);
        if (curData != null)
        {
            if (starCount > 0)
            {
                // Only attributes 0-3 are filled from the table; slot 4 of the label array holds
                // the level number.
                for (int i = 0; i < 4; i++)
                {
                    float attrValue = curData.GetAttrValList(i);
                    int value = (int)(attrValue + attrValue * multiplier);
                    UIManager.SetLabel(m_WarPetAttrValueList[i], value.ToString());
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    int value = curData.GetAttrValList(i);
                    UIManager.SetLabel(m_WarPetAttrValueList[i], value.ToString());
                }
            }
            m_WarPetAttrValueList[4].text = showLevel.ToString();
        }
        if (level != -1)
        {
            FB_WarPetLevelUp nextData = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + showLevel + 1);
            if (nextData != null)
            {
                if (starCount > 0)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        float attrValue = nextData.GetAttrValList(i);
                        int value = (int)(attrValue + attrValue * multiplier);
                        UIManager.SetLabel(m_WarPetNextAttrValueList[i], value.ToString());
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        int value = nextData.GetAttrValList(i);
                        UIManager.SetLabel(m_WarPetNextAttrValueList[i], value.ToString());
                    }
                }
                m_WarPetNextAttrValueList[4].text = (showLevel + 1).ToString();
                System.Text.StringBuilder builder = MyStrBuilder.Get();
                // The button sprite is only set when the gold is enough; the other branch leaves
                // the sprite as it was. Returning here skips hiding the next column, which is only
                // meant for pets without a next-level row.
                if (WarPetData.LevelUpdatGold >= nextData.PetExp)
                {
                    builder.Append("[DCE3EC]");
                    builder.Append(WarPetData.LevelUpdatGold);
                    builder.Append("/");
                    builder.Append(nextData.PetExp);
                    UIManager.SetSprite(this.LevelUpBtn.GetComponent<UISprite>(), "1_public_Tab_1", null);
                }
                else
                {
                    builder.Append("[FF5D6B]");
                    builder.Append(WarPetData.LevelUpdatGold);
                    builder.Append("[-]/[DCE3EC]");
                    builder.Append(nextData.PetExp);
                }
                string goldText = builder.ToString();
                MyStrBuilder.Recycle(builder);
                UIManager.SetLabel(this.m_LevelUpNeedGold, goldText);
                return;
            }
            m_WarPetNextAttrObjList[0].SetActive(false);
            m_WarPetNextAttrObjList[1].SetActive(false);
            m_WarPetNextAttrObjList[2].SetActive(false);
            m_WarPetNextAttrObjList[3].SetActive(false);
            m_WarPetNextAttrObjList[4].SetActive(false);
        }
    }

    /// <summary>
    /// Restyles every row against CurId; "LockUnit" rows do not parse as a guid and are skipped.
    /// The selected row gets the dark label colors and the selected background, the others get the
    /// light colors and the default background, and unowned pets get a text in place of their
    /// level.
    /// </summary>
    private void SetSelectItemState() {
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            Transform unit = WarPetUnitListTr.GetChild(i);
            int guid = -1;
            if (!int.TryParse(unit.name, out guid))
            {
                continue;
            }
            if (guid == CurId)
            {
                Transform child = unit.Find("Level");
                if (child != null)
                {
                    if (WarPetData.GetWarPetLevelByGuid(guid) > 0)
                    {
                        UIManager.SetLabelColor(child.GetComponent<UILabel>(), "[2d303cff]");
                        UIManager.SetLabelColor(unit.Find("Star").GetComponent<UILabel>(), "[2d303cff]");
                    }
                    else
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001059, Array.Empty<object>()));
                    }
                }
                child = unit.Find("MaxLevel");
                if (child != null)
                {
                    UIManager.SetLabelColor(child.GetComponent<UILabel>(), "[2d303cff]");
                }
                UIManager.SetSprite(unit.Find("Bg").GetComponent<UISprite>(), "public_left_tab_select", null);
            }
            else
            {
                Transform child = unit.Find("Level");
                if (child != null)
                {
                    if (WarPetData.GetWarPetLevelByGuid(guid) > 0)
                    {
                        UIManager.SetLabelColor(child.GetComponent<UILabel>(), "[FBFFFFFF]");
                        UIManager.SetLabelColor(unit.Find("Star").GetComponent<UILabel>(), "[FBFFFFFF]");
                    }
                    else
                    {
                        UIManager.SetLabel(child.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051, Array.Empty<object>()));
                    }
                }
                UIManager.SetSprite(unit.Find("Bg").GetComponent<UISprite>(), "ach_bg_2", null);
            }
            // Re-enables every row's button, which undoes any disabled state on the left list.
            unit.GetComponent<UIButton>().isEnabled = true;
        }
    }

    /// <summary>
    /// Sets a row to its empty-slot look: pet-specific children are hidden and the add icon,
    /// placeholder label and add tip are shown. The RedPoint child is handled by Init.
    /// </summary>
    private void ResetLockUnit(Transform trans) {
        Transform child = trans.Find("Name");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        child = trans.Find("AddSprite");
        if (child != null)
        {
            child.gameObject.SetActive(true);
        }
        child = trans.Find("NameLabel");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetLabel(child.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(30008013, Array.Empty<object>()));
            UIManager.SetLabelColor(child.GetComponent<UILabel>(), "[FBFFFFFF]");
        }
        child = trans.Find("Level");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        child = trans.Find("Star");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        child = trans.Find("Select");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        child = trans.Find("ShangZhen");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        child = trans.Find("Boader");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        child = trans.Find("AddTips");
        if (child != null)
        {
            child.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills a row for one owned or listed pet and returns whether it stays visible: pets at or
    /// above the table's MaxLevel are hidden and not counted, for example MaxLevel 60 and level 60.
    /// baseData must exist, since its fields are read without a check.
    /// </summary>
    private bool ResetUnit(Transform trans, int dataId, long guid) {
        FB_WarPetBase baseData = FB_WarPetBaseProvider.Instance.GetDataById(dataId);
        bool isSelect = IsSelect(guid);
        int level = WarPetData.GetWarPetLevelByGuid(guid);
        bool isLocked = level < 0;
        bool isMaxLevel = level >= baseData.MaxLevel;
        Transform child = trans.Find("Name");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetSprite(child.GetComponent<UISprite>(), baseData.ItemIcon, null);
        }
        child = trans.Find("AddSprite");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        child = trans.Find("NameLabel");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            UIManager.SetLabel(child.GetComponent<UILabel>(), baseData.Name);
            UIManager.SetLabelColorByQuality(child.GetComponent<UILabel>(), baseData.Quality);
        }
        child = trans.Find("Level");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            // Level below 0 means not owned: the row shows a fixed text in place of the level,
            // hides the stars and moves the label, and only owned pets raise HaveCount.
            if (isLocked)
            {
                UIManager.SetLabel(child.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051, Array.Empty<object>()));
                trans.Find("Star").gameObject.SetActive(false);
                child.localPosition = new Vector3(10f, -20f, 0f);
            }
            else
            {
                HaveCount++;
                trans.Find("Star").gameObject.SetActive(true);
                child.localPosition = new Vector3(26f, -22f, 0f);
                UIManager.SetLabel(child.GetComponent<UILabel>(), level.ToString());
            }
        }
        child = trans.Find("UnLock");
        if (child != null)
        {
            child.gameObject.SetActive(isLocked);
        }
        child = trans.Find("Select");
        if (child != null)
        {
            // The deploy marker appears only when WarPetData.SelectId resolves to a base row, the
            // player has a shown pet, bShangZhen is set, and this row's guid is the shown pet.
            if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(WarPetData.SelectId)) != null)
            {
                if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0 && bShangZhen)
                {
                    child.gameObject.SetActive(isSelect);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
        child = trans.Find("ShangZhen");
        if (child != null)
        {
            // This marker shows membership in the tactical lineup, not the shown pet.
            child.gameObject.SetActive(WarPetData.InInTactical(guid));
        }
        child = trans.Find("Boader");
        if (child != null)
        {
            child.gameObject.SetActive(true);
            string qualitySprite = Utils.GetItemQualityContent(baseData.Quality);
            UIManager.SetSprite(child.GetComponent<UISprite>(), qualitySprite, null);
        }
        child = trans.Find("AddTips");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }
        this.SetUnitRedPoint(trans, guid);
        bool visible = !isMaxLevel;
        trans.gameObject.SetActive(visible);
        return visible;
    }

    private void SetUnitRedPoint(Transform trans, long guid) {
        Transform redPoint = trans.Find("RedPoint");
        if (redPoint != null)
        {
            redPoint.gameObject.SetActive(WarPetData.CanWarPetUnitLevelUp(guid));
        }
    }

    private void SetLockUnitRedPoint(Transform trans) {
        Transform redPoint = trans.Find("RedPoint");
        if (redPoint != null)
        {
            redPoint.gameObject.SetActive(WarPetData.CanUnLockWarPet());
        }
    }

    /// <summary>
    /// The 3D model is only rebuilt when the selected pet's model id differs from the loaded one,
    /// so selecting another pet with the same model does not reload it. Returns early when CurId
    /// has no base row, which leaves the previous model and name in place.
    /// </summary>
    private void UpdateModel() {
        FB_WarPetBase baseData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (baseData == null)
        {
            return;
        }
        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != baseData.FakeObjId)
        {
            FakeObj.initFakeObject(baseData.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
            FakeObj.PlayLeisureAnim(true);
        }
        UIManager.SetLabel(Name, baseData.Name);
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        this.MaxLevel.SetActive(level >= baseData.MaxLevel);
    }

    /// <summary>
    /// Combat value is each listed attribute (value -1 means unused) times its power ratio, raised
    /// by the star multiplier, summed together with the combat of every equipped item and then
    /// truncated to long. For example, value 100 with ratio 2.5 and multiplier 0.2 gives 250 + 50 =
    /// 300.
    /// </summary>
    private void UpdateCombatValue() {
        if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId)) == null)
        {
            return;
        }
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        // Unowned or level-0 pets are valued at their level-1 row.
        if (level <= 0)
        {
            level = 1;
        }
        FB_WarPetLevelUp levelUpData = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + level);
        if (levelUpData == null)
        {
            return;
        }
        FB_WarPetRandomStar starData = FB_WarPetRandomStarProvider.Instance.GetDataById(1);
        int starCount = WarPetData.GetWarPetStarCountByGuid(CurId);
        float multiplier = 0f;
        if (starCount > 0)
        {
            for (int i = 0; i < starData.StarListLength; i++)
            {
                if (starData.GetStarList(i) == starCount)
                {
                    multiplier = starData.GetAttributeMultiplierList(i) / 10000f;
                }
            }
        }
        float combat = 0f;
        for (int i = 0; i < levelUpData.AttrValListLength; i++)
        {
            if (levelUpData.GetAttrValList(i) != -1)
            {
                FB_AttrPowerBase powerData = FB_AttrPowerBaseProvider.Instance.GetDataById(levelUpData.GetAttrIdList(i));
                if (powerData != null)
                {
                    if (starCount > 0)
                    {
                        float power = levelUpData.GetAttrValList(i) * powerData.Ratio;
                        power += power * multiplier;
                        combat += power;
                    }
                    else
                    {
                        float power = levelUpData.GetAttrValList(i) * powerData.Ratio;
                        combat += power;
                    }
                }
            }
        }
        SMDWarPetData petData = WarPetData.GetWarPetUnitByGuid(CurId);
        if (petData != null)
        {
            for (int i = 0; i < petData.EquipedList.Count; i++)
            {
                combat += WarPetData.GetEquipCombat(petData.EquipedList[i]);
            }
        }
        this.CombatList.SetCombat((long)combat, false, true, 0);
    }

    /// <summary>
    /// The level labels are only refreshed below max level, since InitLevelUpPanel needs a
    /// next-level row; the buttons and combat value are refreshed either way.
    /// </summary>
    private void UpdateRightPanel() {
        FB_WarPetBase baseData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (baseData == null)
        {
            return;
        }
        if (WarPetData.GetWarPetLevelByGuid(CurId) < baseData.MaxLevel)
        {
            this.InitLevelUpPanel();
        }
        this.UpdateBtn();
        this.UpdateCombatValue();
    }

    private void SetDecomposesRedPoint() {
        this.m_DecomposesRedPoint.SetActive(WarPetData.HasWarPetJingYanDan());
    }

    /// <summary>
    /// Both the current-level and next-level rows must exist, otherwise the labels keep their
    /// previous text.
    /// </summary>
    private void InitLevelUpPanel() {
        if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId)) == null)
        {
            return;
        }
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        if (FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + level) == null)
        {
            return;
        }
        if (FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + level + 1) == null)
        {
            return;
        }
        UIManager.SetLabel(this.CurLevel, StrDictionary.GetClientDictionaryString(1672060, new object[] { level }));
        UIManager.SetLabel(this.NextLevel, StrDictionary.GetClientDictionaryString(1672060, new object[] { level + 1 }));
    }

    /// <summary>
    /// Toggles the quality filter pop-up and turns its arrow 180 degrees while it is open.
    /// </summary>
    public void OnSelectListClick0() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        this.m_popListPanel.gameObject.SetActive(!this.m_popListPanel.gameObject.activeSelf);
        this.m_popListSign.transform.localRotation = this.m_popListPanel.gameObject.activeSelf ? Quaternion.Euler(0f, 0f, 180f) : Quaternion.Euler(0f, 0f, 0f);
        GetAttrList().m_lstUIButton[1].GetComponent<UISprite>().color = Color.white;
    }

    /// <summary>
    /// The pop-up entries map to filter values as follows: entry 1 is ALL (0), 2 is GOLDEN (6), 3
    /// is RED (5), 4 is ORANGE (4), 5 is PURPLE (3) and 6 is BLUE (2); WHITE (1) has no entry here.
    /// </summary>
    public void OnSelectListClick1() {
        this.OnSelectListClick(0);
    }

    public void OnSelectListClick2() {
        this.OnSelectListClick(6);
    }

    public void OnSelectListClick3() {
        this.OnSelectListClick(5);
    }

    public void OnSelectListClick4() {
        this.OnSelectListClick(4);
    }

    public void OnSelectListClick5() {
        this.OnSelectListClick(3);
    }

    public void OnSelectListClick6() {
        this.OnSelectListClick(2);
    }

    /// <summary>
    /// Saves the filter in CurrentIndex so Init keeps applying it after a rebuild, then closes the
    /// pop-up and resets the arrow.
    /// </summary>
    private void OnSelectListClick(int index) {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        this.CurrentIndex = index;
        this.SelectFunction(index);
        this.m_popListPanel.gameObject.SetActive(false);
        this.m_popListSign.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
    }

    /// <summary>
    /// Sets the pop-up's caption to the chosen filter, applies the filter to the rows, and then
    /// repositions the grid and resets the scroll so that the hidden rows leave no gaps.
    /// </summary>
    private void SelectFunction(int index) {
        SelectWarPetType type = (SelectWarPetType)index;
        int strId = -1;
        switch (type)
        {
            case SelectWarPetType.ALL:
                strId = 2001040;
                break;
            case SelectWarPetType.GOLDEN:
                strId = 2001041;
                break;
            case SelectWarPetType.RED:
                strId = 2001042;
                break;
            case SelectWarPetType.ORANGE:
                strId = 2001043;
                break;
            case SelectWarPetType.PURPLE:
                strId = 2001044;
                break;
            case SelectWarPetType.BLUE:
                strId = 2001045;
                break;
            case SelectWarPetType.WHITE:
                strId = 2001046;
                break;
        }
        UIManager.SetLabel(m_popListLabel, StrDictionary.GetClientDictionaryString(strId, Array.Empty<object>()));
        SetHideAllState(index);
        WarPetUnitList.Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// With 0 every row becomes active, including the "LockUnit" slots and any rows ResetUnit hid.
    /// With any other value, pet rows stay active only if their table quality equals the value, and
    /// "LockUnit" rows, whose names do not parse, keep their current state.
    /// </summary>
    private void SetHideAllState(int quality) {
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
            Transform unit = WarPetUnitListTr.GetChild(i);
            int guid = -1;
            if (int.TryParse(unit.name, out guid))
            {
                if (quality == FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(guid)).Quality)
                {
                    unit.gameObject.SetActive(true);
                }
                else
                {
                    unit.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Sets the deploy and rest buttons: normally deploy is offered for a pet that is not shown and
    /// rest for the shown one, but while a pet is shown and bShangZhen is false the two are
    /// swapped. The level-up controls give way to the not-can-level-up object at max level, and the
    /// level-up button only appears for owned pets.
    /// </summary>
    private void UpdateBtn() {
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        bool isLocked = level < 0;
        FB_WarPetBase curData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        FB_WarPetBase showData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId));
        long showId = Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId;
        if (showData != null)
        {
            if (bShangZhen)
            {
                this.m_ShangZhenBtn.gameObject.SetActive(showId != CurId);
                this.m_XiuXiBtn.gameObject.SetActive(showId == CurId);
            }
            else
            {
                this.m_ShangZhenBtn.gameObject.SetActive(showId == CurId);
                this.m_XiuXiBtn.gameObject.SetActive(showId != CurId);
            }
        }
        else
        {
            this.m_ShangZhenBtn.gameObject.SetActive(showId != CurId);
            this.m_XiuXiBtn.gameObject.SetActive(showId == CurId);
        }
        // With no base row for CurId the level-up controls and decompose red point are left as
        // they were.
        if (curData == null)
        {
            return;
        }
        bool isMaxLevel = level >= curData.MaxLevel;
        this.m_NotCanLevelUpBtn.SetActive(false);
        if (isMaxLevel)
        {
            this.m_LevelUpNeedObj.SetActive(false);
            this.LevelUpBtn.gameObject.SetActive(false);
            this.m_NotCanLevelUpBtn.SetActive(true);
            this.UnLockBtn.gameObject.SetActive(false);
        }
        else
        {
            this.m_LevelUpNeedObj.SetActive(true);
            this.LevelUpBtn.gameObject.SetActive(!isLocked);
            this.MaxIcon.SetActive(false);
            if (!isLocked)
            {
                this.LevelUpRedPoint.SetActive(WarPetData.CanWarPetUnitLevelUp(CurId));
            }
            if (!isLocked)
            {
                this.UnLockBtn.gameObject.SetActive(false);
            }
        }
        this.SetDecomposesRedPoint();
    }

    /// <summary>
    /// Refreshes the level-up red point on every pet row; "LockUnit" rows, whose names do not
    /// parse, are skipped.
    /// </summary>
    private void UpdateRedPoint() {
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            Transform unit = WarPetUnitListTr.GetChild(i);
            int guid = -1;
            if (int.TryParse(unit.name, out guid))
            {
                this.SetUnitRedPoint(unit, guid);
            }
        }
    }

    /// <summary>
    /// Unlike UpdateBtn, this reads the max level from the star-soul unit table, keyed by the pet's
    /// table id, and stops when that row is missing or the pet has reached its MaxLevel.
    /// </summary>
    private void UpdateBtnRedPoint() {
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        bool isLocked = level < 0;
        FB_StarSoulUnitBase unitData = FB_StarSoulUnitBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (unitData == null)
        {
            return;
        }
        if (level >= unitData.MaxLevel)
        {
            return;
        }
        if (!isLocked)
        {
            this.LevelUpRedPoint.SetActive(WarPetData.CanWarPetUnitLevelUp(CurId));
        }
    }

    private void CheckLevelUpRedPoint() {
        this.LevelUpRedPoint.SetActive(WarPetData.CanWarPetUnitLevelUp(CurId));
    }

    /// <summary>
    /// Fills the release confirmation: the pet's icon, "Name  Lv.N", and the experience returned.
    /// That value is 60% of the PetExp in level rows 1 through the current level, truncated, plus
    /// ReleaseExp. For example, level 3 with costs 100, 200 and 300 and ReleaseExp 50 gives
    /// (int)(600 * 0.6) + 50 = 410.
    /// </summary>
    private void ShowDescPanel() {
        FB_WarPetBase baseData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (baseData == null)
        {
            return;
        }
        SetWarPetUnit(m_FangShengUnit.transform, baseData);
        int level = WarPetData.GetWarPetLevelByGuid(CurId);
        System.Text.StringBuilder builder = MyStrBuilder.Get();
        builder.Append(baseData.Name);
        builder.Append("  Lv.");
        builder.Append(level);
        string nameText = builder.ToString();
        MyStrBuilder.Recycle(builder);
        UIManager.SetLabel(this.m_FangShengName, nameText);
        int totalExp = 0;
        for (int i = 0; i < level; i++)
        {
            FB_WarPetLevelUp levelUpData = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + i + 1);
            if (levelUpData != null)
            {
                totalExp += levelUpData.PetExp;
            }
        }
        totalExp = (int)(totalExp * 0.6) + baseData.ReleaseExp;
        UIManager.SetLabel(this.m_FangShengValue, totalExp.ToString());
        UIAnimationUtil.AddPopUIAnimation(2, this.DescPanel, false, null, null);
    }

    private bool IsSelect(long id) {
        return Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == id;
    }

    /// <summary>
    /// Eight star slots, each with two children: child 0 marks an earned star and child 1 an empty
    /// one. For 3 stars, slots 0-2 show child 0 and slots 3-7 show child 1. m_StarRoot needs at
    /// least eight children, and a star count above 8 would go past them.
    /// </summary>
    private void SetWarPetStar() {
        if (CurId < 0)
        {
            return;
        }
        int starCount = WarPetData.GetWarPetStarCountByGuid(CurId);
        m_StarRoot.SetActive(starCount > 0);
        UIManager.SetLabel(this.m_JieLabel, StrDictionary.GetClientDictionaryString(starCount > 0 ? 30008018 : 30008017, Array.Empty<object>()));
        for (int i = 0; i < 8; i++)
        {
            Transform star = m_StarRootTr.GetChild(i);
            star.GetChild(0).gameObject.SetActive(false);
            star.GetChild(1).gameObject.SetActive(false);
        }
        // A negative star count leaves all eight slots blank.
        if (starCount < 0)
        {
            return;
        }
        for (int i = 0; i < starCount; i++)
        {
            m_StarRootTr.GetChild(i).GetChild(0).gameObject.SetActive(true);
        }
        for (int i = starCount; i < 8; i++)
        {
            m_StarRootTr.GetChild(i).GetChild(1).gameObject.SetActive(true);
        }
    }

}
