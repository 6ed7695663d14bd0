/*
 * Drives an NGUI panel that lists suits from the FB_MaiDianSuit config and shows the parts of the
 * selected suit. For the selected part it shows the star bar, attributes, passive skill and
 * upgrade cost, and it sends activate, change and level-up requests to the server. Suit, part and
 * attribute rows are pooled grid children whose names carry numeric ids, so click handlers and
 * red-point passes recover ids by parsing names, and spare children are hidden and renamed "-1".
 * Selection flows downward: a suit click sets m_CurSuitId, rebuilds the part list and selects a
 * part, which sets m_CurPartId and refreshes the per-part widgets. Every Set method reads those
 * two fields, so they must be set before it runs. Player state is read from LongHunData on each
 * call, and registered events re-run the refresh methods without changing the selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;
using Games.GlobeDefine;
using Games.FakeObject;

public class LongHunUILogic : ComponentBase
{
    //! 玩法Layout
    private UICommonTitle m_Title;

    //! 套装列表SV
    private UIScrollView m_SuitSV;
    //! 套装列表Grid
    private UIGrid m_SuitGrid;
    //! 套装列表Center
    private UICenterOnChild m_SuitCenter;
    //! 套装列表Unit
    private GameObject m_SuitUnit;

    //! 栏位列表Grid
    private UIGrid m_PartGrid;
    //! 栏位列表Unit
    private GameObject m_PartUnit;

    //! 激活状态Sp
    private UISprite m_StateSp;
    //! 激活条Grid
    private UIGrid m_StarGrid;
    //! 激活条对象列表
    private List<GameObject> m_StarObj;

    //! 属性SV
    private UIScrollView m_AttrSV;
    //! 属性Grid
    private UIGrid m_AttrGrid;
    //! 属性Unit
    private GameObject m_AttrUnit;

    //! 技能图标Sp
    private UISprite m_SkillIcon;
    //! 技能锁定标识
    private GameObject m_SkillLock;
    //! 技能等级文本
    private UILabel m_SkillLevel;
    //! 技能描述文本
    private UILabel m_SkillDesc;

    //! 消耗物品
    private GameObject m_CostItem;
    //! 消耗物品控制脚本
    private UIItemCtrl m_CostItemCtrl;
    //! 升级文本
    private UILabel m_LevelUpLabel;
    //! 满级标记
    private GameObject m_MaxObj;

    //! 套装照片节点
    private GameObject m_PhotoRoot;
    //! 套装照片Sp
    private UISprite m_PhotoSp;
    //! 套装三维对象
    private UITexture m_FakeTexture;
    //! 套装等级文本
    private UILabel m_Step;
    //! 套装名字文本
    private UILabel m_Name;

    //! 战斗力信息节点
    private GameObject m_CombatPowerRoot;
    //! 战斗力信息Prefab
    private GameObject m_CombatPowerPrefab;
    //! 战斗力信息脚本
    private CombatShow m_CombatShow;

    //! 挂件属性提升特效Prefab路径
    private string m_AttrEffectPrefab;

    //! 激活按钮红点
    private GameObject m_StateRedPoint;
    //! 升级按钮红点
    private GameObject m_LevelUpRedPoint;

    //! 激活按钮
    private UIButton m_StateBtn;
    //! 技能预览界面
    private UIButton m_SkillPreviewBtn;
    //! 升级按钮
    private UIButton m_LevelUpBtn;

    //! 物品品质显示
    private int m_BitNum;
    //! 当前选中的套装Id
    private int m_CurSuitId;
    //! 当前选中的栏位Id
    private int m_CurPartId;
    //! 当前选中的技能Id
    private int m_CurSkillId;

    //! 所有套装信息
    private List<FB_MaiDianSuit> m_ShowList;
    //! 所有栏位信息
    private List<FB_MaiDianPart> m_PartList;

    //! 三维对象
    private FakeObject m_FakeObj;

    /// <summary>
    /// Used both as the file name appended to the effect folder path and as the effect's name in
    /// PlayEffect.
    /// </summary>
    private string EffectName = "WS_UI_jihuo";
    /// <summary>
    /// Node under which PlayEffect creates its effect; bound from inspector slot 27.
    /// </summary>
    private GameObject m_EffectParent;
    /// <summary>
    /// Star count last shown by SetStarInfo; -1 means none shown yet, which keeps the level-up
    /// flash from playing on the first display.
    /// </summary>
    private int m_lastStarLevel = -1;

    //! 龙魂数据
    private LongHunData m_LongHunData { get { return GameManager.gameManager.PlayerDataPool.LongHunData; } }

    /// <summary>
    /// Creates the containers and resets selection; must run before InitInspector, which clears and
    /// fills m_StarObj.
    /// </summary>
    private void InitVariables()
    {
        m_StarObj = new List<GameObject>();
        m_AttrEffectPrefab = "WSUIeffect/WS_UI_shuxingtisheng_01";

        // Fixed display setting handed to UIItemCtrl.ChangeItem for both the part icons and the
        // cost item.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(1301);
        // -1 means no selection; OnLevelUpBtnClick refuses to send while either id is negative.
        m_CurSuitId = -1;
        m_CurPartId = -1;
        m_CurSkillId = -1;

        m_ShowList = new List<FB_MaiDianSuit>();
        m_PartList = new List<FB_MaiDianPart>();

        m_FakeObj = new FakeObject();
    }

    /// <summary>
    /// Binds widgets by fixed position in the inspector lists, objList slots 0 to 27 and button
    /// slots 0 to 2, so the prefab's list order must match these indices exactly.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> objList = attrList.m_lstGameObj;
        List<UILabel> labelList = attrList.m_lstLabel;
        List<UIButton> btnList = attrList.m_lstUIButton;

        m_Title = CheckAndAddComp<UICommonTitle>(objList[0]);
        m_Title.Init(844,true,false, MONEYTYPE.MoneyType_Coupon, MONEYTYPE.MoneyType_LongHun, MONEYTYPE.MoneyType_Gold, MONEYTYPE.None);
		m_Title.SetTitle(StrDictionary.GetClientDictionaryString(30079101));

        m_SuitSV = objList[1].GetComponent<UIScrollView>();
        m_SuitGrid = objList[2].GetComponent<UIGrid>();
        // The center-on-child component sits on the suit grid's own GameObject; SetSuitCenterOn
        // toggles and drives it.
        m_SuitCenter = m_SuitGrid.gameObject.GetComponent<UICenterOnChild>();
        m_SuitUnit = objList[3];

        m_PartGrid = objList[4].GetComponent<UIGrid>();
        m_PartUnit = objList[5];

        m_StateSp = objList[6].GetComponent<UISprite>();
        m_StarGrid = objList[7].GetComponent<UIGrid>();
        // Star slots are the star grid's children in hierarchy order, so list index i is star i in
        // SetStarInfo.
        m_StarObj.Clear();
        for (int i = 0; i < m_StarGrid.transform.childCount; i++)
        {
            m_StarObj.Add(m_StarGrid.transform.GetChild(i).gameObject);
        }

        m_AttrSV = objList[8].GetComponent<UIScrollView>();
        m_AttrGrid = objList[9].GetComponent<UIGrid>();
        m_AttrUnit = objList[10];

        m_SkillIcon = objList[11].GetComponent<UISprite>();
        m_SkillLock = objList[12];
        m_SkillLevel = objList[13].GetComponent<UILabel>();
        m_SkillDesc = objList[14].GetComponent<UILabel>();

        m_CostItem = objList[15];
        m_CostItemCtrl = CheckAndAddComp<UIItemCtrl>(m_CostItem);
        m_LevelUpLabel = objList[16].GetComponent<UILabel>();
        m_MaxObj = objList[17];

        m_PhotoRoot = objList[18];
        m_PhotoSp = objList[19].GetComponent<UISprite>();
        m_FakeTexture = objList[20].GetComponent<UITexture>();
        // Shows the fake-object camera's render target, which is where the model set up in
        // SetFakeObjInfo is drawn.
        m_FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        m_Step = objList[21].GetComponent<UILabel>();
        m_Name = objList[22].GetComponent<UILabel>();

        m_CombatPowerRoot = objList[23];
        m_CombatPowerPrefab = objList[24];
        // Instantiates the combat power prefab under its root, and m_CombatShow drives the clone,
        // not the template.
        var comPowerObj = NGUITools.AddChild(m_CombatPowerRoot, m_CombatPowerPrefab);
        m_CombatShow = CheckAndAddComp<CombatShow>(comPowerObj);

        m_StateRedPoint = objList[25];
        m_LevelUpRedPoint = objList[26];

        m_EffectParent = objList[27];

        m_StateBtn = btnList[0];
        m_StateBtn.onClick.Add(new EventDelegate(OnStateBtnClick));
        m_SkillPreviewBtn = btnList[1];
        // This delegate passes the button's GameObject so OnSkillPreviewBtnClick can place the tip
        // at the button.
        m_SkillPreviewBtn.onClick.Add(new EventDelegate(OnSkillPreviewBtnClick, m_SkillPreviewBtn.gameObject));
        m_LevelUpBtn = btnList[2];
        m_LevelUpBtn.onClick.Add(new EventDelegate(OnLevelUpBtnClick));
    }

    /// <summary>
    /// Builds state, binds widgets, registers events and shows the panel, in that order; OnShow
    /// before InitInspector would reach unbound grids.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();

        // OnEnable and Start are called here directly, so event registration and the first OnShow
        // happen during Awake.
        OnEnable();
        Start();

    }

    private void Start()
    {
        OnShow();
    }

    public override void OnEnable()
    {
        // Event_UpdateLongHunPanel gets both a no-argument handler and an int-argument handler;
        // OnDisable removes each with the same event type and signature.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLongHunPanel, new System.Action(UpdatePanelInfo));
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLongHunActivate, new System.Action(UpdateActivateInfo));
        CEventManager.Instance.RegisterEvent(EEventType.Event_LongHunPlayEffect, new System.Action(PlayEffect));
        // 气泡框
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateLongHunPanel, new System.Action<int>(UpdateJumpInfo));
    }

    public override void Update()
    {
        
    }

    public override void OnDisable()
    {
        // Mirrors OnEnable entry for entry, with matching event types and argument signatures.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLongHunPanel, new System.Action(UpdatePanelInfo));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLongHunActivate, new System.Action(UpdateActivateInfo));
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_LongHunPlayEffect, new System.Action(PlayEffect));
        // 气泡框
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateLongHunPanel, new System.Action<int>(UpdateJumpInfo));
    }

    private void Dispose()
    {
        // 隐藏所有三维对象
        if (m_FakeObj != null)
        {
            m_FakeObj.HideFakeObj(true);
        }
    }

    public override void OnDestroy()
    {
        // Hides the model first, then unregisters events through OnDisable.
        Dispose();

        OnDisable();
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    public void OnShow()
    {
        // SetSuitList must run first, because the red-point pass and the auto-selection both parse
        // suit ids from the child names it writes.
        SetSuitList();
        // Lays the grid out and rewinds the scroll view before any suit is selected and centered.
        SetSuitPosition();
        SetAllSuitRedPoint();
        SetSelectRedPointUnit();// 优先选择带有红点的子项按钮

        // Resets the part grid position again 0.1 s later; see DelayRefresh.
        AddAndProcessCoroutine(DelayRefresh());
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    public void OnHide()
    {

    }

    /// <summary>
    /// 设置套装列表
    /// </summary>
    private void SetSuitList()
    {
        // Rebuilt from the full suit config on every OnShow, keeping only suits LongHunData allows
        // to show, in the provider's enumeration order.
        m_ShowList.Clear();
        foreach (var item in FB_MaiDianSuitProvider.Instance.GetData())
        {
            if (m_LongHunData.IsSuitCanShow(item.Value.ID))
            {
                m_ShowList.Add(item.Value);
            }
        }
        FillListInfo(m_ShowList);
    }

    /// <summary>
    /// 填充列表信息
    /// </summary>
    /// <param name="vList"></param>
    private void FillListInfo(List<FB_MaiDianSuit> vList)
    {
        // Reuses grid children by index and instantiates from m_SuitUnit only when the grid has
        // fewer children than entries.
        int index = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            var item = vList[i];
            GameObject suitObj = null;
            if (index < m_SuitGrid.transform.childCount)
            {
                suitObj = m_SuitGrid.transform.GetChild(index).gameObject;
            }
            if (suitObj == null)
            {
                suitObj = GameObject.Instantiate(m_SuitUnit, m_SuitGrid.transform);
            }
            suitObj.SetActive(true);
            // The name is the suit id as text; OnSuitUnitBtnClick, SetAllSuitRedPoint and the
            // selection helpers parse it back.
            suitObj.name = item.ID.ToString();

            SetSuitUnitInfo(suitObj.transform, item);

            // Assigned, not added, so a reused child keeps a single click handler.
            UIEventListener.Get(suitObj).onClick = OnSuitUnitBtnClick;

            index++;
        }

        // Children left from a longer earlier list are hidden and named "-1", which the
        // name-parsing loops skip or stop at. Example: 5 children and 3 suits leave children 3 and
        // 4 hidden as "-1".
        for (int i = index; i < m_SuitGrid.transform.childCount; i++)
        {
            var childTrans = m_SuitGrid.transform.GetChild(i);
            childTrans.gameObject.SetActive(false);
            childTrans.name = "-1";
        }
    }

    /// <summary>
    /// 设置套装列表位置
    /// </summary>
    private void SetSuitPosition()
    {
        m_SuitGrid.Reposition();
        m_SuitSV.ResetPosition();
    }

    /// <summary>
    /// 设置套装单元信息
    /// </summary>
    /// <param name="vTrans"></param>
    /// <param name="vData"></param>
    private void SetSuitUnitInfo(Transform vTrans, FB_MaiDianSuit vData)
    {
        // Missing child nodes are skipped, so a unit prefab may omit any of UnSelect, Select or
        // Name.
        if (vData == null) return;

        var trans = vTrans.Find("UnSelect");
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
    /// 设置单元按钮选中状态
    /// </summary>
    /// <param name="vTrans"></param>
    /// <param name="bSelect"></param>
    private void SetButtonSelect(Transform vTrans, bool bSelect)
    {
        // Disabling the collider on the selected suit stops it being clicked again until another
        // suit is chosen.
        var col = vTrans.GetComponent<BoxCollider>();
        if (col != null)
        {
            col.enabled = !bSelect;
        }

        var trans = vTrans.Find("Select");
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

    /// <summary>
    /// 清除所有套装按钮选中状态
    /// </summary>
    private void ClearAllButtonSelect()
    {
        // Walks every child, hidden ones included, so no highlight is left over after a list
        // rebuild.
        for (int i = 0; i < m_SuitGrid.transform.childCount; i++)
        {
            var childTrans = m_SuitGrid.transform.GetChild(i);

            SetButtonSelect(childTrans, false);
        }
    }

    /// <summary>
    /// 设置套装中心按钮
    /// </summary>
    /// <param name="vGo"></param>
    /// <param name="vId"></param>
    private void SetSuitCenterOn(GameObject vGo, int vId)
    {
        // With fewer than four children, hidden ones counted, no centering is attempted.
        if (m_SuitGrid.transform.childCount < 4) return;

        // If the selected suit is one of the first three children, centering is switched off
        // instead and the list stays at its start; any later child is centered. Example: with 6
        // children, picking index 4 calls CenterOn, picking index 1 disables m_SuitCenter.
        bool bCenter = true;
        for (int i = 0; i < m_SuitGrid.transform.childCount; i++)
        {
            var item = m_SuitGrid.transform.GetChild(i);

            if (item.name == vId.ToString() && i < 3)
            {
                bCenter = false;
                m_SuitCenter.enabled = false;
                break;
            }
        }

        if (bCenter) m_SuitCenter.CenterOn(vGo.transform);
    }

    /// <summary>
    /// 设置栏位列表
    /// </summary>
    private void SetPartList()
    {
        m_PartList.Clear();
        var dataById = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (dataById == null) return;

        var suitUnit = m_LongHunData.GetSuitUnit(m_CurSuitId);
        if (suitUnit == null) return;
        // ItemList slot i lines up with suitUnit.Parts[i]; a slot is used only if its config entry
        // is positive and the player data has a part at that index, and the record shown is the
        // one GetSuitPartIdByLevel picks for that entry and the part's saved level.
        for (int i = 0; i < dataById.ItemListLength; i++)
        {
            if (dataById.GetItemList(i) > 0 && suitUnit.Parts != null && i < suitUnit.Parts.Count)
            {
                // 使用等级对应的ID
                var d = FB_MaiDianPartProvider.Instance.GetDataById(m_LongHunData.GetSuitPartIdByLevel(dataById.GetItemList(i), suitUnit.Parts[i].Level));
                if (d != null)
                {
                    m_PartList.Add(d);
                }
            }
        }
        FillPartListInfo(m_PartList);
    }

    /// <summary>
    /// 填充栏位列表
    /// </summary>
    /// <param name="vList"></param>
    private void FillPartListInfo(List<FB_MaiDianPart> vList)
    {
        // Same pooling as the suit list: reuse children by index, instantiate only when short.
        int index = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            var item = vList[i];
            GameObject partObj = null;
            if (index < m_PartGrid.transform.childCount)
            {
                partObj = m_PartGrid.transform.GetChild(index).gameObject;
            }
            if (partObj == null)
            {
                partObj = GameObject.Instantiate(m_PartUnit, m_PartGrid.transform);
            }
            partObj.SetActive(true);
            // Names the child by a level-independent id: the last digit becomes 1, or for
            // level-hundred parts the last three digits become 001. Example: 12345 becomes 12341,
            // or 12001 when IsLevelHundred. This name is what m_CurPartId, the part red points and
            // the level-up request use.
            partObj.name = item.IsLevelHundred ? (item.ID / 1000 * 1000 + 1).ToString() : (item.ID / 10 * 10 + 1).ToString();

            SetPartUnitInfo(partObj.transform, item);

            UIEventListener.Get(partObj).onClick = OnPartUnitBtnClick;

            index++;
        }

        for (int i = index; i < m_PartGrid.transform.childCount; i++)
        {
            var childTrans = m_PartGrid.transform.GetChild(i);
            childTrans.gameObject.SetActive(false);
            childTrans.name = "-1";
        }

        // Lays out the grid and snaps it back to its origin.
        m_PartGrid.Reposition();
        m_PartGrid.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 设置栏位单元信息
    /// </summary>
    /// <param name="vTrans"></param>
    /// <param name="vData"></param>
    private void SetPartUnitInfo(Transform vTrans, FB_MaiDianPart vData)
    {
        if (vData == null) return;

        var suitUnit = m_LongHunData.GetSuitUnit(m_CurSuitId);
        if (suitUnit == null) return;

        // A record with no cost item configured borrows the one from the record with id one lower;
        // if that record is missing too, the unit is left unfilled.
        var payItemId = vData.PayItemID;
        // 避免未配置消耗道具
        if (payItemId <= 0)
        {
            var originalPartData = FB_MaiDianPartProvider.Instance.GetDataById(vData.ID - 1);
            if (originalPartData == null)
            {
                return;
            }
            payItemId = originalPartData.PayItemID;
        }


        var payItem = FB_CommonItemProvider.Instance.GetDataById(payItemId);
        if (payItem == null) return;

        var trans = vTrans.Find("SquareItemBig");

        if (trans != null)
        {
			// The icon always carries a count of 1; the count label is cleared further down.
			CItem item = new CItem();
            item.ItemId = payItem.Id;
            item.ItemCount = 1;
            var ctrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject);
            // Finds the saved part in the same slot group as vData, meaning same id / 1000 for
            // level-hundred parts or same id / 10 otherwise, and sets the need count to 2 at level
            // 0, else 1.
            for (int i = 0; i < suitUnit.Parts.Count; i++)
            {
                // 使用等级对应的ID判断
                if (vData.IsLevelHundred ? suitUnit.Parts[i].Id / 1000 == vData.ID / 1000 : suitUnit.Parts[i].Id / 10 == vData.ID / 10)
                {
                    ctrl.SetNeedCount(suitUnit.Parts[i].Level == 0 ? 2 : 1, true);
                }
            }
            ctrl.ChangeItem(item, m_BitNum);
            ctrl.SetCountLabel("");
            ctrl.SetBtnOnClickNoneBtn();
        }
        trans = vTrans.Find("Name");
        if (trans != null)
        {
            UIManager.SetLabel(trans.GetComponent<UILabel>(), payItem.Name);
        }
        // SelectIcon is also a label and carries the item's name, like Name.
        trans = vTrans.Find("SelectIcon");
        if (trans != null)
        {
            UIManager.SetLabel(trans.GetComponent<UILabel>(), payItem.Name);
        }
    }

    /// <summary>
    /// 设置栏位单元按钮选中状态
    /// </summary>
    /// <param name="vTrans"></param>
    /// <param name="bSelect"></param>
    private void SetPartButtonSelect(Transform vTrans, bool bSelect)
    {
        // Unlike SetButtonSelect, the collider stays on, so clicking the already selected part
        // reaches OnPartUnitBtnClick again and opens the item view there.
        var trans = vTrans.Find("Select");
        if (trans != null)
        {
            trans.gameObject.SetActive(bSelect);
        }
    }

    /// <summary>
    /// 清除所有栏位按钮选中状态
    /// </summary>
    private void ClearAllPartButtonSelect()
    {
        for (int i = 0; i < m_PartGrid.transform.childCount; i++)
        {
            var childTrans = m_PartGrid.transform.GetChild(i);

            SetPartButtonSelect(childTrans, false);
        }
    }

    /// <summary>
    /// 设置激活按钮信息
    /// </summary>
    private void SetStateBtnInfo()
    {
        var suitData = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitData == null) return;

        var suitUnit = m_LongHunData.GetSuitUnit(m_CurSuitId);
        if (suitUnit == null) return;

        // Word_02 when the suit level is above 0, Word_01 otherwise, matching the Change and
        // Active requests OnStateBtnClick sends.
        UIManager.SetSprite(m_StateSp, suitUnit.Level > 0 ? "Word_02" : "Word_01");
        // Hidden when the selected suit is already the one LongHunData reports as current.
        m_StateBtn.gameObject.SetActive(m_CurSuitId != m_LongHunData.CurSuitId);
    }

    /// <summary>
    /// 延迟刷新列表信息
    /// </summary>
    /// <returns></returns>
    IEnumerator DelayRefresh()
    {
        // Repeats the part grid reset 0.1 seconds after OnShow, on top of the reset in
        // FillPartListInfo.
        yield return new WaitForSeconds(0.1f);
        m_PartGrid.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 设置激活条信息
    /// </summary>
    private void SetStarInfo(bool isLevelUp = false)
    {
        // Star count comes from the current level record id of the selected part.
        var dataById = FB_MaiDianPartProvider.Instance.GetDataById(m_LongHunData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId));
        if (dataById == null) return;

        if (dataById.IsLevelHundred)
        {
            // Level-hundred ids give one star per 20 levels of the last three digits. Example: an
            // id ending 045 gives 45 / 20 = 2 stars.
            int starNum = dataById.ID % 1000 / 20;
            for (int i = 0; i < m_StarObj.Count; i++)
            {
                // Each star object needs at least four children: child 1 marks the next star (i ==
                // starNum), child 2 a lit star (i < starNum), child 3 the level-up flash.
                var trans = m_StarObj[i].transform.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i == starNum);
                }
                trans = m_StarObj[i].transform.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i < starNum);
                }
                // The flash replays, by toggling child 3 off and on, only on the newest lit star,
                // only on a level-up refresh, and only when a smaller count was already recorded.
                // The first display after opening has m_lastStarLevel at -1 and never flashes.
                if (i == starNum - 1 && m_lastStarLevel >= 0 & isLevelUp && m_lastStarLevel < starNum)
                {
                    m_lastStarLevel = starNum;
                    trans = m_StarObj[i].transform.GetChild(3);
                    if (trans != null)
                    {
                        trans.gameObject.SetActive(false);
                        trans.gameObject.SetActive(true);
                    }
                }
            }
            // Records the count shown so the next level-up refresh can compare against it; part
            // switches update it too.
            if (this.m_lastStarLevel != starNum)
            {
                this.m_lastStarLevel = starNum;

            }
        }
        else
        {
            // Other ids keep the star count in the last digit. Example: id 12343 gives 3 stars.
            int starNum = dataById.ID % 10;
            for (int i = 0; i < m_StarObj.Count; i++)
            {
                var trans = m_StarObj[i].transform.GetChild(1);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i == starNum);
                }
                trans = m_StarObj[i].transform.GetChild(2);
                if (trans != null)
                {
                    trans.gameObject.SetActive(i < starNum);
                }
                // Same flash rule as the level-hundred branch.
                if (i == starNum - 1 && m_lastStarLevel >= 0 & isLevelUp && m_lastStarLevel < starNum)
                {
                    m_lastStarLevel = starNum;
                    trans = m_StarObj[i].transform.GetChild(3);
                    if (trans != null)
                    {
                        trans.gameObject.SetActive(false);
                        trans.gameObject.SetActive(true);
                    }
                }
            }

            if (m_lastStarLevel != starNum)
            {
                this.m_lastStarLevel = starNum;

            }
        }
    }

    /// <summary>
    /// 设置属性信息
    /// </summary>
    private void SetAttrInfo()
    {
        // Compares the current level record with the record at id + 1; no next record means the
        // part is at max level.
        var curId = m_LongHunData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId);
        var nextId = curId + 1;
        var curData = FB_MaiDianPartProvider.Instance.GetDataById(curId);
        if (curData == null) return;

        // 等级100的由数量控制部件位，这里通过Id判断等级
        var curLv = curData.IsLevelHundred ? curId % 1000 : curId % 10;
        var nextData = FB_MaiDianPartProvider.Instance.GetDataById(nextId);

        var partUnit = m_LongHunData.GetPartUnit(m_CurSuitId, m_CurPartId);
        if (partUnit == null) return;

        int attrInfoNum = 0;
        for (int i = 0; i < curData.AttributeIDListLength; i++)
        {
            int attrId = curData.GetAttributeIDList(i);
            int attrCurValue = curData.GetAttributeValueList(i);
            // At level 0 the rows show the next record's ids and values, so a part at level 0
            // previews what its first level gives; its NextValue then works out to zero and is
            // hidden.
            if (curLv == 0 && nextData != null)
            {
                attrId = nextData.GetAttributeIDList(i);
                attrCurValue = nextData.GetAttributeValueList(i);
            }

            GameObject attrObj = null;
            // Same pooling pattern as the other grids, one row per attribute index.
            if (attrInfoNum < m_AttrGrid.transform.childCount)
            {
                attrObj = m_AttrGrid.transform.GetChild(attrInfoNum).gameObject;
            }
            if (attrObj == null)
            {
                attrObj = GameObject.Instantiate(m_AttrUnit, m_AttrGrid.transform);
            }
            attrObj.SetActive(true);
            attrObj.name = attrId.ToString();
            var objTrans = attrObj.transform;

            var trans = objTrans.Find("Name");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), UITool.GetFormatAttrName(attrId) + "：");
            }
            trans = objTrans.Find("CurValue");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), UIManager.GetAttrValueTxt(attrCurValue, (EPropertyType)attrId));
            }
            trans = objTrans.Find("NextValue");
            if (trans != null)
            {
                if (nextData != null)
                {
                    trans.gameObject.SetActive(true);
                    // Shows only a positive gain, next value minus shown value at the same
                    // attribute index, so both records must list attributes in the same order.
                    // Example: 100 now and 150 next shows "+" and 50; an equal or lower value
                    // hides the field.
                    var nextValue = nextData.GetAttributeValueList(i) - attrCurValue;
                    if (nextValue > 0)
                    {
                        trans.gameObject.SetActive(true);
                        UIManager.SetLabel(trans.GetComponent<UILabel>(), "+" + UIManager.GetAttrValueTxt(nextValue, (EPropertyType)attrId));
                    }
                    else
                    {
                        trans.gameObject.SetActive(false);
                    }
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }
            }

            attrInfoNum++;
        }

        // Hides rows left from a part with more attributes and names them "-1".
        for (int i = attrInfoNum; i < m_AttrGrid.transform.childCount; i++)
        {
            var childTrans = m_AttrGrid.transform.GetChild(i);
            childTrans.gameObject.SetActive(false);
            childTrans.name = "-1";
        }

        m_AttrGrid.Reposition();
    }

    /// <summary>
    /// 设置技能信息
    /// </summary>
    private void SetSkillInfo()
    {
        var suitDataById = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitDataById == null) return;

        var suitUnit = m_LongHunData.GetSuitUnit(m_CurSuitId);
        if (suitUnit == null) return;

        // Level 0 shows the first skill of the list, locked; level n shows skill n - 1, unlocked.
        // Example: level 3 shows GetSkillList(2). m_CurSkillId keeps the id for the preview tip.
        var curLevel = suitUnit.Level;
        if (curLevel == 0)
        {
            var skillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(suitDataById.GetSkillList(0));
            if (skillData == null) return;

            m_CurSkillId = suitDataById.GetSkillList(0);
            UIManager.SetSkillIcon(m_SkillIcon, skillData.Icon);
            m_SkillLock.SetActive(true);
            UIManager.SetLabel(m_SkillLevel, curLevel.ToString());
            UIManager.SetLabel(m_SkillDesc, StrDictionary.GetClientDictionaryString(skillData.SkillDescId));

        }
        else
        {
            var skillData = FB_PassiveSkillBaseProvider.Instance.GetDataById(suitDataById.GetSkillList(curLevel - 1));
            if (skillData == null) return;

            m_CurSkillId = suitDataById.GetSkillList(curLevel - 1);
            UIManager.SetSkillIcon(m_SkillIcon, skillData.Icon);
            m_SkillLock.SetActive(false);
            UIManager.SetLabel(m_SkillLevel, curLevel.ToString());
            UIManager.SetLabel(m_SkillDesc, StrDictionary.GetClientDictionaryString(skillData.SkillDescId));
        }
    }

    /// <summary>
    /// 设置物品信息
    /// </summary>
    private void SetItemInfo()
    {
        var curId = m_LongHunData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId);
        var nextId = curId + 1;
        // Takes the remainder by 1000 for both id schemes; it only chooses between strings
        // 30079004 (remainder 0) and 30079005 for the level-up label.
        var curLv = curId % 1000;
        var curData = FB_MaiDianPartProvider.Instance.GetDataById(curId);
        if (curData == null) return;

        var nextData = FB_MaiDianPartProvider.Instance.GetDataById(nextId);

        var partUnit = m_LongHunData.GetPartUnit(m_CurSuitId, m_CurPartId);
        if (partUnit == null) return;

        // A next record means the part can still be raised: the cost item shows the backpack count
        // against the record's PayItem need. Without one, the cost and button hide and the max
        // marker shows.
        if (nextData != null)
        {
            m_CostItem.SetActive(true);

            m_LevelUpBtn.gameObject.SetActive(true);
            m_MaxObj.SetActive(false);
            CItem item = new CItem();
            item.ItemId = curData.PayItemID;
            item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curData.PayItemID);
            m_CostItemCtrl.SetNeedCount(curData.PayItem, true);
            m_CostItemCtrl.ChangeItem(item, m_BitNum);
            m_CostItemCtrl.SetBtnOnClickNoneBtn();
            UIManager.SetLabel(m_LevelUpLabel, curLv == 0 ? StrDictionary.GetClientDictionaryString(30079004) : StrDictionary.GetClientDictionaryString(30079005));
        }
        else
        {
            m_CostItem.SetActive(false);

            m_LevelUpBtn.gameObject.SetActive(false);
            m_MaxObj.SetActive(true);
        }
    }

    /// <summary>
    /// 设置套装照片
    /// </summary>
    private void SetPhotoInfo()
    {
        var dataById = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (dataById == null) return;

        UIManager.SetSprite(m_PhotoSp, dataById.Photo);
        // Photo offset comes from the suit config, in the photo root's local space.
        m_PhotoRoot.transform.localPosition = new Vector3(dataById.PositionX, dataById.PositionY, 0);
    }

    /// <summary>
    /// 设置套装三维图
    /// </summary>
    private void SetFakeObjInfo()
    {
        var dataById = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (dataById == null) return;

        var modelId = dataById.Model;
        // Rebuilds the model only when none exists or the config names a different model;
        // otherwise ShowFakeObj is called on the existing one.
        if (m_FakeObj.FakeObjectById == null || m_FakeObj.FakeObjectById.Id != modelId)
        {
            m_FakeObj.initFakeObject(modelId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
        }
        else
        {
            m_FakeObj.ShowFakeObj();
        }
    }

    private void SetStepInfo()
    {
        var suitUnit = m_LongHunData.GetSuitUnit(m_CurSuitId);
        if (suitUnit == null) return;

        var suitData = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitData == null) return;

        // The step label appears only once the suit level is above 0, formatted with that level.
        if (suitUnit.Level > 0)
        {
            m_Step.gameObject.SetActive(true);
            UIManager.SetLabel(m_Step, StrDictionary.GetClientDictionaryString(1672060, suitUnit.Level));
        }
        else
        {
            m_Step.gameObject.SetActive(false);
        }
        UIManager.SetLabel(m_Name, suitData.Name);
    }

    /// <summary>
    /// 设置战斗力信息
    /// </summary>
    private void SetCombatPowerInfo()
    {
        var suitData = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitData == null) return;

        var suitUnit = m_LongHunData.GetSuitUnit(m_CurSuitId);
        if (suitUnit == null) return;

        // Power sums value times the FB_AttrPowerBaseProvider ratio over every attribute of every
        // part's current level record, skipping negative ids and non-positive values, then
        // truncates to long. Example: 100 at ratio 1.5 plus 20 at ratio 2 gives 190.
        float power = 0f;
        for (int i = 0; i < suitUnit.Parts.Count; i++)
        {
            // Passes each saved part's Id rather than the selected part, so the total covers the
            // whole suit.
            var curId = m_LongHunData.GetSuitPartLevelId(m_CurSuitId, suitUnit.Parts[i].Id);
            var curPart = FB_MaiDianPartProvider.Instance.GetDataById(curId);
            if (curPart != null)
            {
                for (int j = 0; j < curPart.AttributeIDListLength; j++)
                {
                    if (curPart.GetAttributeIDList(j) >= 0 && curPart.GetAttributeValueList(j) > 0)
                    {
                        power += curPart.GetAttributeValueList(j) * FB_AttrPowerBaseProvider.Instance.GetDataById(curPart.GetAttributeIDList(j)).Ratio;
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
    /// 设置栏位属性提升特效信息
    /// </summary>
    private void SetEffectInfo()
    {
        // Compares the current record with the record at id - 1 and plays the effect on each
        // visible attribute row whose value differs. SetAttrInfo must have run first so row i
        // holds attribute i; if either record is missing, nothing plays.
        var curId = m_LongHunData.GetSuitPartLevelId(m_CurSuitId, m_CurPartId);
        var curPart = FB_MaiDianPartProvider.Instance.GetDataById(curId);
        var lastPart = FB_MaiDianPartProvider.Instance.GetDataById(curId - 1);

        if (curPart == null || lastPart == null) return;

        Transform attrUnit = null;
        for (int i = 0; i < m_AttrGrid.transform.childCount; i++)
        {
            if (m_AttrGrid.transform.GetChild(i).gameObject.activeSelf)
            {
                attrUnit = m_AttrGrid.transform.GetChild(i).Find("EffectParent");
                if (curPart.GetAttributeIDList(i) >= 0 && attrUnit != null && curPart.GetAttributeValueList(i) != lastPart.GetAttributeValueList(i))
                {
                    EffectManager.Instance.CreateEffect(m_AttrEffectPrefab, attrUnit.gameObject, 0, "AttrEffect", 300);
                }
            }
        }
    }

    /// <summary>
    /// 设置所有套装单元红点
    /// </summary>
    private void SetAllSuitRedPoint()
    {
        GameObject suitObj = null;
        for (int i = 0; i < m_SuitGrid.transform.childCount; i++)
        {
            suitObj = m_SuitGrid.transform.GetChild(i).gameObject;
            int vSuitId = -1;
            // A name that is not a number ends the pass; negative ids, as on hidden "-1" children,
            // are skipped.
            if (!int.TryParse(suitObj.name, out vSuitId)) return;
            if (vSuitId >= 0)
            {
                var trans = suitObj.transform.Find("RedPoint");
                if (trans != null)
                {
                    SetSuitRedPoint(vSuitId, trans);
                }
            }
        }
    }

    /// <summary>
    /// 设置套装单元红点
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <param name="vTrans"></param>
    private void SetSuitRedPoint(int vSuitId, Transform vTrans)
    {
        vTrans.gameObject.SetActive(m_LongHunData.CanShowSuitUnitRedPoint(vSuitId));
    }

    /// <summary>
    /// 设置所有栏位单元红点
    /// </summary>
    private void SetAllPartRedPoint()
    {
        // Same as the suit pass, but names here are the level-independent ids written by
        // FillPartListInfo.
        GameObject partObj = null; ;
        for (int i = 0; i < m_PartGrid.transform.childCount; i++)
        {
            partObj = m_PartGrid.transform.GetChild(i).gameObject;
            int vPartId = -1;
            if (!int.TryParse(partObj.name, out vPartId)) return;
            if (vPartId >= 0)
            {
                var trans = partObj.transform.Find("RedPoint");
                if (trans != null)
                {
                    SetPartRedPoint(m_CurSuitId, vPartId, trans);
                }
            }
        }
    }

    /// <summary>
    /// 设置栏位单元红点
    /// </summary>
    /// <param name="vSuitId"></param>
    /// <param name="vPartId">等级100有同一个等级不同栏位Id的单元，所以栏位单元名称不能直接使用栏位Id</param>
    /// <param name="vTrans"></param>
    private void SetPartRedPoint(int vSuitId, int vPartId, Transform vTrans)
    {
        vTrans.gameObject.SetActive(m_LongHunData.CanShowPartUnitLvUpRedPoint(vSuitId, vPartId));
    }

    /// <summary>
    /// 设置激活按钮红点
    /// </summary>
    private void SetStateRedPoint()
    {
        m_StateRedPoint.SetActive(m_LongHunData.CanShowSuitUnitActiveRedPoint(m_CurSuitId));
    }

    /// <summary>
    /// 设置升级按钮红点
    /// </summary>
    private void SetLevelUpRedPoint()
    {
        // Uses m_CurPartId, the same normalized id the part units are named with.
        m_LevelUpRedPoint.SetActive(m_LongHunData.CanShowPartUnitLvUpRedPoint(m_CurSuitId, m_CurPartId));
    }

    #region 事件回调

    /// <summary>
    /// 更新面板信息
    /// </summary>
    private void UpdatePanelInfo()
    {
        // Refreshes the current selection after an update event; m_CurSuitId and m_CurPartId stay
        // as they are. SetStarInfo gets true so a gained star flashes, and SetEffectInfo runs
        // after SetAttrInfo because it reads the rebuilt attribute rows. Red points are refreshed
        // last.
        SetStepInfo();
        SetCombatPowerInfo();
        SetStarInfo(true);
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
    /// 更新激活信息
    /// </summary>
    private void UpdateActivateInfo()
    {
        // Only the activate button's sprite and visibility change on this event.
        SetStateBtnInfo();
    }

    /// <summary>
    /// 气泡框
    /// </summary>   
    private void UpdateJumpInfo(int vId)
    {
        
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    private void PlayEffect()
    {
        // The effect path is the effect folder plus EffectName, created under m_EffectParent; the
        // last argument is passed to EffectManager as given.
        EffectManager.Instance.CreateEffect("WSUIeffect/" + EffectName, m_EffectParent, 0, EffectName, 2000);
    }

    #endregion

    #region 按钮回调
    /// <summary>
    /// 套装的单元按钮点击
    /// </summary>
    private void OnSuitUnitBtnClick(GameObject vGo)
    {
        int vSuitId = -1;
        // Names that do not parse, or ids with no suit record, end the click here.
        if (!int.TryParse(vGo.name, out vSuitId)) return;
        var suitData = FB_MaiDianSuitProvider.Instance.GetDataById(vSuitId);
        if (suitData == null) return;

        // Set before the refresh calls below, all of which read it.
        m_CurSuitId = vSuitId;
        ClearAllButtonSelect();
        SetButtonSelect(vGo.transform, true);
        SetSuitCenterOn(vGo, vSuitId);
        SetPartList();
        SetPhotoInfo();
        SetFakeObjInfo();
        SetStepInfo();
        SetCombatPowerInfo();
        SetAllPartRedPoint();
        SetStateRedPoint();
        // Looks for the part child whose name equals the suit's first ItemList entry. If none
        // matches, no part is selected and m_CurPartId keeps its old value; if it matches the
        // current m_CurPartId, the item view opens instead of a refresh.
        SetSelectPartUnit(suitData.GetItemList(0));// 默认选中第一个
    }

    /// <summary>
    /// 设置选择第一个单元
    /// </summary>
    private void SetSelectFirstUnit()
    {
        // Clicks child 0, which FillListInfo always fills first.
        if (m_SuitGrid.transform.childCount > 0)
        {
            OnSuitUnitBtnClick(m_SuitGrid.transform.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// 设置选中指定单元
    /// </summary>
    /// <param name="vSuitId"></param>
    private void SetSelectIdUnit(int vSuitId)
    {
        GameObject suitObj = null;
        int id = -1;
        for (int i = 0; i < m_SuitGrid.transform.childCount; i++)
        {
            suitObj = m_SuitGrid.transform.GetChild(i).gameObject;
            if (int.TryParse(suitObj.name, out id))
            {
                // Stops at the first child named 0 or below, i.e. the hidden tail, then falls back
                // to the first unit.
                if (id <= 0) break;
                if (id == vSuitId)
                {
                    OnSuitUnitBtnClick(suitObj);
                    return;
                }
            }
        }

        SetSelectFirstUnit();
    }

    /// <summary>
    /// 设置选择有红点的单元
    /// </summary>
    private void SetSelectRedPointUnit()
    {
        int id = -1;
        for (int i = 0; i < m_SuitGrid.transform.childCount; i++)
        {
            // Picks the first visible suit whose red point LongHunData allows, stopping at the
            // hidden tail; otherwise the first suit.
            if (!int.TryParse(m_SuitGrid.transform.GetChild(i).gameObject.name, out id) || id < 0)
            {
                break;
            }
            if (m_LongHunData.CanShowSuitUnitRedPoint(id))
            {
                OnSuitUnitBtnClick(m_SuitGrid.transform.GetChild(i).gameObject);
                return;
            }
        }
        SetSelectFirstUnit();
    }

    /// <summary>
    /// 栏位的单元按钮点击
    /// </summary>
    private void OnPartUnitBtnClick(GameObject vGo)
    {
        int vPartId = -1;
        if (!int.TryParse(vGo.name, out vPartId)) return;
        var partData = FB_MaiDianPartProvider.Instance.GetDataById(vPartId);
        if (partData == null) return;
        // A second click on the selected part opens the item view of its icon instead of
        // refreshing.
        if (m_CurPartId == vPartId)
        {
            var trans = vGo.transform.Find("SquareItemBig");
            if (trans != null)
            {
                var ctrl = CheckAndAddComp<UIItemCtrl>(trans.gameObject);
                if (ctrl == null) return;
                ctrl.BtnOnClickNoneBtn();
            }
            return;
        }

        // The new selection then refreshes the activate button, stars without flash, attributes,
        // skill, cost and the level-up red point for this part.
        m_CurPartId = vPartId;
        ClearAllPartButtonSelect();
        SetPartButtonSelect(vGo.transform, true);

        SetStateBtnInfo();
        SetStarInfo();
        SetAttrInfo();
        SetSkillInfo();
        SetItemInfo();
        SetLevelUpRedPoint();
    }

    /// <summary>
    /// 设置选择指定栏位
    /// </summary>
    /// <param name="vPartId"></param>
    private void SetSelectPartUnit(int vPartId)
    {
        GameObject partObj = null;
        int id = -1;
        for (int i = 0; i < m_PartGrid.transform.childCount; i++)
        {
            partObj = m_PartGrid.transform.GetChild(i).gameObject;
            if (int.TryParse(partObj.name, out id))
            {
                // Stops at the hidden tail; with no match nothing is clicked.
                if (id <= 0) break;
                if (id == vPartId)
                {
                    OnPartUnitBtnClick(partObj);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 激活按钮点击
    /// </summary>
    private void OnStateBtnClick()
    {
        var suitData = FB_MaiDianSuitProvider.Instance.GetDataById(m_CurSuitId);
        if (suitData == null) return;

        var suitUnit = m_LongHunData.GetSuitUnit(m_CurSuitId);
        if (suitUnit == null) return;
        // Suits with level above 0 get a Change request, others an Active request; both carry only
        // the suit id.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (suitUnit.Level > 0)
        {            
            CG_MaiDianSuit_Ask sendMsg = new CG_MaiDianSuit_Ask();
            sendMsg.MaiDian = (int)enReasonId.LongHun;
            sendMsg.Action = (int)LongHunAction.Change;
            sendMsg.SuitId = m_CurSuitId;
            NetworkSystem.Instance.SendMessage(sendMsg);

        }
        else
        {
            CG_MaiDianSuit_Ask sendMsg = new CG_MaiDianSuit_Ask();
            sendMsg.MaiDian = (int)enReasonId.LongHun;
            sendMsg.Action = (int)LongHunAction.Active;
            sendMsg.SuitId = m_CurSuitId;
            NetworkSystem.Instance.SendMessage(sendMsg);
        }
    }

    /// <summary>
    /// 技能预览界面按钮点击
    /// </summary>
    private void OnSkillPreviewBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Converts the button's world position into the first UIRoot's local space for the tip,
        // which shows m_CurSkillId from SetSkillInfo.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, pos, m_CurSkillId);
    }

    /// <summary>
    /// 升级按钮点击
    /// </summary>
    private void OnLevelUpBtnClick()
    {
        // The sound plays even when the guard below drops the click.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_CurSuitId < 0 || m_CurPartId < 0) return;

        CG_MaiDianSuit_Ask sendMsg = new CG_MaiDianSuit_Ask();
        sendMsg.MaiDian = (int)enReasonId.LongHun;
        sendMsg.Action = (int)LongHunAction.LvUp;
        sendMsg.SuitId = m_CurSuitId;
        // Param is the normalized part id from the unit name, not the current level record id.
        sendMsg.Param = m_CurPartId;
        NetworkSystem.Instance.SendMessage(sendMsg);
    }
    #endregion

}
