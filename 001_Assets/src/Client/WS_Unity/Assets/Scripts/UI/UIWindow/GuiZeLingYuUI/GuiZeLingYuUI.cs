/*
 * Shows a panel of suits and their parts, built from the FB_MaiDianSuit and FB_MaiDianPart config
 * tables and the player's GuiZeLingYuData. Clicking a suit rebuilds the part list and the
 * suit-wide views, then selects a part. The selected part drives the stars, attributes, skill and
 * upgrade cost. m_CurSuitId and m_CurPartId hold the selection, and grid children are named after
 * the IDs they show, so click handlers and red-point loops parse those names back. Buttons send
 * CG_MaiDianSuit_Ask requests, and CEventManager events call back in to refresh the views or play
 * effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games;
using Games.GlobeDefine;
using Games.Item;
using Games.FakeObject;
using GlobeDefine = Games.GlobeDefine;

/// <summary>
/// Awake drives the whole setup, so all widget binding and the first display happen as soon as the
/// component wakes.
/// </summary>
public class GuiZeLingYuUI : ComponentBase
{
    private UICommonTitle m_Title;

    private UIScrollView m_SuitSV;
    private UIGrid m_SuitGrid;
    private UICenterOnChild m_SuitCenter;
    private GameObject m_SuitUnit;

    private UIGrid m_PartGrid;
    private GameObject m_PartUnit;

    private UISprite m_StateSp;
    private UIGrid m_StarGrid;
    private List<GameObject> m_StarObj;

    private UIScrollView m_AttrSV;
    private UIGrid m_AttrGrid;
    private GameObject m_AttrUnit;

    private UISprite m_SkillIcon;
    private GameObject m_SkillLock;
    private UILabel m_SkillLevel;
    private UILabel m_SkillDesc;

    private GameObject m_CostItem;
    private UIItemCtrl m_CostItemCtrl;
    private UILabel m_LevelUpLabel;
    private GameObject m_MaxObj;

    private GameObject m_PhotoRoot;
    private UISprite m_PhotoSp;
    private UITexture m_FakeTexture;

    private UILabel m_Step;
    private UILabel m_Name;

    private GameObject m_CombatPowerRoot;
    private GameObject m_CombatPowerPrefab;
    private CombatShow m_CombatShow;

    /// <summary>
    /// Used twice by PlayEffect: as the file name after the "WSUIeffect/" folder and as the effect
    /// instance name.
    /// </summary>
    private string EffectName = "WS_UI_jihuo";
    /// <summary>
    /// Prefab path for the per-attribute effect that SetEffectInfo plays on changed attribute rows;
    /// assigned in InitVariables.
    /// </summary>
    private string m_AttrEffectPrefab;

    private GameObject m_StateRedPoint;
    private GameObject m_LevelUpRedPoint;

    private UIButton m_StateBtn;
    private UIButton m_SkillPreviewBtn;
    private UIButton m_LevelUpBtn;

    /// <summary>
    /// Re-read from the player data pool on every access, so each call sees whatever object the
    /// pool currently holds.
    /// </summary>
    private GuiZeLingYuData m_GuiZeLingYuData
    {
        get { return GameManager.gameManager.PlayerDataPool.GuiZeLingYuData; }
    }

    /// <summary>
    /// Computed once and passed to every UIItemCtrl.ChangeItem call in this panel.
    /// </summary>
    private int m_BitNum;
    /// <summary>
    /// -1 means no suit is selected; OnLevelUpBtnClick sends nothing while this or m_CurPartId is
    /// negative.
    /// </summary>
    private int m_CurSuitId;
    /// <summary>
    /// Holds a part unit's name, which is the part ID normalised to its level-1 row (see
    /// FillPartListInfo), not the part's current-level ID.
    /// </summary>
    private int m_CurPartId;
    /// <summary>
    /// Set by SetSkillInfo and read by OnSkillPreviewBtnClick to choose which skill tip to show.
    /// </summary>
    private int m_CurSkillId;
    /// <summary>
    /// Star level last drawn by SetStarInfo; -1 means nothing has been drawn yet, which suppresses
    /// the star flash on first display.
    /// </summary>
    private int m_lastStarLevel = -1;
    /// <summary>
    /// Suits that passed IsSuitCanShow, in the enumeration order of the provider's dictionary;
    /// their order matches the suit grid's children.
    /// </summary>
    private List<FB_MaiDianSuit> m_ShowList;
    /// <summary>
    /// One row per shown part, each being the config row at that part's current level for the
    /// selected suit.
    /// </summary>
    private List<FB_MaiDianPart> m_PartList;
    private Games.FakeObject.FakeObject m_FakeObj;
    private GameObject m_EffectParent;

    /// <summary>
    /// Must run before InitInspector, which calls Clear on m_StarObj and fills it.
    /// </summary>
    private void InitVariables()
    {
        m_StarObj = new List<GameObject>();
        m_AttrEffectPrefab = "WSUIeffect/WS_UI_shuxingtisheng_01";
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(1301);
        m_CurSuitId = -1;
        m_CurPartId = -1;
        m_CurSkillId = -1;
        m_ShowList = new List<FB_MaiDianSuit>();
        m_PartList = new List<FB_MaiDianPart>();
        m_FakeObj = new Games.FakeObject.FakeObject();
    }

    /// <summary>
    /// Binds widgets purely by position in the AttributeList. Every n++ must match the order of
    /// entries on the prefab, so inserting or removing one shifts every later binding. Buttons come
    /// from a separate list indexed from 0.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> goList = attrList.m_lstGameObj;
        List<UILabel> txtList = attrList.m_lstLabel;
        List<UIButton> btnList = attrList.m_lstUIButton;
        int n = 0;

        m_Title = CheckAndAddComp<UICommonTitle>(goList[n++]);
        m_Title.Init(812, true, false, MONEYTYPE.BIND_DIMOND, MONEYTYPE.POINT, MONEYTYPE.CACHE_CLIENT);
        m_Title.SetTitle(StrDictionary.GetClientDictionaryString(30079000));

        m_SuitSV = goList[n++].GetComponent<UIScrollView>();
        m_SuitGrid = goList[n++].GetComponent<UIGrid>();
        // The centering component is expected on the same object as the suit grid; SetSuitCenterOn
        // depends on it.
        m_SuitCenter = m_SuitGrid.gameObject.GetComponent<UICenterOnChild>();
        m_SuitUnit = goList[n++];

        m_PartGrid = goList[n++].GetComponent<UIGrid>();
        m_PartUnit = goList[n++];

        m_StateSp = goList[n++].GetComponent<UISprite>();
        m_StarGrid = goList[n++].GetComponent<UIGrid>();
        // Each direct child of the star grid counts as one star; SetStarInfo toggles that star's
        // children 1, 2 and 3.
        m_StarObj.Clear();
        for (int i = 0; i < m_StarGrid.transform.childCount; ++i)
        {
            m_StarObj.Add(m_StarGrid.transform.GetChild(i).gameObject);
        }

        m_AttrSV = goList[n++].GetComponent<UIScrollView>();
        m_AttrGrid = goList[n++].GetComponent<UIGrid>();
        m_AttrUnit = goList[n++];

        m_SkillIcon = goList[n++].GetComponent<UISprite>();
        m_SkillLock = goList[n++];
        m_SkillLevel = goList[n++].GetComponent<UILabel>();
        m_SkillDesc = goList[n++].GetComponent<UILabel>();

        m_CostItem = goList[n++];
        m_CostItemCtrl = CheckAndAddComp<UIItemCtrl>(m_CostItem);
        m_LevelUpLabel = goList[n++].GetComponent<UILabel>();
        m_MaxObj = goList[n++];

        m_PhotoRoot = goList[n++];
        m_PhotoSp = goList[n++].GetComponent<UISprite>();
        m_FakeTexture = goList[n++].GetComponent<UITexture>();
        // The texture displays the render target of the camera on the active scene's FakeObjRoot.
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        m_Step = goList[n++].GetComponent<UILabel>();
        m_Name = goList[n++].GetComponent<UILabel>();

        m_CombatPowerRoot = goList[n++];
        m_CombatPowerPrefab = goList[n++];
        // The combat-power widget is a fresh child cloned from the prefab reference; CombatShow is
        // attached to that clone, not to the prefab.
        GameObject combatPowerObj = NGUITools.AddChild(m_CombatPowerRoot, m_CombatPowerPrefab);
        m_CombatShow = CheckAndAddComp<CombatShow>(combatPowerObj);

        m_StateRedPoint = goList[n++];
        m_LevelUpRedPoint = goList[n++];

        m_EffectParent = goList[n++];

        // The counter is reset because buttons are indexed in their own list, starting again at 0.
        n = 0;
        m_StateBtn = btnList[n++];
        m_StateBtn.onClick.Add(new EventDelegate(OnStateBtnClick));
        m_SkillPreviewBtn = btnList[n++];
        // Passing the button's object lets OnSkillPreviewBtnClick place the tip at the button's
        // position.
        m_SkillPreviewBtn.onClick.Add(new EventDelegate(OnSkillPreviewBtnClick, m_SkillPreviewBtn.gameObject));
        m_LevelUpBtn = btnList[n++];
        m_LevelUpBtn.onClick.Add(new EventDelegate(OnLevelUpBtnClick));
    }

    /// <summary>
    /// Calls OnEnable and Start directly, so the events are registered and OnShow has run by the
    /// end of Awake.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();

        OnEnable();

        Start();
    }

    private void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {
        // Event_UpdateGZLYPanel is registered twice: once with the parameterless handler and once
        // with the int handler.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGZLYPanel, UpdatePanelInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGZLYActivate, UpdateActivateInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GZLYPlayEffect, PlayEffect);

        //重载界面传参
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateGZLYPanel, UpdateJumpInfo);
    }

    public override void Update()
    {
    }

    /// <summary>
    /// Unregisters exactly the four handlers OnEnable adds; keep the two lists in step.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGZLYPanel, UpdatePanelInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGZLYActivate, UpdateActivateInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GZLYPlayEffect, PlayEffect);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateGZLYPanel, UpdateJumpInfo);
    }

    private void Dispose()
    {
        if(m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    /// <summary>
    /// The model is hidden before the event handlers are removed.
    /// </summary>
    public override void OnDestroy()
    {
        Dispose();
        OnDisable();
    }

    /// <summary>
    /// The suit grid must be filled and named first, because SetAllSuitRedPoint and
    /// SetSelectRedPointUnit parse the unit names. The selection then cascades into part selection
    /// through OnSuitUnitBtnClick.
    /// </summary>
    public void OnShow()
    {
        SetSuitList();
        SetSuitPosition();
        SetAllSuitRedPoint();
        SetSelectRedPointUnit();

        // The part grid is reset to its origin again after 0.1 seconds; FillPartListInfo already
        // resets it once.
        AddAndProcessCoroutine(DelayRefresh());
    }

    public void OnHide()
    {
    }

    private void SetSuitList()
    {
        m_ShowList.Clear();
        // Uses the dictionary enumerator directly, which is a struct, and disposes it after the
        // loop.
        Dictionary<int, FB_MaiDianSuit>.Enumerator dataEnum = FB_MaiDianSuitProvider.Instance.GetData().GetEnumerator();
        while (dataEnum.MoveNext())
        {
            if (m_GuiZeLingYuData.IsSuitCanShow(dataEnum.Current.Value.ID))
            {
                m_ShowList.Add(dataEnum.Current.Value);
            }
        }
        dataEnum.Dispose();

        FillListInfo(m_ShowList);
    }

    /// <summary>
    /// Reuses grid children by index and instantiates from m_SuitUnit only when it runs short.
    /// Leftover children are then hidden and renamed "-1". For example, with 5 existing children
    /// and 3 suits, children 0 to 2 are reused and children 3 and 4 become hidden "-1" units. The
    /// negative name makes the name-parsing loops skip them or stop there.
    /// </summary>
    private void FillListInfo(List<FB_MaiDianSuit> vList)
    {
        int n = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            FB_MaiDianSuit data = vList[i];

            GameObject suitUnit = null;
            if (n < m_SuitGrid.transform.childCount)
            {
                suitUnit = m_SuitGrid.transform.GetChild(n).gameObject;
            }
            if (suitUnit == null)
            {
                suitUnit = Instantiate(m_SuitUnit, m_SuitGrid.transform);
            }
            suitUnit.SetActive(true);
            // The unit's name carries the suit ID; OnSuitUnitBtnClick and the red-point loops read
            // it back with int.TryParse.
            suitUnit.name = data.ID.ToString();

            SetSuitUnitInfo(suitUnit.transform, data);

            // Assigning instead of adding means a reused unit never collects duplicate click
            // handlers.
            UIEventListener.Get(suitUnit).onClick = OnSuitUnitBtnClick;
            n++;
        }
        for (int i = n; i < m_SuitGrid.transform.childCount; ++i)
        {
            Transform trans = m_SuitGrid.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }
    }

    /// <summary>
    /// The grid is laid out before the scroll view is reset, so the reset works on the final child
    /// positions.
    /// </summary>
    private void SetSuitPosition()
    {
        m_SuitGrid.Reposition();
        m_SuitSV.ResetPosition();
    }

    /// <summary>
    /// Each of the three child nodes is optional; a missing one is skipped without affecting the
    /// others.
    /// </summary>
    private void SetSuitUnitInfo(Transform vTrans, FB_MaiDianSuit vData)
    {
        if (vData == null)
        {
            return;
        }

        Transform trans = vTrans.Find("UnSelect");
        if (trans != null)
        {
            UIManager.SetSprite(trans.GetComponent<UISprite>(), vData.Nameicon);
        }

        trans = vTrans.Find("Select");
        if (trans != null)
        {
            UIManager.SetSprite(trans.GetComponent<UISprite>(), vData.NameiconSelect);
        }

        trans = vTrans.Find("Name");
        if (trans != null)
        {
            UIManager.SetLabel(trans.GetComponent<UILabel>(), vData.Name);
        }
    }

    /// <summary>
    /// The selected button's collider is disabled, so clicking the already selected suit does not
    /// fire OnSuitUnitBtnClick again.
    /// </summary>
    private void SetButtonSelect(Transform vTrans, bool bSelect)
    {
        BoxCollider col = vTrans.GetComponent<BoxCollider>();
        if(col != null)
        {
            col.enabled = !bSelect;
        }

        Transform trans = vTrans.Find("Select");
        if (trans != null)
        {
            trans.gameObject.SetActive(bSelect);
        }

        trans = vTrans.Find("UnSelect");
        if (trans != null)
        {
            trans.gameObject.SetActive(!bSelect);
        }
    }

    private void ClearAllButtonSelect()
    {
        for (int i = 0; i < m_SuitGrid.transform.childCount; ++i)
        {
            Transform trans = m_SuitGrid.transform.GetChild(i);

            SetButtonSelect(trans, false);
        }
    }

    /// <summary>
    /// Does nothing when the grid has fewer than 4 children. If the selected unit is one of the
    /// first three children, the centering component is disabled and the list stays where it is.
    /// Otherwise the list scrolls to centre the unit. For example, selecting the fifth child of six
    /// centres it, while selecting the second does not.
    /// </summary>
    private void SetSuitCenterOn(GameObject vGo, int vId)
    {
        if (m_SuitGrid.transform.childCount < 4)
        {
            return;
        }

        bool bCenter = true;
        for (int i = 0; i < m_SuitGrid.transform.childCount; ++i)
        {
            if (m_SuitGrid.transform.GetChild(i).name == vId.ToString() && i < 3)
            {
                bCenter = false;
                m_SuitCenter.enabled = false;
                break;
            }
        }
        if (bCenter)
        {
            m_SuitCenter.CenterOn(vGo.transform);
        }
    }

    /// <summary>
    /// For each slot i of the suit's item list with a positive base ID, the row shown is the one at
    /// the server-side level of part i. GetSuitPartIdByLevel maps the pair to that row's ID. Slots
    /// past the server's Parts count are skipped. On a missing suit or missing server data, the
    /// method returns after clearing the list without touching the grid.
    /// </summary>
    private void SetPartList()
    {
        m_PartList.Clear();
        FB_MaiDianSuit suit = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suit == null)
        {
            return;
        }
        SMDMaiDianSuit suitData = m_GuiZeLingYuData.GetSuitUnit(m_CurSuitId);
        if (suitData == null)
        {
            return;
        }

        for (int i = 0; i < suit.ItemListLength; ++i)
        {
            if (suit.GetItemList(i) > 0 && suitData.Parts != null && i < suitData.Parts.Count)
            {
                FB_MaiDianPart part = FB_MaiDianPartProvider.Instance.GetDataById(m_GuiZeLingYuData.GetSuitPartIdByLevel(suit.GetItemList(i), suitData.Parts[i].Level));
                if (part != null)
                {
                    m_PartList.Add(part);
                }
            }
        }

        FillPartListInfo(m_PartList);
    }

    private void FillPartListInfo(List<FB_MaiDianPart> vList)
    {        
        int n = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            FB_MaiDianPart data = vList[i];

            GameObject partUnit = null;
            if (n < m_PartGrid.transform.childCount)
            {
                partUnit = m_PartGrid.transform.GetChild(n).gameObject;
            }
            if (partUnit == null)
            {
                partUnit = Instantiate(m_PartUnit, m_PartGrid.transform);
            }
            partUnit.SetActive(true);
            // The name is normalised to the level-1 row of the part, using integer division. A
            // hundred-level ID 12045 becomes 12045/1000*1000+1 = 12001; any other ID 2345 becomes
            // 2345/10*10+1 = 2341. OnPartUnitBtnClick and SetSelectPartUnit work with this
            // normalised ID.
            partUnit.name = data.IsLevelHundred ? (data.ID / 1000 * 1000 + 1).ToString() : (data.ID / 10 * 10 + 1).ToString();

            SetPartUnitInfo(partUnit.transform, data);

            UIEventListener.Get(partUnit).onClick = OnPartUnitBtnClick;
            n++;
        }
        for (int i = n; i < m_PartGrid.transform.childCount; ++i)
        {
            Transform trans = m_PartGrid.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }

        // The layout is redone and the grid snapped back to its origin, so a shorter list does not
        // stay offset.
        m_PartGrid.Reposition();
        m_PartGrid.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Fills one part unit's item icon and name labels from the common item table. The icon and
    /// need count are for display only: the count label is blanked and the button is set to its
    /// no-button click behaviour.
    /// </summary>
    private void SetPartUnitInfo(Transform vTrans, FB_MaiDianPart vData)
    {
        if (vData == null)
        {
            return;
        }
        SMDMaiDianSuit suitData = m_GuiZeLingYuData.GetSuitUnit(m_CurSuitId);
        if (suitData == null)
        {
            return;
        }

        int itemId = vData.PayItemID;
        // When the row has no pay item, the item is taken from the row whose ID is one lower.
        if(itemId <= 0)
        {
            FB_MaiDianPart nextPart = FB_MaiDianPartProvider.Instance.GetDataById(vData.ID - 1);
            if (nextPart == null)
            {
                return;
            }
            itemId = nextPart.PayItemID;
        }

        FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if(itemData == null)
        {
            return;
        }

        Transform trans = vTrans.Find("SquareItemBig");
        if (trans != null)
        {
            CItem item = new CItem();
            item.ItemId = itemData.Id;
            item.ItemCount = 1;
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject);

            // Matches the server part in the same ID group: the same thousands for hundred-level
            // rows (12003 and 12045 share 12) or the same tens otherwise. The need count is 2
            // while that part is at level 0 and 1 afterwards.
            for (int i = 0; i < suitData.Parts.Count; ++i)
            {
                if (vData.IsLevelHundred ? suitData.Parts[i].Id / 1000 == vData.ID / 1000 : suitData.Parts[i].Id / 10 == vData.ID / 10)
                {
                    itemCtrl.SetNeedCount(suitData.Parts[i].Level == 0 ? 2 : 1);
                }
            }
            itemCtrl.ChangeItem(item, m_BitNum);

            itemCtrl.SetCountLabel("");
            itemCtrl.SetBtnOnClickNoneBtn();
        }

        trans = vTrans.Find("Name");
        if (trans != null)
        {
            UIManager.SetLabel(trans.GetComponent<UILabel>(), itemData.Name);
        }
        trans = vTrans.Find("SelectIcon");
        if (trans != null)
        {
            UIManager.SetLabel(trans.GetComponent<UILabel>(), itemData.Name);
        }
    }

    private void SetPartButtonSelect(Transform vTrans, bool bSelect)
    {    
        Transform trans = vTrans.Find("Select");
        if (trans != null)
        {
            trans.gameObject.SetActive(bSelect);
        }
    }

    private void ClearAllPartButtonSelect()
    {
        for (int i = 0; i < m_PartGrid.transform.childCount; ++i)
        {
            Transform trans = m_PartGrid.transform.GetChild(i);

            SetPartButtonSelect(trans, false);
        }
    }

    /// <summary>
    /// The state sprite is chosen by whether the suit's level is above 0. The state button is
    /// hidden when the selected suit is already GuiZeLingYuData.CurSuitId.
    /// </summary>
    private void SetStateBtnInfo()
    {
        FB_MaiDianSuit suitData = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitData == null)
        {
            return;
        }
        SMDMaiDianSuit data = m_GuiZeLingYuData.GetSuitUnit(m_CurSuitId);
        if (data == null)
        {
            return;
        }

        UIManager.SetSprite(m_StateSp, data.Level > 0 ? "Word_02" : "Word_01");
        m_StateBtn.gameObject.SetActive(m_CurSuitId != m_GuiZeLingYuData.CurSuitId);
    }

    /// <summary>
    /// Started from OnShow through AddAndProcessCoroutine; waits 0.1 seconds, then puts the part
    /// grid back at its origin.
    /// </summary>
    private IEnumerator DelayRefresh()
    {
        yield return new WaitForSeconds(0.1f);

        m_PartGrid.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Derives a star level from the current part row's ID. Child 1 of a star is shown only when
    /// the star's index equals the level, and child 2 on every star below it. For a hundred-level
    /// ID 12045 the level is 45/20 = 2, so stars 0 and 1 show child 2 and star 2 shows child 1. For
    /// an ID 2343 the level is 3.
    /// </summary>
    private void SetStarInfo(bool isLevelUp = false)
    {
        FB_MaiDianPart data = FB_MaiDianPartProvider.Instance.GetDataById(m_GuiZeLingYuData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId));
        if (data == null)
        {
            return;
        }

        if (data.IsLevelHundred)
        {
            int level = data.ID % 1000 / 20;
            for (int i = 0; i < m_StarObj.Count; ++i)
            {
                // Each star object is expected to have children at indices 1, 2 and 3.
                Transform trans = m_StarObj[i].transform.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i == level);
                }
                trans = m_StarObj[i].transform.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i < level);
                }

                // Flashes child 3 of the newest filled star only when called from UpdatePanelInfo
                // (isLevelUp) and the level rose above a recorded one. A recorded value of -1
                // means no flash on first display. Turning the child off and then on restarts it.
                if (i == level - 1 && m_lastStarLevel >= 0 & isLevelUp && m_lastStarLevel < level)
                {
                    m_lastStarLevel = level;
                    trans = m_StarObj[i].transform.GetChild(3);
                    if (trans != null)
                    {
                        trans.gameObject.SetActive(false);
                        trans.gameObject.SetActive(true);
                    }
                }
            }
            // Records the level after every draw, so the next comparison is against what is on
            // screen now.
            if (m_lastStarLevel != level)
            {
                m_lastStarLevel = level;
            }
        }
        else
        {
            // At level 0 no star shows child 2, and child 1 sits on star 0.
            int level = data.ID % 10;
            for (int i = 0; i < m_StarObj.Count; ++i)
            {
                Transform trans = m_StarObj[i].transform.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i == level);
                }
                trans = m_StarObj[i].transform.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i < level);
                }

                if (i == level - 1 && m_lastStarLevel >= 0 & isLevelUp && m_lastStarLevel < level)
                {
                    m_lastStarLevel = level;
                    trans = m_StarObj[i].transform.GetChild(3);
                    if (trans != null)
                    {
                        trans.gameObject.SetActive(false);
                        trans.gameObject.SetActive(true);
                    }
                }
            }
            if (m_lastStarLevel != level)
            {
                m_lastStarLevel = level;
            }
        }
    }

    /// <summary>
    /// Builds one attribute row per entry of the current part row. CurValue shows the current
    /// value, and NextValue shows the gain to the next row's value, prefixed with "+". Rows are
    /// reused and leftovers hidden with the same pattern as the suit grid.
    /// </summary>
    private void SetAttrInfo()
    {
        int curId = m_GuiZeLingYuData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId);
        int nextId = curId + 1;
        FB_MaiDianPart curData = FB_MaiDianPartProvider.Instance.GetDataById(curId);
        // 这里支持拿 n 等级的 0 级属性
        if (curData == null)
        {
            return;
        }

        // Unlike SetStarInfo, the hundred-level case keeps the full remainder (curId % 1000), so
        // lv is 0 only on the true zero row.
        int lv = curData.IsLevelHundred ? (curId % 1000) : curId % 10;
        FB_MaiDianPart nextData = FB_MaiDianPartProvider.Instance.GetDataById(nextId);
        if (m_GuiZeLingYuData.GetPartUnit(m_CurSuitId, m_CurPartId) == null)
        {
            return;
        }

        int m = 0;
        for (int i = 0; i < curData.AttributeIDListLength; ++i)
        {
            int attrName = curData.GetAttributeIDList(i);
            int attrValue = curData.GetAttributeValueList(i);
            // At level 0 the row's own name and value are replaced by the next row's.
            if (lv == 0 && nextData != null)
            {
                attrName = nextData.GetAttributeIDList(i);
                attrValue = nextData.GetAttributeValueList(i);
            }

            GameObject attrUnit = null;
            if (m < m_AttrGrid.transform.childCount)
            {
                attrUnit = m_AttrGrid.transform.GetChild(m).gameObject;
            }
            if (attrUnit == null)
            {
                attrUnit = Instantiate(m_AttrUnit, m_AttrGrid.transform);
            }
            attrUnit.SetActive(true);
            attrUnit.name = attrName.ToString();

            Transform trans = attrUnit.transform;
            Transform transChild = trans.Find("Name");
            if (transChild != null)
            {
                UIManager.SetLabel(transChild.GetComponent<UILabel>(), UITool.GetFormatAttrName(attrName, true) + "：");
            }
            transChild = trans.Find("CurValue");
            if (transChild != null)
            {
                UIManager.SetLabel(transChild.GetComponent<UILabel>(), UIManager.GetAttrValueTxt(attrValue, (EPropertyType)attrName));
            }
            transChild = trans.Find("NextValue");
            if (transChild != null)
            {
                if(nextData != null)
                {
                    transChild.gameObject.SetActive(true);
                    // Gain is the next row's value minus the shown value, e.g. 150 - 100 gives
                    // "+50". At level 0 the shown value is already the next row's, so the gain is
                    // 0 and NextValue is hidden.
                    int v = nextData.GetAttributeValueList(i) - attrValue;
                    if (v > 0)
                    {
                        transChild.gameObject.SetActive(true);
                        UIManager.SetLabel(transChild.GetComponent<UILabel>(), "+" + UIManager.GetAttrValueTxt(v, (EPropertyType)attrName));
                    }
                    else
                    {
                        transChild.gameObject.SetActive(false);
                    }
                }
                else
                {
                    transChild.gameObject.SetActive(false);
                }
            }

            m++;
        }
        for (int i = m; i < m_AttrGrid.transform.childCount; ++i)
        {
            Transform trans = m_AttrGrid.transform.GetChild(i);
            trans.gameObject.SetActive(false);
            trans.name = "-1";
        }

        // Reposition runs only after the leftover rows are hidden, so they take up no space.
        m_AttrGrid.Reposition();
    }

    /// <summary>
    /// Suit level 0 shows skill list entry 0 with the lock visible. Level L shows entry L-1
    /// unlocked, so level 3 uses GetSkillList(2). m_CurSkillId is updated only when the skill row
    /// exists.
    /// </summary>
    private void SetSkillInfo()
    {
        FB_MaiDianSuit suitData = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitData == null)
        {
            return;
        }
        SMDMaiDianSuit data = m_GuiZeLingYuData.GetSuitUnit(m_CurSuitId);
        if (data == null)
        {
            return;
        }

        int level = data.Level;
        if (level == 0)
        {
            FB_PassiveSkillBase data1 = FB_PassiveSkillBaseProvider.Instance.GetDataById(suitData.GetSkillList(0));
            if(data1 == null)
            {
                return;
            }
            m_CurSkillId = suitData.GetSkillList(0);
            UIManager.SetSkillIcon(m_SkillIcon, data1.Icon);
            m_SkillLock.SetActive(true);
            UIManager.SetLabel(m_SkillLevel, level.ToString());
            UIManager.SetLabel(m_SkillDesc, StrDictionary.GetClientDictionaryString(data1.SkillDescId));
        }
        else
        {
            FB_PassiveSkillBase data1 = FB_PassiveSkillBaseProvider.Instance.GetDataById(suitData.GetSkillList(level - 1));
            if (data1 == null)
            {
                return;
            }
            m_CurSkillId = suitData.GetSkillList(level - 1);
            UIManager.SetSkillIcon(m_SkillIcon, data1.Icon);
            m_SkillLock.SetActive(false);
            UIManager.SetLabel(m_SkillLevel, level.ToString());
            UIManager.SetLabel(m_SkillDesc, StrDictionary.GetClientDictionaryString(data1.SkillDescId));
        }
    }

    /// <summary>
    /// While a next row exists, shows the cost: the current row's pay item, the owned count from
    /// the backpack, and PayItem as the needed count. The label text depends on whether the level
    /// is 0. With no next row, the cost item and level-up button are hidden and the max marker is
    /// shown.
    /// </summary>
    private void SetItemInfo()
    {
        int curId = m_GuiZeLingYuData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId);
        int nextId = curId + 1;
        FB_MaiDianPart curData = FB_MaiDianPartProvider.Instance.GetDataById(curId);
        // 这里支持拿 n 等级的 0 级属性
        if (curData == null)
        {
            return;
        }

        int lv = curData.IsLevelHundred ? curId % 1000 : curId % 10;
        FB_MaiDianPart nextData = FB_MaiDianPartProvider.Instance.GetDataById(nextId);
        if (m_GuiZeLingYuData.GetPartUnit(m_CurSuitId, m_CurPartId) == null)
        {
            return;
        }

        if (nextData != null)
        {
            m_CostItem.SetActive(true);
            m_LevelUpBtn.gameObject.SetActive(true);
            m_MaxObj.SetActive(false);

            CItem item = new CItem();
            item.ItemId = curData.PayItemID;
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curData.PayItemID);
            m_CostItemCtrl.SetNeedCount(curData.PayItem);
            m_CostItemCtrl.ChangeItem(item, m_BitNum);
            m_CostItemCtrl.SetBtnOnClickNoneBtn();

            UIManager.SetLabel(m_LevelUpLabel, lv == 0 ? StrDictionary.GetClientDictionaryString(30079004) : StrDictionary.GetClientDictionaryString(30079005));
        }
        else
        {
            m_CostItem.SetActive(false);
            m_LevelUpBtn.gameObject.SetActive(false);
            m_MaxObj.SetActive(true);
        }
    }

    /// <summary>
    /// The photo root is moved to the position stored on the suit row, with z kept at 0.
    /// </summary>
    private void SetPhotoInfo()
    {
        FB_MaiDianSuit data = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (data == null)
        {
            return;
        }

        UIManager.SetSprite(m_PhotoSp, data.Photo);
        m_PhotoRoot.transform.localPosition = new Vector3(data.PositionX, data.PositionY, 0);
    }

    /// <summary>
    /// The model is rebuilt only when none exists or its ID differs from the suit's Model;
    /// otherwise the existing one is shown again.
    /// </summary>
    private void SetFakeObjInfo()
    {
        FB_MaiDianSuit data = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (data == null)
        {
            return;
        }

        int curModId = data.Model;
        if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != curModId)
        {
            m_FakeObj.initFakeObject(curModId, GameManager.gameManager.ActiveScene.FakeObjTrans.gameObject,
            GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1,
            -1, -1, GlobeDefine.EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
    }

    /// <summary>
    /// The step label is shown only once the suit's level is above 0, and that level is formatted
    /// into it. The suit name is set either way.
    /// </summary>
    private void SetStepInfo()
    {
        SMDMaiDianSuit suitData = m_GuiZeLingYuData.GetSuitUnit(m_CurSuitId);
        if(suitData == null)
        {
            return;
        }
        FB_MaiDianSuit data = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (data == null)
        {
            return;
        }

        if(suitData.Level > 0)
        {
            m_Step.gameObject.SetActive(true);
            UIManager.SetLabel(m_Step, StrDictionary.GetClientDictionaryString(1672060, suitData.Level));
        }
        else
        {
            m_Step.gameObject.SetActive(false);
        }
        UIManager.SetLabel(m_Name, data.Name);
    }

    /// <summary>
    /// Sums value × Ratio over every attribute of every server part's current row, skipping entries
    /// with a negative ID or a non-positive value. For example, a value of 200 with ratio 1.5 adds
    /// 300. The total is truncated to long for display.
    /// </summary>
    private void SetCombatPowerInfo()
    {
        FB_MaiDianSuit suit = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suit == null)
        {
            return;
        }
        SMDMaiDianSuit suitData = m_GuiZeLingYuData.GetSuitUnit(m_CurSuitId);
        if (suitData == null)
        {
            return;
        }

        float power = 0;
        for (int i = 0; i < suitData.Parts.Count; ++i)
        {
            int curId = m_GuiZeLingYuData.GetSuitPartLevelId(m_CurSuitId, suitData.Parts[i].Id);
            FB_MaiDianPart curData = FB_MaiDianPartProvider.Instance.GetDataById(curId);
            if (curData != null)
            {
                for (int j = 0; j < curData.AttributeIDListLength; ++j)
                {
                    if (curData.GetAttributeIDList(j) >= 0 && curData.GetAttributeValueList(j) > 0)
                    {
                        power += (curData.GetAttributeValueList(j) * FB_AttrPowerBaseProvider.Instance.GetDataById(curData.GetAttributeIDList(j)).Ratio);
                    }
                }
            }
        }
        if (m_CombatShow != null)
        {
            m_CombatShow.SetCombat((long)power);
        }
    }

    /// <summary>
    /// Compares the current row with the row one below it and plays the attribute effect on each
    /// visible attribute row whose value changed. Child index i is matched to attribute index i,
    /// which holds because SetAttrInfo fills the rows in attribute order. It has to run after
    /// SetAttrInfo. With no lower row, nothing plays.
    /// </summary>
    private void SetEffectInfo()
    {
        int curId = m_GuiZeLingYuData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId);
        FB_MaiDianPart curData = FB_MaiDianPartProvider.Instance.GetDataById(curId);
        FB_MaiDianPart preData = FB_MaiDianPartProvider.Instance.GetDataById(curId - 1);
        if (curData == null || preData == null)
        {
            return;
        }

        Transform trans = null;
        for (int i = 0; i < m_AttrGrid.transform.childCount; ++i)
        {
            if (m_AttrGrid.transform.GetChild(i).gameObject.activeSelf)
            {
                trans = m_AttrGrid.transform.GetChild(i).Find("EffectParent");
                if (curData.GetAttributeIDList(i) >= 0 && trans != null && curData.GetAttributeValueList(i) != preData.GetAttributeValueList(i))
                {
                    EffectManager.Instance.CreateEffect(m_AttrEffectPrefab, trans.gameObject, 0, "AttrEffect", 300);
                }
            }
        }
    }

    /// <summary>
    /// Walks suit units in grid order. The walk ends at the first name that does not parse, and
    /// units named "-1" are skipped.
    /// </summary>
    private void SetAllSuitRedPoint()
    {
        GameObject suitUnit = null;
        for (int i = 0; i < m_SuitGrid.transform.childCount; ++i)
        {
            suitUnit = m_SuitGrid.transform.GetChild(i).gameObject;

            int suitId = -1;
            if (!int.TryParse(suitUnit.name, out suitId))
            {
                return;
            }
            if (suitId >= 0)
            {
                Transform trans = suitUnit.transform.Find("RedPoint");
                if (trans != null)
                {
                    SetSuitRedPoint(suitId, trans);
                }
            }
        }
    }

    private void SetSuitRedPoint(int vSuitId, Transform vTrans)
    {
        vTrans.gameObject.SetActive(m_GuiZeLingYuData.CanShowSuitUnitRedPoint(vSuitId));
    }

    /// <summary>
    /// Same walk as SetAllSuitRedPoint, over the part units of m_CurSuitId.
    /// </summary>
    private void SetAllPartRedPoint()
    {
        GameObject partUnit = null;
        for (int i = 0; i < m_PartGrid.transform.childCount; ++i)
        {
            partUnit = m_PartGrid.transform.GetChild(i).gameObject;

            int partId = -1;
            if (!int.TryParse(partUnit.name, out partId))
            {
                return;
            }
            if (partId >= 0)
            {
                Transform trans = partUnit.transform.Find("RedPoint");
                if (trans != null)
                {
                    SetPartRedPoint(m_CurSuitId, partId, trans);
                }
            }
        }
    }

    private void SetPartRedPoint(int vSuitId, int vPartId, Transform vTrans)
    {
        vTrans.gameObject.SetActive(m_GuiZeLingYuData.CanShowPartUnitLvUpRedPoint(vSuitId, vPartId));
    }

    private void SetStateRedPoint()
    {
        m_StateRedPoint.SetActive(m_GuiZeLingYuData.CanShowSuitUnitActiveRedPoint(m_CurSuitId));
    }

    private void SetLevelUpRedPoint()
    {
        m_LevelUpRedPoint.SetActive(m_GuiZeLingYuData.CanShowPartUnitLvUpRedPoint(m_CurSuitId, m_CurPartId));
    }

    /// <summary>
    /// Handler for Event_UpdateGZLYPanel. It keeps the current suit and part selection and
    /// refreshes everything derived from them. SetStarInfo(true) allows the star flash, and
    /// SetEffectInfo runs after SetAttrInfo has rebuilt the rows.
    /// </summary>
    private void UpdatePanelInfo()
    {
        SetStepInfo();
        SetCombatPowerInfo();
        SetStarInfo(true);

        // The part list is rebuilt because the shown row of each part depends on its current
        // level.
        SetPartList();
        SetAttrInfo();
        SetSkillInfo();
        SetItemInfo();

        SetEffectInfo();

        SetAllSuitRedPoint();
        SetAllPartRedPoint();
        SetStateRedPoint();
        SetLevelUpRedPoint();
    }

    /// <summary>
    /// Handler for Event_UpdateGZLYActivate; refreshes only the state sprite and button.
    /// </summary>
    private void UpdateActivateInfo()
    {
        SetStateBtnInfo();
    }

    private void UpdateJumpInfo(int vId)
    {
    }

    /// <summary>
    /// Handler for Event_GZLYPlayEffect; the effect is created under m_EffectParent.
    /// </summary>
    private void PlayEffect()
    {
        EffectManager.Instance.CreateEffect("WSUIeffect/" + EffectName, m_EffectParent, 0, EffectName, 2000);
    }

    /// <summary>
    /// 按钮回调
    /// </summary>
    /// <param name="go"></param>
    private void OnSuitUnitBtnClick(GameObject go)
    {
        // Reads the suit ID from the unit's name and ignores units whose ID has no config row. It
        // stores the new selection, then refreshes the suit-wide views. Finally it selects the
        // part unit whose name equals the suit's first item-list entry.
        int suitId = -1;
        if (!int.TryParse(go.name, out suitId))
        {
            return;
        }
        FB_MaiDianSuit sData = FB_MaiDianSuitProvider.Instance.GetDataById(suitId);
        if (sData == null)
        {
            return;
        }

        // Must be set before the calls below, since they all read m_CurSuitId.
        m_CurSuitId = suitId;

        ClearAllButtonSelect();
        SetButtonSelect(go.transform, true);
        SetSuitCenterOn(go, suitId);

        SetPartList();
        SetPhotoInfo();
        SetFakeObjInfo();
        SetStepInfo();
        SetCombatPowerInfo();
        SetAllPartRedPoint();
        SetStateRedPoint();

        // If no part unit's name equals that value, no part is selected and m_CurPartId keeps its
        // previous value.
        SetSelectPartUnit(sData.GetItemList(0));
    }

    /// <summary>
    /// Selects the first grid child, whatever its name; with no children, nothing happens.
    /// </summary>
    private void SetSelectFirstUnit()
    {
        if (m_SuitGrid.transform.childCount > 0)
        {
            OnSuitUnitBtnClick(m_SuitGrid.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// Searches units in order for vSuitId and stops at the first unit whose ID is 0 or less. If
    /// the ID is not found, it falls back to the first unit.
    /// </summary>
    private void SetSelectIdUnit(int vSuitId)
    {
        int suitId = -1;
        for (int i = 0; i < m_SuitGrid.transform.childCount; i++)
        {
            GameObject suitUnit = m_SuitGrid.transform.GetChild(i).gameObject;
            if (int.TryParse(suitUnit.name, out suitId))
            {
                if (suitId <= 0)
                {
                    break;
                }
                else if (suitId == vSuitId)
                {
                    OnSuitUnitBtnClick(suitUnit);
                    return;
                }
            }
        }
        SetSelectFirstUnit();
    }

    /// <summary>
    /// Selects the first suit that shows a red point, stopping at the first unparsable or negative
    /// name; otherwise it selects the first unit.
    /// </summary>
    private void SetSelectRedPointUnit()
    {
        int suitId = -1;
        for (int i = 0; i < m_SuitGrid.transform.childCount; i++)
        {
            if (!int.TryParse(m_SuitGrid.transform.GetChild(i).gameObject.name, out suitId) || suitId < 0)
            {
                break;
            }
            if (m_GuiZeLingYuData.CanShowSuitUnitRedPoint(suitId))
            {
                OnSuitUnitBtnClick(m_SuitGrid.transform.GetChild(i).gameObject);
                return;
            }
        }
        SetSelectFirstUnit();
    }

    /// <summary>
    /// Handles a click on a part unit, reading the part ID from its name. Clicking the part that is
    /// already selected only triggers its item control's click behaviour and does not refresh.
    /// </summary>
    private void OnPartUnitBtnClick(GameObject go)
    {
        int partId = -1;
        if (!int.TryParse(go.name, out partId))
        {
            return;
        }
        FB_MaiDianPart pData = FB_MaiDianPartProvider.Instance.GetDataById(partId);
        if (pData == null)
        {
            return;
        }
        if (m_CurPartId == partId)
        {
            Transform trans = go.transform.Find("SquareItemBig");
            if (trans != null)
            {
                UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject);
                if (itemCtrl == null)
                {
                    return;
                }
                itemCtrl.BtnOnClickNoneBtn();
            }
            return;
        }

        // Stored before the refresh calls, which all read m_CurPartId.
        m_CurPartId = partId;

        ClearAllPartButtonSelect();
        SetPartButtonSelect(go.transform, true);

        SetStateBtnInfo();
        SetStarInfo();
        SetAttrInfo();
        SetSkillInfo();
        SetItemInfo();
        SetLevelUpRedPoint();
    }

    /// <summary>
    /// Same stop rule as SetSelectIdUnit, but with no fallback; if no unit matches, nothing is
    /// selected.
    /// </summary>
    private void SetSelectPartUnit(int vPartId)
    {
        int partId = -1;
        for (int i = 0; i < m_PartGrid.transform.childCount; i++)
        {
            GameObject partUnit = m_PartGrid.transform.GetChild(i).gameObject;
            if (int.TryParse(partUnit.name, out partId))
            {
                if (partId <= 0)
                {
                    break;
                }
                else if (partId == vPartId)
                {
                    OnPartUnitBtnClick(partUnit);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Sends action 3 when the suit's level is above 0 and action 2 otherwise, always with the suit
    /// ID.
    /// </summary>
    private void OnStateBtnClick()
    {
        FB_MaiDianSuit suitData = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitData == null)
        {
            return;
        }
        SMDMaiDianSuit data = m_GuiZeLingYuData.GetSuitUnit(m_CurSuitId);
        if (data == null)
        {
            return;
        }

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (data.Level > 0)
        {
            CG_MaiDianSuit_Ask req = new CG_MaiDianSuit_Ask();
            req.MaiDian = 601;
            req.Action = 3;
            req.SuitId = m_CurSuitId;
            NetworkSystem.Instance.SendMessage(req);
        }
        else
        {
            CG_MaiDianSuit_Ask req = new CG_MaiDianSuit_Ask();
            req.MaiDian = 601;
            req.Action = 2;
            req.SuitId = m_CurSuitId;
            NetworkSystem.Instance.SendMessage(req);
        }
    }

    private void OnSkillPreviewBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Converts the button position into the first UIRoot's local space, which is where the
        // skill tip is placed.
        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, vPos, m_CurSkillId, -1, 1);
    }

    private void OnLevelUpBtnClick()
    {
        // The sound plays even when the guard below returns without sending.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_CurSuitId < 0 || m_CurPartId < 0)
        {
            return;
        }

        CG_MaiDianSuit_Ask req = new CG_MaiDianSuit_Ask();
        req.MaiDian = 601;
        req.Action = 1;
        req.SuitId = m_CurSuitId;
        // Param carries the part unit's normalised level-1 ID, not the current-level row ID.
        req.Param = m_CurPartId;
        NetworkSystem.Instance.SendMessage(req);
    }
}
