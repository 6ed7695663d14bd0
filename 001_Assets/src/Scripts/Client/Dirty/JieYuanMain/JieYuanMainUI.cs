/*
 * Drives a panel that shows ten equipment slots, a scrolling bag grid, a currency label, total
 * combat power and several red-point indicators, all read from the player's JieYuanData on
 * GameManager. Awake binds inspector references by fixed list position, sets lock and label
 * states, clears slot effects and hooks the wrap-content renderer. It then calls OnEnable and
 * Start itself, so the event handlers are registered and RefreshContent runs once. RefreshContent
 * rebuilds the bag rows and the equipped slots first, because the slot red points and component
 * labels are derived from which slot objects RefreshEquip left active. Later changes arrive
 * through CEventManager events, and most buttons play a sound and open another UI.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class JieYuanMainUI : ComponentBase
{

    /// <summary>
    /// The per-slot arrays each hold 10 entries, indexed by component number minus one; their
    /// lengths also set the offsets InitInspector uses into the inspector GameObject list.
    /// </summary>
    GameObject[] m_LockGo = new GameObject[10];
    JieYuanItemCtrl[] m_Equip = new JieYuanItemCtrl[10];
    UILabel[] m_LockLevelLabel = new UILabel[10];
    GameObject[] m_Effects = new GameObject[10];
    GameObject[] m_EquipRedPoints = new GameObject[10];
    GameObject[] m_ComponentLabel = new GameObject[10];
    /// <summary>
    /// Bag items grouped into rows of BAG_COLUMNS; GetBagList rebuilds this list and
    /// OnRenderWrapContent reads it by row index.
    /// </summary>
    List<List<SMDJieYuanItemUnit>> m_BagList = new List<List<SMDJieYuanItemUnit>>();
    /// <summary>
    /// Snapshot of the equipped items taken by RefreshEquip; each item is placed in the slot given
    /// by its table Component value.
    /// </summary>
    List<SMDJieYuanItemUnit> m_EquipList = new List<SMDJieYuanItemUnit>();
    UICustomWrapContent m_WrapContent;
    GameObject m_LevelUpBtnRedPoint;
    GameObject m_DecomposeRedPoint;
    GameObject m_DecomposeEffectPoint;
    UILabel m_MoneyLabel;
    UILabel m_CombatPowerLabel;
    GameObject m_JieSoulRedPoint;
    GameObject m_ScaleEffectPoint;
    UIButton m_GoldItem;
    UIWrapContentHelper m_WrapContentHelper;
    /// <summary>
    /// Added to the gold item button's position in UIRoot space to place its item tips.
    /// </summary>
    Vector3 m_TipsOffset = new Vector3(-78f, 22f);
    /// <summary>
    /// Resolved through GameManager on every access, so it always reads the pool's current
    /// JieYuanData instance.
    /// </summary>
    JieYuanData JieYuanData { get { return GameManager.gameManager.PlayerDataPool.JieYuanData; } }
    /// <summary>
    /// True until the first RefreshEquip finishes, which keeps the equip-change effect from playing
    /// when the panel is first filled.
    /// </summary>
    bool isFirstOpenUI = true;
    private string EQUIP_EFFECT_NAME = "WS_UI_jieyuan_05_01";
    private string EQUIPJIEXIN_EFFECT_NAME = "WS_UI_jieyuan_05_02";
    private string DECOMPOSE_EFFECT_NAME = "WS_UI_Wuhun_05_Fenjie";

    private const string FAYUAN_BLUE = "WS_UI_jieyuan_02_01";
    private const string FAYUAN_PURPLE = "WS_UI_jieyuan_02_02";
    private const string FAYUAN_ORANGE = "WS_UI_jieyuan_02_03";
    private const string FAYUAN_RED = "WS_UI_jieyuan_02_04";
    private const string FAYUAN_JIN = "WS_UI_jieyuan_02_05";
    private const string TIANXIN_PURPLE = "WS_UI_jieyuan_03_01";
    private const string TIANXIN_ORANGE = "WS_UI_jieyuan_03_02";
    private const string TIANXIN_RED = "WS_UI_jieyuan_03_03";
    private const string TIANXIN_JIN = "WS_UI_jieyuan_03_04";
    private const string JIEXIN_ORANGE = "WS_UI_jieyuan_04_01";
    private const string JIEXIN_RED = "WS_UI_jieyuan_04_02";
    private const string JIEXIN_JIN = "WS_UI_jieyuan_04_03";
    /// <summary>
    /// The bag always renders BAG_CAPACITY / BAG_COLUMNS = 240 / 5 = 48 rows, however many items it
    /// holds.
    /// </summary>
    private const int BAG_COLUMNS = 5;
    private const int BAG_CAPACITY = 240;

    private void InitInspector()
    {
        // References are bound by position, so these indices must match the order of the prefab's
        // attribute lists. GameObjects: 0 wrap content, 1 level-up red point, 2 decompose effect
        // point, 3-12 locks, 13-22 equip slots, 23-32 effect points, 33 jie soul red point, 34
        // scale effect point, 35-44 slot red points, 45-54 component labels, 55 decompose red
        // point.
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGO = attrList.m_lstGameObj;
        List<UILabel> lstLabel = attrList.m_lstLabel;
        List<UIButton> lstUIButton = attrList.m_lstUIButton;

        m_WrapContent = lstGO[0].GetComponent<UICustomWrapContent>();
        m_LevelUpBtnRedPoint = lstGO[1];
        m_DecomposeEffectPoint = lstGO[2];
        for (int i = 0; i < m_LockGo.Length; i++)
        {
            m_LockGo[i] = lstGO[3 + i];
        }
        for (int i = 0; i < m_Equip.Length; i++)
        {
            // Slot objects are handled through their JieYuanItemCtrl, obtained with
            // CheckAndAddComp.
            m_Equip[i] = CheckAndAddComp<JieYuanItemCtrl>(lstGO[3 + m_LockGo.Length + i]);
        }

        for (int i = 0; i < m_Effects.Length; i++)
        {
            m_Effects[i] = lstGO[3 + m_LockGo.Length + m_Equip.Length + i];
        }

        m_JieSoulRedPoint = lstGO[3 + m_LockGo.Length + m_Equip.Length + m_Effects.Length];
        m_ScaleEffectPoint = lstGO[3 + m_LockGo.Length + m_Equip.Length + m_Effects.Length + 1];
        for (int i = 0; i < m_EquipRedPoints.Length; i++)
        {
            // This offset is a literal, while the earlier ones are computed from the array
            // lengths; 3 + 10 + 10 + 10 + 2 = 35 keeps the two in line only while every array
            // holds 10.
            m_EquipRedPoints[i] = lstGO[35 + i];
        }
        for (int i = 0; i < m_ComponentLabel.Length; i++)
        {
            m_ComponentLabel[i] = lstGO[45 + i];
        }
        m_DecomposeRedPoint = lstGO[55];

        // Labels: 0 money, 1 combat power, 2-11 the lock level labels for each slot.
        m_MoneyLabel = lstLabel[0];
        m_CombatPowerLabel = lstLabel[1];
        for (int i = 0; i < m_LockLevelLabel.Length; i++)
        {
            m_LockLevelLabel[i] = lstLabel[2 + i];
        }

        lstUIButton[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        lstUIButton[1].onClick.Add(new EventDelegate(OnHelpBtnClick));
        lstUIButton[2].onClick.Add(new EventDelegate(OnSuitBtnClick));
        lstUIButton[3].onClick.Add(new EventDelegate(OnDecomposeBtnClick));
        lstUIButton[4].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        lstUIButton[5].onClick.Add(new EventDelegate(OnJieSoulBtnClick));
        lstUIButton[6].onClick.Add(new EventDelegate(OnLevelUpInfoBtnClick));
        lstUIButton[7].onClick.Add(new EventDelegate(OnAttrInfoBtnClick));
        // This is the only handler bound with the button's own GameObject, which OnGoldItemClick
        // needs to position its tips.
        lstUIButton[8].onClick.Add(new EventDelegate(OnGoldItemClick, lstUIButton[8].gameObject));
    }

    public override void Awake()
    {
        // This must run first, because every later step in Awake reads the arrays it fills.
        InitInspector();

        InitLockGo();

        InitComponentLabel();

        InitEquipEffect();

        // The helper calls OnRenderWrapContent for each row object it lays out.
        m_WrapContentHelper = UIWrapContentHelper.Create(m_WrapContent);
        m_WrapContentHelper.OnRenderEvent = OnRenderWrapContent;

        // Awake calls OnEnable and Start directly, so the events are registered and the first
        // RefreshContent runs during Awake.
        OnEnable();
        Start();
    }

    private void Start()
    {
        RefreshContent();
    }

    public override void OnDestroy()
    {
        // Unregisters every event handler through OnDisable before the references are dropped.
        OnDisable();
        m_WrapContent = null;
        m_LevelUpBtnRedPoint = null;
        m_DecomposeRedPoint = null;
        m_DecomposeEffectPoint = null;
        m_LockGo = null;
        m_Equip = null;
        m_MoneyLabel = null;
        m_CombatPowerLabel = null;
        m_LockLevelLabel = null;
        m_Effects = null;
        m_JieSoulRedPoint = null;
        m_ScaleEffectPoint = null;
        m_EquipRedPoints = null;
        m_ComponentLabel = null;
        m_WrapContentHelper = null;

        m_BagList.Clear();
        m_EquipList.Clear();
    }

    public override void OnEnable()
    {
        // RefreshContent receives the guid of the item that changed, which RefreshEquip uses to
        // pick the slot that plays the equip-change effect.
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_JieYuanRefreshEquipAndBag, RefreshContent);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateJieYuanPoint, RefreshMoney);
        // Each registration here has a matching UnRegisterEvent in OnDisable with the same
        // handler, so the two lists must be changed together.
        CEventManager.Instance.RegisterEvent<GC_JieYuanLevelUp_Ret>(EEventType.Event_JieYuanLevelUpSuccess, OnLevelUpSuccess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AddJieSoulStone, RefreshRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JieYuanDecomposeSuccess, OnDecomposeSuccess);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_JieYuanRefreshEquipAndBag, RefreshContent);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateJieYuanPoint, RefreshMoney);
        CEventManager.Instance.UnRegisterEvent<GC_JieYuanLevelUp_Ret>(EEventType.Event_JieYuanLevelUpSuccess, OnLevelUpSuccess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AddJieSoulStone, RefreshRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JieYuanDecomposeSuccess, OnDecomposeSuccess);
    }

    private void InitLockGo()
    {
        // Called only from Awake in this class. A lock object and its level label are active only
        // while the hero level is below the slot's unlock level from m_UnLockLevel.
        for (int i = 0; i < m_LockGo.Length; i++)
        {
            int level = JieYuanData.m_UnLockLevel[i];
            int heroLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            m_LockGo[i].SetActive(heroLevel < level);
            m_LockLevelLabel[i].gameObject.SetActive(heroLevel < level);
            // Unlock levels above 350 are displayed with 350 subtracted, so a level of 380 shows
            // as 30 followed by Utils.Ji, while 200 shows as 200 followed by Utils.Ji.
            if (level > 350)
            {
                m_LockLevelLabel[i].text = (level - 350)+ Utils.Ji;
            }
            else {
                m_LockLevelLabel[i].text = level + Utils.Ji;
            }
        }
    }

    private void InitEquipEffect()
    {
        // Destroys the children under each effect point, which removes effects made by earlier
        // CreateEffect calls so new ones do not pile up on them.
        for (int i = 0; i < m_Effects.Length; i++)
        {
            ComponentTools.DestroyChildrenComponents(m_Effects[i].transform, this);
        }
    }

    private void InitComponentLabel()
    {
        // This is the inverse of InitLockGo: the component label is active only once the hero
        // level reaches the slot's unlock level, and its Name child gets the component name for
        // enum value i + 1.
        for (int i = 0; i < m_ComponentLabel.Length; i++)
        {
            int level = JieYuanData.m_UnLockLevel[i];
            int heroLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
            m_ComponentLabel[i].SetActive(heroLevel >= level);
            UILabel label = m_ComponentLabel[i].transform.Find("Name").GetComponent<UILabel>();
            string name = JieYuanData.GetJieYuanComponentName((EJieYuanComponent)(i + 1));
            label.text = name;
        }
    }

    /// <summary>
    /// A guid of 0 means no item changed; only RefreshEquip uses it. The order matters because
    /// RefreshEquipRedPoints and RefreshComponentLabel read the slot active states that
    /// RefreshEquip sets.
    /// </summary>
    private void RefreshContent(long guid = 0)
    {
        RefreshBag();

        RefreshEquip(guid);

        RefreshEquipRedPoints();

        RefreshCombatPower();

        RefreshRedPoint();

        RefreshMoney();

        RefreshComponentLabel();
    }

    private void RefreshBag()
    {
        // Returns the scroll to its start before the rows are rebuilt, then renders all 48 rows;
        // rows past m_BagList.Count are drawn as empty cells.
        m_WrapContentHelper.ResetScroll();

        m_BagList = GetBagList();
        m_WrapContentHelper.Refresh(BAG_CAPACITY / BAG_COLUMNS);
    }

    private void RefreshEquip(long guid = 0)
    {
        m_EquipList = GetEquipList();
        // Every slot is hidden and every effect cleared first, so a slot stays empty unless an
        // equipped item maps to it in the loop below.
        for(int i = 0; i < m_Equip.Length; i++)
        {
            m_Equip[i].gameObject.SetActive(false);
        }
        InitEquipEffect();
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            SMDJieYuanItemUnit v = m_EquipList[i];
            if (v == null)
            {
                continue;
            }
            FB_JieYuanBase base_data = FB_JieYuanBaseProvider.Instance.GetDataById(v.Id);
            if(base_data == null)
            {
                continue;
            }
            // Component is used as slot number plus one, so only values 1 to 10 map into the
            // 10-entry arrays; other values are skipped.
            if(base_data.Component < 1 || base_data.Component >= 11)
            {
                continue;
            }
            JieYuanItemCtrl itemCtrl = null;
            GameObject effectPoint = null;
            // If two equipped items share a component, the later one is applied to the same slot
            // after the earlier one.
            itemCtrl = m_Equip[base_data.Component - 1];
            effectPoint = m_Effects[base_data.Component - 1];
            if (itemCtrl != null)
            {
                itemCtrl.gameObject.name = v.Id.ToString();
                itemCtrl.gameObject.SetActive(true);
                itemCtrl.ChangeItem(v, false, true);
                itemCtrl.bIsGetPath = true;
                itemCtrl.SetBtnOnDoubleClick();
                itemCtrl.ShowNewTitle(false);
                itemCtrl.SetLevelLabel(string.Empty);
            }
            if (effectPoint != null)
            {
                // The quality effect is created for every equipped item on every refresh;
                // InitEquipEffect above removed the previous ones.
                CreateEffect((EJieYuanComponent)base_data.Component, (EEquipQuality)base_data.Quality, effectPoint);
                if (!isFirstOpenUI)
                {
                    //当guid等于0的时候代表默认传参 不需要去刷新 当前佩戴物品都是guid等于0 需要规避掉
                    //只有换装物品才播放特效 这时候guid不会等于0
                    if (guid != 0 && v.Guid == guid)
                    {
                        // Component 1 uses its own change effect and every other component uses
                        // the shared one; both pass 1000 as the last argument.
                        if (1 == base_data.Component)
                         EffectManager.Instance.CreateEffect("WSUIeffect/" + EQUIPJIEXIN_EFFECT_NAME, effectPoint, 0, EQUIPJIEXIN_EFFECT_NAME, 1000);
                        else
                         EffectManager.Instance.CreateEffect("WSUIeffect/" + EQUIP_EFFECT_NAME, effectPoint, 0, EQUIP_EFFECT_NAME, 1000);
                    }
                }
            }
        }
        // After the first fill, event-driven refreshes with a matching guid can play the change
        // effect.
        if (isFirstOpenUI)
            isFirstOpenUI = false;
    }

    private void RefreshCombatPower()
    {
        m_CombatPowerLabel.text = JieYuanData.GetTotalCombatPowerByEquip().ToString();
    }

    private void RefreshRedPoint()
    {
        // Each indicator's visibility is taken directly from a boolean check on the player data.
        m_LevelUpBtnRedPoint.SetActive(JieYuanData.CheckLevelUpBtnRedPoint());
        m_JieSoulRedPoint.SetActive(GameManager.gameManager.PlayerDataPool.JieSoulStoneData.CanShowRedPoint());
        m_DecomposeRedPoint.SetActive(JieYuanData.CheckDecomposeRedPoint());
    }

    private void RefreshMoney()
    {
        // SetMoneyCount returns the string written to the money label.
        m_MoneyLabel.text = GameManager.gameManager.PlayerDataPool.JieYuanData.SetMoneyCount();

    }

    private void RefreshEquipRedPoints()
    {
        // A red point shows only on an empty slot, meaning one left inactive by RefreshEquip, for
        // which FindItemByComponetInBag finds an item of that component in the bag.
        for(int i = 0; i < m_EquipRedPoints.Length; i++)
        {
            m_EquipRedPoints[i].gameObject.SetActive(false);
        }
        for(int i = 0; i < m_Equip.Length; i++)
        {
            if(m_Equip[i].gameObject.activeSelf)
            {
                continue;
            }
            if(JieYuanData.FindItemByComponetInBag((EJieYuanComponent)(i + 1)))
            {
                m_EquipRedPoints[i].gameObject.SetActive(true);
            }
        }
    }

    private void RefreshComponentLabel()
    {
        // Reads the Level child of each component label. Equipped slots show "Lv.N" with the
        // strengthen level, for example "Lv.5", and empty slots show the component type name
        // instead.
        for(int i = 0; i < m_Equip.Length; i++)
        {
            UILabel label = m_ComponentLabel[i].transform.Find("Level").GetComponent<UILabel>();
            if (m_Equip[i].gameObject.activeSelf)
            {
                int level = JieYuanData.GetJieYuanStrengthenLevel(i + 1);
                label.text = string.Format("Lv.{0}",level);
            }
            else
            {
                string name = JieYuanData.GetJieYuanComponentTypeName((EJieYuanComponent)(i + 1));
                label.text = string.Format("{0}",name);
            }
        }
    }

    private void UpdateComponentLevel(int nComponent)
    {
        // Updates a single label after a level-up message. Component numbers outside 1 to 10, such
        // as 0 or 11, are ignored.
        int index = nComponent - 1;
        if(index < 0 || index >= m_ComponentLabel.Length)
        {
            return;
        }
        GameObject go = m_ComponentLabel[index];
        if(go != null)
        {
            UILabel label = go.transform.Find("Level").GetComponent<UILabel>();
            int level = JieYuanData.GetJieYuanStrengthenLevel(nComponent);
            label.text = string.Format("Lv.{0}",level);
        }
    }

    private void CreateEffect(EJieYuanComponent nComponent,EEquipQuality nQuality,GameObject nEffectPoint)
    {
        // The effect is chosen by component group and then by quality. The six Gold to Lightning
        // components use the FAYUAN set from blue up, Head, Armor and Shoe use the TIANXIN set
        // from purple up, and Face uses the JIEXIN set from orange up. Any other pair, such as
        // Head at blue quality, creates nothing.
        switch (nComponent)
        {
            case EJieYuanComponent.eJieYuanComponentGold:
            case EJieYuanComponent.eJieYuanComponentDark:
            case EJieYuanComponent.eJieYuanComponentLight:
            case EJieYuanComponent.eJieYuanComponentIceFire:
            case EJieYuanComponent.eJieYuanComponentWind:
            case EJieYuanComponent.eJieYuanComponentLightning:
                {
                    switch (nQuality)
                    {
                        case EEquipQuality.eEquipQualityBlue:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + FAYUAN_BLUE, nEffectPoint, 0, FAYUAN_BLUE);
                            }
                            break;
                        case EEquipQuality.eEquipQualityPurple:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + FAYUAN_PURPLE, nEffectPoint, 0, FAYUAN_PURPLE);
                            }
                            break;
                        case EEquipQuality.eEquipQualityOrange:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + FAYUAN_ORANGE, nEffectPoint, 0, FAYUAN_ORANGE);
                            }
                            break;
                        case EEquipQuality.eEquipQualityRed:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + FAYUAN_RED, nEffectPoint, 0, FAYUAN_RED);
                            }
                            break;
                        case EEquipQuality.eEquipQualityGold:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + FAYUAN_JIN, nEffectPoint, 0, FAYUAN_JIN);
                            }
                            break;
                    }
                }
                break;
            case EJieYuanComponent.eJieYuanComponentHead:
            case EJieYuanComponent.eJieYuanComponentArmor:
            case EJieYuanComponent.eJieYuanComponentShoe:
                {
                    switch (nQuality)
                    {
                        case EEquipQuality.eEquipQualityPurple:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + TIANXIN_PURPLE, nEffectPoint, 0, TIANXIN_PURPLE);
                            }
                            break;
                        case EEquipQuality.eEquipQualityOrange:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + TIANXIN_ORANGE, nEffectPoint, 0, TIANXIN_ORANGE);
                            }
                            break;
                        case EEquipQuality.eEquipQualityRed:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + TIANXIN_RED, nEffectPoint, 0, TIANXIN_RED);
                            }
                            break;
                        case EEquipQuality.eEquipQualityGold:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + TIANXIN_JIN, nEffectPoint, 0, TIANXIN_JIN);
                            }
                            break;
                    }
                }
                break;
            case EJieYuanComponent.eJieYuanComponentFace:
                {
                    switch (nQuality)
                    {
                        case EEquipQuality.eEquipQualityOrange:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + JIEXIN_ORANGE, nEffectPoint, 0, JIEXIN_ORANGE);
                            }
                            break;
                        case EEquipQuality.eEquipQualityRed:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + JIEXIN_RED, nEffectPoint, 0, JIEXIN_RED);
                            }
                            break;
                        case EEquipQuality.eEquipQualityGold:
                            {
                                EffectManager.Instance.CreateEffect("WSUIeffect/" + JIEXIN_JIN, nEffectPoint, 0, JIEXIN_JIN);
                            }
                            break;
                    }
                }
                break;
        }
    }

    //GetBagList()[行包含5个物品]
    private List<List<SMDJieYuanItemUnit>> GetBagList()
    {
        // Sorts a copy with JieYuanData.CompareTo and leaves BagList in its own order. Items are
        // split into full rows plus one partial row; 12 items give line = 2 and remainder = 2, so
        // the rows hold 5, 5 and 2 items. An empty bag gives an empty list.
        List<SMDJieYuanItemUnit> tempList = new List<SMDJieYuanItemUnit>();
        tempList.AddRange(JieYuanData.BagList);
        tempList.Sort(JieYuanData.CompareTo);
        int line = tempList.Count / BAG_COLUMNS;
        int remainder = tempList.Count % BAG_COLUMNS;

        // This local shadows the field of the same name; RefreshBag assigns the returned list to
        // the field.
        List<List<SMDJieYuanItemUnit>> m_BagList = new List<List<SMDJieYuanItemUnit>>();
        for (int i = 0; i < line; i += 1)
        {
            List<SMDJieYuanItemUnit> items = new List<SMDJieYuanItemUnit>();
            for (int j = 0; j < BAG_COLUMNS; j++)
            {
                items.Add(tempList[i * BAG_COLUMNS + j]);
            }
            m_BagList.Add(items);
        }
        if (remainder > 0)
        {
            List<SMDJieYuanItemUnit> items = new List<SMDJieYuanItemUnit>();
            for (int i = 0; i < remainder; i++)
            {
                items.Add(tempList[line * BAG_COLUMNS + i]);
            }
            m_BagList.Add(items);
        }
        return m_BagList;
    }

    private List<SMDJieYuanItemUnit> GetEquipList()
    {
        // A shallow copy of the list, so RefreshEquip iterates its own list rather than
        // JieYuanData.EquipList.
        List<SMDJieYuanItemUnit> equipList = new List<SMDJieYuanItemUnit>();
        equipList.AddRange(JieYuanData.EquipList);
        return equipList;
    }

    /// <summary>
    /// Called by the wrap-content helper with a row object and its row index. Each row object must
    /// have at least BAG_COLUMNS children, one per cell.
    /// </summary>
    private void OnRenderWrapContent(GameObject vObj,int nIndex)
    {
        if (vObj == null)
        {
            return;
        }
        if (nIndex < m_BagList.Count)
        {
            vObj.SetActive(true);

            List<SMDJieYuanItemUnit> vData = m_BagList[nIndex];
            if (vData != null)
            {
                for (int i = 0; i < BAG_COLUMNS; i++)
                {
                    GameObject item = vObj.transform.GetChild(i).gameObject;
                    item.SetActive(true);

                    // A partial last row, such as one with 2 items, fills cells 0 and 1 and clears
                    // cells 2 to 4 with ChangeItem(null).
                    if (i < vData.Count)
                    {
                        SMDJieYuanItemUnit v = vData[i];
                        if (v != null)
                        {
                            item.name = v.Id.ToString();
                            CheckAndAddComp<JieYuanItemCtrl>(item).ChangeItem(v, true, true);
                            CheckAndAddComp<JieYuanItemCtrl>(item).bIsGetPath = true;
                            // The better-item effect shows only when the component is 1 to 10, the
                            // hero level has reached that slot's unlock level, and
                            // JieYuanData.CheckEquip returns false for this item.
                            int component = JieYuanData.GetJieYuanComponent(v);
                            if (component >= 1 && component < 11)
                            {
                                int heroLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                                int level = JieYuanData.m_UnLockLevel[component - 1];
                                //部位和等级都满足条件 才去显示装备更好特效
                                if (heroLevel >= level)
                                {
                                    CheckAndAddComp<JieYuanItemCtrl>(item).ShowBetterEffect(!JieYuanData.CheckEquip(v));
                                }
                                else
                                {
                                    CheckAndAddComp<JieYuanItemCtrl>(item).ShowBetterEffect(false);
                                }
                                
                            }
                            else
                            {
                                CheckAndAddComp<JieYuanItemCtrl>(item).ShowBetterEffect(false);
                            }
                            CheckAndAddComp<JieYuanItemCtrl>(item).SetBtnOnDoubleClick();
                        }
                    }
                    else
                    {
                        CheckAndAddComp<JieYuanItemCtrl>(item).ChangeItem(null, true, true);
                        CheckAndAddComp<JieYuanItemCtrl>(item).ShowBetterEffect(false);
                    }
                }
            }
        }
        else
        {
            // A row index past the data still shows its row object, with all five cells cleared,
            // which keeps all 48 rows of the bag visible.
            vObj.SetActive(true);

            for (int i = 0; i < BAG_COLUMNS; i++)
            {
                GameObject item = vObj.transform.GetChild(i).gameObject;
                item.SetActive(true);
                CheckAndAddComp<JieYuanItemCtrl>(item).ChangeItem(null, true, true);
                CheckAndAddComp<JieYuanItemCtrl>(item).ShowBetterEffect(false);
            }
        }
    }

    private void OnLevelUpSuccess(GC_JieYuanLevelUp_Ret vMsg = null)
    {
        // A partial refresh: only the level-up red point and the label of the component named in
        // the message are updated, not the whole content.
        m_LevelUpBtnRedPoint.SetActive(JieYuanData.CheckLevelUpBtnRedPoint());
        if (vMsg != null)
        {
            UpdateComponentLevel(vMsg.Component);
        }
    }

    private void OnDecomposeSuccess()
    {
        // The decompose effect plays on this panel only when the decompose UI is not open; 2000 is
        // passed as the effect's last argument.
        m_DecomposeRedPoint.SetActive(JieYuanData.CheckDecomposeRedPoint());
        GameManager.gameManager.SoundManager.PlaySoundEffect(23050);
        //分解界面特效
        if (UIManager.GetUIByUIInfo(UIInfo.JieyuanDecomposeUI) == null)  
            EffectManager.Instance.CreateEffect("WSUIeffect/" + DECOMPOSE_EFFECT_NAME, m_DecomposeEffectPoint, 0, DECOMPOSE_EFFECT_NAME, 2000);
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        //解决下次打开JieYuanMainUI出现一段时间物品特效的问题
        InitEquipEffect();
        // The request goes to the server before the panel closes.
        CG_RefreshJieYuanNewStat_Ask askMsg = new CG_RefreshJieYuanNewStat_Ask();
        NetworkSystem.Instance.SendMessage(askMsg);
        UIManager.CloseUI(UIInfo.JieYuanMainUI, true, false);
    }

    public void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        // Literal backslash-n sequences in the help string are turned into real line breaks before
        // the string is shown.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(25502).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(25501));
    }

    public void OnSuitBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        UIManager.ShowUI(UIInfo.JieyuanSetUI);
    }

    public void OnDecomposeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        UIManager.ShowUI(UIInfo.JieyuanDecomposeUI);
    }

    public void OnLevelUpBtnClick()
    {
        UIManager.ShowUI(UIInfo.JieyuanLevelUI);
    }

    public void OnJieSoulBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        UIManager.ShowUI(UIInfo.JieyuanJieSoulUI);
    }
    public void OnLevelUpInfoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        UIManager.ShowUI(UIInfo.JieyuanLevelUpInfoUI); 
    }
    public void OnAttrInfoBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
        UIManager.ShowUI(UIInfo.JieyuanAttrInfoUI);
    }

    /// <summary>
    /// Builds a temporary CItem with a fixed item id only so that its tips can be shown.
    /// </summary>
    private void OnGoldItemClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = 160000068;
        // Converts the button's world position into the first UIRoot's local space, then adds
        // m_TipsOffset (-78, 22) to place the tips beside the button.
        Vector3 posOffset = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        posOffset += m_TipsOffset;
        TipsManager.Instance.ShowCommonItemTips(item,false,posOffset);
    }

}
