/*
 * Drives an equipment-fusion screen: a grid of the player's equipped items, a list of suits, a
 * centre panel with the selected equipment's fusion attributes and cost, and a panel of suit bonus
 * attributes. Awake wires the widgets from the component's attribute lists by fixed index and then
 * calls Start and OnEnable itself. The selection lives in m_selectSuitId and m_selectEquipIndex,
 * combined as suit id times NUM_100 plus slot index to find the attribute row. Selection events
 * call SetLeftTag, SetSuitTag and UpdateCenterEquipItem, which refresh the panels from those two
 * fields. The activate button sends a fusion message, and Event_UpdateFusionData plays an effect
 * under m_TupoEffect and refreshes with animation; while that effect has children, selection
 * changes and activation are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Games.Item;
using Games.GlobeDefine;
using UnityLog = UnityEngine.Debug;
using Shark;

/// <summary>
/// Each panel refresh reads the two selection fields, so they must be set before any refresh method
/// runs.
/// </summary>
public class EquipFusionUILogic : ComponentBase 
{
    #region Inspector
    private   UIGrid      m_EquipGrid;
    private   GameObject  m_EquipItemObj;
    private   GameObject  itemRoot01;

    private   UIScrollView m_SuitListScrollView;

    private   UIGrid      m_SuitGrid;
    private   GameObject  m_SuitItemObj;
    private   GameObject  itemRoot02;

    /// <summary>
    /// Three name labels and three value labels, indexed in step with the attribute slots of the
    /// current fusion row.
    /// </summary>
    private   List<UILabel> m_AttrNameList;
    private   List<UILabel> m_AttrValueList;

    private   List<GameObject> m_AttrEffectList;
    /// <summary>
    /// Five suit-bonus rows; UpdateSuitAttr gives them the counts 2, 4, 6, 8 and 10.
    /// </summary>
    private   List<EquipFusionSuitAttrItem> m_AttrItems;

    private   UILabel     m_suitName;
    private   UILabel     m_suitCount;

    private   UIScrollView m_SuitAttrScrollView;
    private   UIWidget     m_SuitAttrScrollViewCollider;
    private   UIPanel      m_SuitAttrPanel;
    private   UITable      m_attrTable;
    private   UICenterOnChild m_CenterOnChild;

    private   UIItemCtrl      m_EquipItemCtrl;
    private   GameObject      m_TipsAttrPanel;
    private   UIScrollView    m_tipAttrScrollView;
    private   UITable         m_tipAttrTable;
    private   GameObject      m_tipAttrPref;
    private   GameObject      itemRoot03;

    /// <summary>
    /// Seven per-suit decorations; entry i is shown only when the selected suit id is i + 1.
    /// </summary>
    private   List<GameObject> m_suitObjList;
    private   GameObject      m_BgIcon;
    /// <summary>
    /// Two backgrounds; entry i is shown only when the selected suit id is i + 6, so ids 6 and 7
    /// each have one.
    /// </summary>
    private   List<GameObject> m_BgList;

    private   GameObject      m_itemRoot;
    private   UIItemCtrl      m_NeedItemCtrl;

    /// <summary>
    /// Set by SetNeedItem: m_IsEnough gates ActiveBtnClick, and both flags drive the button and
    /// red-point state.
    /// </summary>
    private   bool            m_IsEnough;
    private   bool            m_IsPreActivited;

    private   GameObject      m_btnRedPoint;
    private   GameObject      m_activeBtn;
    private   GameObject      m_activitedBtn;
    private   GameObject      m_unlockBtn;

    private   GameObject      m_consumeTitle;

    /// <summary>
    /// Its child count doubles as a busy flag: while any child exists, selection changes and
    /// activation requests are ignored.
    /// </summary>
    private   GameObject      m_TupoEffect;
    #endregion

    //选中的套装id
    private   int             m_selectSuitId;
    //选中的装备slot
    private   int             m_selectEquipIndex;
    //装备格子绑定位数
    private   int             m_EquipItemCtrlBitNum;
    /// <summary>
    /// Used both as the effect path and as its remove tag when attribute rows flash after
    /// activation.
    /// </summary>
    private   string          effectName = "WSUIeffect/WS_UI_shuxingtisheng_01";

    public override void Awake()
    {
        m_AttrNameList = new List<UILabel>();
        m_AttrValueList = new List<UILabel>();
        m_AttrEffectList = new List<GameObject>();
        m_AttrItems =  new List<EquipFusionSuitAttrItem>();
        m_suitObjList = new List<GameObject>();
        m_BgList = new List<GameObject>();
        // Computed once and reused each time the centre equipment icon changes.
        m_EquipItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(1111);

        // These nodes are created only when missing and are passed to NGUITools.HideChildren and
        // GetChild with the equipment grid, suit grid and tips table.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        }

        // InitInspector must run first because Start and OnEnable use the widgets it assigns, and
        // Start must precede OnEnable so the suit id is chosen before the per-suit decorations are
        // shown.
        InitInspector();
        Start();
        OnEnable();
    }

    private void InitInspector()
    {
        // The indices below must match the order of the configured objects: goList needs at least
        // 41 entries and labelList at least 8.
        var attrList = this.GetAttrList();
        var goList = attrList.m_lstGameObj;
        var labelList = attrList.m_lstLabel;
        var btnList = attrList.m_lstUIButton;

        m_EquipGrid = goList[0].GetComponent<UIGrid>();
        m_EquipItemObj = goList[1];

        m_EquipItemCtrl = CheckAndAddComp<UIItemCtrl>(goList[2]);

        m_SuitGrid = goList[3].GetComponent<UIGrid>();
        m_SuitItemObj = goList[4];

        m_SuitListScrollView = goList[34].GetComponent<UIScrollView>();

        m_AttrItems.Clear();
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(goList[5]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(goList[6]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(goList[7]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(goList[8]));
        m_AttrItems.Add(CheckAndAddComp<EquipFusionSuitAttrItem>(goList[9]));

        m_SuitAttrScrollView = goList[10].GetComponent<UIScrollView>();
        m_SuitAttrPanel = goList[10].GetComponent<UIPanel>();
        m_SuitAttrScrollViewCollider = goList[28].GetComponent<UIWidget>();

        m_NeedItemCtrl = CheckAndAddComp<UIItemCtrl>(goList[11]);
        m_btnRedPoint = goList[12];
        m_activeBtn = goList[13];
        m_activitedBtn = goList[14];
        m_unlockBtn = goList[15];

        m_AttrEffectList.Clear();
        m_AttrEffectList.Add(goList[16]);
        m_AttrEffectList.Add(goList[17]);
        m_AttrEffectList.Add(goList[18]);

        m_attrTable = goList[19].GetComponent<UITable>();
        // The centring component sits on the attribute table itself and is handed to every
        // suit-bonus row.
        m_CenterOnChild = m_attrTable.transform.GetComponent<UICenterOnChild>();

        m_TipsAttrPanel = goList[22];
        m_tipAttrScrollView = goList[23].GetComponent<UIScrollView>();
        m_tipAttrTable = goList[24].GetComponent<UITable>();
        m_tipAttrPref = goList[25];

        m_itemRoot = goList[26];
        m_consumeTitle = goList[27];

        m_suitObjList.Clear();
        // Entries 32 and 34 are the effect anchor and the suit scroll view, so the decorations
        // take entries 29–31, 33 and 35–37 in this order.
        m_suitObjList.Add(goList[29]);
        m_suitObjList.Add(goList[30]);
        m_suitObjList.Add(goList[31]);
        m_suitObjList.Add(goList[33]);
        m_suitObjList.Add(goList[35]);
        m_suitObjList.Add(goList[36]);
        m_suitObjList.Add(goList[37]);

        m_BgIcon = goList[38];
        m_BgList.Clear();
        m_BgList.Add(goList[39]);
        m_BgList.Add(goList[40]);

        m_TupoEffect = goList[32];

        m_AttrNameList.Clear();
        m_AttrNameList.Add(labelList[0]);
        m_AttrNameList.Add(labelList[1]);
        m_AttrNameList.Add(labelList[2]);

        m_AttrValueList.Clear();
        m_AttrValueList.Add(labelList[3]);
        m_AttrValueList.Add(labelList[4]);
        m_AttrValueList.Add(labelList[5]);

        m_suitName = labelList[6];
        m_suitCount = labelList[7];

        // Only the activate button and the two look-all controls get handlers here; suit tags and
        // equipment items report selection through events.
        UIEventListener.Get(m_activeBtn).onClick = ActiveBtnClick;

        UIEventListener.Get(goList[20]).onClick = LookAllBtnClick;
        UIEventListener.Get(goList[21]).onClick = LookAllMaskClick;
    }

    private void Start()
    {
        // AutoJump picks the suit and slot first, because InitEquipList passes m_selectSuitId to
        // every equipment item.
        AutoJump();

        InitSuitList();
        InitEquipList();

        SetSuitTag(m_selectSuitId);
        SetLeftTag(m_selectEquipIndex);

        // Built last so the tips list reflects the suit counts current when the screen opens.
        InitLookAllAttrTips();
    }

    public override void OnEnable()
    {
        // Only the selected suit's decoration stays visible; for suit id 3, index 2 is shown and
        // its tweens restart from the beginning.
        for (int i = 0; i < m_suitObjList.Count; i++)
        {
            m_suitObjList[i].SetActive(m_selectSuitId - 1 == i);
            UITweener [] tweenArray = m_suitObjList[i].transform.GetComponentsInChildren<UITweener>();
            for (int j = 0; j < tweenArray.Length; j++) {
               tweenArray[j].ResetToBeginning();
               tweenArray[j].PlayForward();
            }
        }
        // For suit id 6 the first background shows, for 7 the second, and for any other id both
        // are hidden.
        for (int i = 0; i < m_BgList.Count; i++)
        {
            m_BgList[i].SetActive(m_selectSuitId - 6 == i);
        }
        // Clears effects tagged "TuPo", the tag UpdateFusionData gives its activation effect under
        // m_TupoEffect.
        EffectManager.Instance.RemoveByGroupName("TuPo");

        // Each registration here is paired with an unregistration in OnDisable, which OnDestroy
        // also calls.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_EquipFusionLeftSelect, this.SetLeftTag);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_EquipFusionBottomSelect, this.SetSuitTag);
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_EquipFusionCenterItemUpdate, UpdateCenterEquipItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFusionData, this.UpdateFusionData);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_EquipFusionLeftSelect, this.SetLeftTag);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_EquipFusionBottomSelect, this.SetSuitTag);
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_EquipFusionCenterItemUpdate, UpdateCenterEquipItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFusionData, this.UpdateFusionData);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Looks for the first unlocked suit, in table order, that has an equipped slot ready to
    /// activate, and selects that suit and slot. Walking stops at the first locked suit. If nothing
    /// qualifies, the last unlocked suit stays selected with slot 0 and the first equipped item is
    /// shown. With suits 1–3 where 3 is locked and nothing can be activated, suit 2 ends up
    /// selected. If the first suit is locked, m_selectSuitId keeps its previous value.
    /// </summary>
    private void AutoJump()
    {
        bool isJump = false;
        m_selectEquipIndex = 0;

        var onEquipList = GameManager.gameManager.EquipFusionManager.GetOnEquipList(true);
        var suitList = FB_EquipFusionBaseProvider.Instance.ListData;
        
        for (int i = 0; i < suitList.Count; i++)
        {
            Shark.FB_EquipFusionBase value = suitList[i];
            if (value.Unlock > 0 && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel < value.Unlock)       //未解锁充脉
            {
                break;
            }

            // Assigned before the equipment check, so the last unlocked suit walked remains
            // selected when no jump happens.
            m_selectSuitId = value.ID;
            if (onEquipList == null || onEquipList.Count == 0)
            {
                continue;
            }
            for (int j = 0; j < onEquipList.Count; j++)
            {
                var index = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(onEquipList[j].ItemGuid);        //0装备componentpos从1开始
                m_selectEquipIndex = index;

                // Each suit gets its own block of ids, which holds while slot indexes stay below
                // NUM_100.
                var dataId = m_selectSuitId * GameDefine_Globe.NUM_100 + index;
                var isCanActivited = GameManager.gameManager.EquipFusionManager.IsCanActivited(dataId, m_selectSuitId);
                if (isCanActivited)
                {
                    isJump = true;
                    UpdateCenterEquipItem(onEquipList[j]);
                    // The list is cleared before this early return, just as on the normal exit
                    // below.
                    onEquipList.Clear();
                    return;
                }
            }
        }
        // Fallback when no activatable slot was found: keep the last unlocked suit and show the
        // first equipped item.
        if (!isJump)
        {
            m_selectEquipIndex = 0;
            if (onEquipList != null && onEquipList.Count > 0)
            {
                UpdateCenterEquipItem(onEquipList[0]);
            }
        }
        if (onEquipList != null)
        {
            onEquipList.Clear();
        }
    }

    private void InitLookAllAttrTips()
    {
        // Old rows are hidden first so a rebuild after activation does not duplicate entries; only
        // suits with at least one fused piece get a row.
        NGUITools.HideChildren(m_tipAttrTable, itemRoot03);
        var attrList = FB_EquipFusionBaseProvider.Instance.ListData;
        for (int i = 0; i < attrList.Count; i++)
        {
            var suitCount = GameManager.gameManager.EquipFusionManager.GetSuitCount(attrList[i].ID);
            if (suitCount >= 1)
            {
                var attrItemObj = NGUITools.GetChild(m_tipAttrTable.gameObject, itemRoot03, m_tipAttrPref);
                var attrItem = CheckAndAddComp<EquipFusionTipsAttrItem>(attrItemObj);
                attrItem.Init(attrList[i].ID);
            }
        }
        m_tipAttrTable.Reposition();
    }

    /// <summary>
    /// 初始化右侧套装列表
    /// </summary>
    private void InitSuitList()
    {
        // One tag per suit row, in table order, each initialised from its own data row.
        NGUITools.HideChildren(m_SuitGrid, itemRoot02);
        var suitList = FB_EquipFusionBaseProvider.Instance.ListData;
        for (int i = 0; i < suitList.Count; i++)
        {
            GameObject suitObj = NGUITools.GetChild(m_SuitGrid.gameObject, itemRoot02, m_SuitItemObj);
            var suitTag = CheckAndAddComp<EquipFusionSuitTag>(suitObj);
            suitTag.InitSuitTag(suitList[i]);
        }
        m_SuitGrid.Reposition();
        
    }

    /// <summary>
    /// 初始化左侧8个装备按钮
    /// </summary>
    private void InitEquipList()
    {
        // One button per equipped item, each given its slot index and the suit chosen by AutoJump.
        NGUITools.HideChildren(m_EquipGrid, itemRoot01); 
        var itemList = GameManager.gameManager.EquipFusionManager.GetOnEquipList(true);             //CItem
        if (itemList != null && itemList.Count != 0) {
            for (int i = 0; i < itemList.Count; i++) {
                var index = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(itemList[i].ItemGuid);          //0装备componentpos从1开始

                GameObject equipFusionItem = NGUITools.GetChild(m_EquipGrid.gameObject, itemRoot01, m_EquipItemObj);
                var fusionItem = CheckAndAddComp<EquipFusionItem>(equipFusionItem);
                fusionItem.InitEquipFusion(itemList[i], index, m_selectSuitId);
            }
        }
        itemList.Clear();
        m_EquipGrid.Reposition();
    }

    /// <summary>
    /// Refreshes every equipment button for the current suit and slot; isNeedEffect is true only on
    /// the post-activation refresh.
    /// </summary>
    private void UpdateEquipList(bool isNeedEffect)
    {
        for (int i = 0; i < m_EquipGrid.GetChildList().Count; i++)
        {
            var fusionItem = CheckAndAddComp<EquipFusionItem>(m_EquipGrid.GetChildList()[i].gameObject);
            fusionItem.UpdateSuitName(m_selectSuitId, m_selectEquipIndex, isNeedEffect);
        }
    }

    /// <summary>
    /// After an activation, other suits' red points may change, so every tag recomputes its own.
    /// </summary>
    private void UpdateSuitList()
    {
        for (int i = 0; i < m_SuitGrid.GetChildList().Count; i++)
        {
            var suitItem = CheckAndAddComp<EquipFusionSuitTag>(m_SuitGrid.GetChildList()[i].gameObject);
            suitItem.UpdateRedPoint();
        }
    }

    /// <summary>
    /// 更新左侧装备选中状态
    /// </summary>
    /// <param name="nIndex"></param>
    public void SetLeftTag(int nIndex)
    {
        // The same busy guard appears in UpdateCenterEquipItem, SetSuitTag and ActiveBtnClick,
        // freezing the selection while the activation effect plays.
        if (m_TupoEffect.transform.childCount >= 1)
        {
            return;
        }
        for (int i = 0; i < m_EquipGrid.GetChildList().Count; i++)
        {
            var item = CheckAndAddComp<EquipFusionItem>(m_EquipGrid.GetChildList()[i].gameObject);
            // Buttons are matched by their stored slot index, not by position in the grid.
            if (item.m_Index == nIndex)
            {
                item.SetSelectTrue();
            }
            else
            {
                item.SetSelectFalse();

            }
        }
        // Only the slot is stored here; the attribute and cost panels read it on the next
        // UpdateCenterEquipItem or SetSuitTag call.
        m_selectEquipIndex = nIndex;
    }

    /// <summary>
    /// 更新Center中的装备图标
    /// </summary>
    /// <param name="vEquipItem"></param>
    public void UpdateCenterEquipItem(CItem vEquipItem)
    {
        if (m_TupoEffect.transform.childCount >= 1)
        {
            return;
        }
        // Shows the equipped item with the precomputed display bits and turns its click buttons
        // off, then refreshes cost and attributes for the current suit and slot.
        m_EquipItemCtrl.ChangeItem(vEquipItem, m_EquipItemCtrlBitNum);
        m_EquipItemCtrl.SetBtnOnClickNoneBtn();
        SetNeedItem();
        UpdateFusionAttr();
    }

    /// <summary>
    /// 当前套装属性
    /// </summary>
    private void UpdateFusionAttr(bool isNeedEffect = false)
    {
        // If the suit has no row for this slot, the labels keep their previous contents.
        var dataId = m_selectSuitId * GameDefine_Globe.NUM_100 + m_selectEquipIndex;
        var attrDB = FB_EquipFusionAttrProvider.Instance.GetDataById(dataId);
        if (attrDB == null)
        {
            return;
        }

        // The inactive colour is replaced by the activated colour once this slot of this suit is
        // activated.
        string colorStr = "[818181ff]";
        if (GameManager.gameManager.EquipFusionManager.IsActivited(dataId, m_selectSuitId))
        {
            colorStr = "[5fffb9ff]";
        }

        // An id of -1 marks an empty attribute slot, whose label pair is hidden; AttrIdListLength
        // must not exceed the three label pairs.
        for (int i = 0; i < attrDB.AttrIdListLength; i++)
        {
            if (attrDB.GetAttrIdList(i) != -1)
            {
                m_AttrNameList[i].text = UIManager.GetAttrNameById(attrDB.GetAttrIdList(i));
                UITool.AdjustLabelXSpace(m_AttrNameList[i], "：");
                m_AttrValueList[i].text = "+ " + UIManager.GetAttrValueTxt(attrDB.GetAttrValueList(i), (Shark.EPropertyType)attrDB.GetAttrIdList(i));
                m_AttrNameList[i].gameObject.SetActive(true);
                m_AttrValueList[i].gameObject.SetActive(true);

                if (isNeedEffect)
                {
                    // The flash effect goes on the anchor matching this attribute index.
                    EffectManager.Instance.CreateEffect(effectName, m_AttrEffectList[i], removeTag: effectName, layer: 1000);
                }
            }
            else
            {
                m_AttrNameList[i].gameObject.SetActive(false);
                m_AttrValueList[i].gameObject.SetActive(false);
            }
            // Colour is applied even to hidden labels, so they are correct when shown again.
            UIManager.SetLabelColor(m_AttrNameList[i], colorStr);
            UIManager.SetLabelColor(m_AttrValueList[i], colorStr);
        }
    }
    /// <summary>
    /// 更新右侧套装选中状态
    /// </summary>
    /// <param name="nIndex"></param>
    public void SetSuitTag(int nIndex)
    {
        // nIndex is a suit id; tags are matched by their stored m_Index and the id becomes the new
        // selection.
        if (m_TupoEffect.transform.childCount >= 1)
        {
            return;
        }
        for (int i = 0; i < m_SuitGrid.GetChildList().Count; i++) {
            var suitItem = CheckAndAddComp<EquipFusionSuitTag>(m_SuitGrid.GetChildList()[i].gameObject);
            if (suitItem.m_Index == nIndex)
            {
                suitItem.SetSelectTrue();
            }
            else
            {
                suitItem.SetSelectFalse();
            }
        }

        m_selectSuitId = nIndex;

        // Suits up to id 5 share m_BgIcon; ids 6 and 7 use their own backgrounds below.
        m_BgIcon.SetActive(nIndex <= 5);
        for (int i = 0; i < m_suitObjList.Count; i++)
        {
            m_suitObjList[i].SetActive(m_selectSuitId - 1 == i);
            UITweener[] tweenArray = m_suitObjList[i].transform.GetComponentsInChildren<UITweener>();
            for (int j = 0; j < tweenArray.Length; j++) {
                tweenArray[j].ResetToBeginning();
                tweenArray[j].PlayForward();
            }
        }
        for (int i = 0; i < m_BgList.Count; i++)
        {
            m_BgList[i].SetActive(m_selectSuitId - 6 == i);
        }

        // Equipment buttons, slot attributes, suit bonuses and cost all refresh from the new suit
        // id in this order.
        UpdateEquipList(false);
        UpdateFusionAttr();
        UpdateSuitAttr();
        SetNeedItem();

        // With more than three tags the list springs to an x offset based on how many tags follow
        // the selection: with 7 tags and suit 2 selected, 5 remain and x = 71 + 134 × 2 = 339;
        // with suit 6, only 1 remains and x stays 0.
        var suitListCount = m_SuitGrid.GetChildList().Count;
        if (suitListCount > 3)
        {
            Vector3 pos = new Vector3(0, -374, 0);
            var remainCount = suitListCount - nIndex;
            if (remainCount >= 3)
            {
                pos.x = 71 + 134 * (remainCount - 3);
            }
            SpringPanel.Begin(m_SuitListScrollView.gameObject, pos, 10);
        }
        else
        {
            m_SuitListScrollView.ResetPosition();
        }
    }
    /// <summary>
    /// 右侧套装属性
    /// </summary>
    private void UpdateSuitAttr(bool isNeedEffect = false)
    {
        // Shows the suit name and a count out of a fixed 10, coloured as a warning when the count
        // is 0, then re-initialises the bonus rows.
        var suitDB = FB_EquipFusionBaseProvider.Instance.GetDataById(m_selectSuitId);
         if (suitDB == null)
         {
            return;
        }
        int suitCount = GameManager.gameManager.EquipFusionManager.GetSuitCount(m_selectSuitId);
        string colorStr = "[5fffb9ff]";
        if (suitCount == 0) {
            colorStr = "[FF5D6Bff]";
        }
        m_suitName.text = suitDB.Name + StrDictionary.GetClientDictionaryString(60000041);
        // The pooled builder is recycled right after ToString, producing text such as "(3/10)".
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("(");
        sb.Append(suitCount);
        sb.Append("/10)");
        string numTxt = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_suitCount.text = numTxt;
        UIManager.SetLabelColor(m_suitCount, colorStr);
 
        int unlockMaxRank = 0;

        for (int i = 0; i < m_AttrItems.Count; i++)
        {
            // Each row gets the threshold (i + 1) × 2, so the five rows receive 2, 4, 6, 8 and 10.
            m_AttrItems[i].Init(out unlockMaxRank, (i + 1) * 2, m_selectSuitId, false, -1, m_CenterOnChild, isNeedEffect);
        }
        m_attrTable.Reposition();
        // After an activation the scroll position is kept so the animated rows stay in view.
        if (!isNeedEffect)
        {
            m_SuitAttrScrollView.ResetPosition();
        }
    }
    /// <summary>
    /// 消耗
    /// </summary>
    private void SetNeedItem(bool isNeedDelay= false)
    {
        // Builds a display item that holds the backpack count of the cost item, records whether it
        // covers the cost, and checks that the same slot of the previous suit is activated. Then
        // it lays out the panel for the activated or not-yet-activated state.
        var suitDB = FB_EquipFusionBaseProvider.Instance.GetDataById(m_selectSuitId);
        if (suitDB == null)
        {
            return;
        }
        var dataId = m_selectSuitId * GameDefine_Globe.NUM_100 + m_selectEquipIndex;
        var attrDB = FB_EquipFusionAttrProvider.Instance.GetDataById(dataId);
        if (attrDB == null) {
            return;
        }

        var itemId = attrDB.CostItemId;
        CItem item = new CItem();
        item.ItemId = itemId;
        item.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);

        m_NeedItemCtrl.SetNeedCount(attrDB.CostItemNum, true, false); 
        m_NeedItemCtrl.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList(1003));
        m_NeedItemCtrl.SetBtnOnClickNoneBtn();

        m_IsEnough = item.ItemCount >= attrDB.CostItemNum;

        var suitDBpre = FB_EquipFusionBaseProvider.Instance.GetDataById(m_selectSuitId - 1);
        // Keeps the slot part of dataId and moves it to the previous suit: suit 3 slot 4 checks
        // slot 4 of suit 2.
        var tempId = (m_selectSuitId - 1) * GameDefine_Globe.NUM_100 + (dataId % GameDefine_Globe.NUM_100);

        // A suit with no previous row, such as the first one, has no prerequisite.
        if (suitDBpre == null)
        {
            m_IsPreActivited = true;
        }
        else
        {
            m_IsPreActivited = GameManager.gameManager.EquipFusionManager.IsActivited(tempId, m_selectSuitId - 1);
        }

        var isActivited = GameManager.gameManager.EquipFusionManager.IsActivited(dataId, m_selectSuitId);
        if (isActivited)
        {
            if (isNeedDelay)
            {
                // Only the post-activation refresh delays the layout switch, so the effect can
                // play first; the coroutine runs on StartCoroutineManager.inst rather than on this
                // component.
                StartCoroutineManager.inst.StartCoroutine(this.SetActivitedBtn());
                return;
            }
            // Activated layout: the clip region grows to 250 (the collider gets 121 × 2 + 8 = 250)
            // and moves down, and the cost area is hidden.
            m_activeBtn.GetComponent<BoxCollider>().enabled = true;
            m_SuitAttrPanel.baseClipRegion = new Vector4(0, 0, 360, 250);
            m_SuitAttrScrollViewCollider.height = 121 * 2 + 8;
            m_SuitAttrPanel.transform.localPosition = new Vector3(111, -36, 0);
            m_SuitAttrScrollViewCollider.transform.localPosition = new Vector3(111, -36, 0);
            m_consumeTitle.SetActive(false);
            m_itemRoot.SetActive(false);

            m_activeBtn.SetActive(false);
            m_unlockBtn.SetActive(false);
            m_activitedBtn.SetActive(true);

            m_SuitAttrPanel.clipOffset = new Vector2(0, 0);
            m_SuitAttrScrollViewCollider.ResizeCollider();
            m_SuitAttrScrollView.ResetPosition();
        }
        else
        {
            m_activeBtn.GetComponent<BoxCollider>().enabled = true;
            // Unactivated layout: a 116-high clip region moved up to leave room for the cost item,
            // with either the unlock button or the activate button depending on the previous suit.
            m_SuitAttrPanel.baseClipRegion = new Vector4(0, 0, 360, 116);
            m_SuitAttrScrollViewCollider.height = 116;
            m_SuitAttrPanel.transform.localPosition = new Vector3(111, 34, 0);
            m_SuitAttrScrollViewCollider.transform.localPosition = new Vector3(111, 34, 0);
            m_consumeTitle.SetActive(true);
            m_itemRoot.SetActive(true);

            m_unlockBtn.SetActive(!m_IsPreActivited);
            m_activeBtn.SetActive(m_IsPreActivited);
            m_activitedBtn.SetActive(false);

            // The red point needs enough cost items, an activated previous-suit slot and a job
            // level at least the suit's unlock level.
            m_btnRedPoint.SetActive(m_IsEnough && m_IsPreActivited && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel >= suitDB.Unlock);

            var clipOffSet = m_SuitAttrPanel.clipOffset;
            m_SuitAttrPanel.clipOffset = new Vector2(0, 0);
            m_SuitAttrScrollViewCollider.ResizeCollider();
            m_SuitAttrScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Active按钮延时变化
    /// </summary>
    /// <returns></returns>
    private IEnumerator SetActivitedBtn()
    {
        // The activate collider stays disabled for the 1.5 s wait, so repeated taps do nothing
        // until the activated layout is applied.
        m_activeBtn.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1.5F);

        m_SuitAttrPanel.baseClipRegion = new Vector4(0, 0, 360, 250);
        m_SuitAttrScrollViewCollider.height = 121 * 2 + 8;
        m_SuitAttrPanel.transform.localPosition = new Vector3(111, -36, 0);
        m_SuitAttrScrollViewCollider.transform.localPosition = new Vector3(111, -36, 0);
        m_consumeTitle.SetActive(false);
        m_itemRoot.SetActive(false);

        m_activeBtn.SetActive(false);
        m_unlockBtn.SetActive(false);
        m_activitedBtn.SetActive(true);
        m_activeBtn.GetComponent<BoxCollider>().enabled = true;

        m_SuitAttrPanel.clipOffset = new Vector2(0, 0);
        m_SuitAttrScrollViewCollider.ResizeCollider();
        m_SuitAttrScrollView.ResetPosition();
    }
    /// <summary>
    /// 激活成功后更新
    /// </summary>
    private void UpdateFusionData()
    {
        // Plays the sound and the "TuPo"-tagged effect first; the effect's presence under
        // m_TupoEffect then blocks selection until it is removed.
        GameManager.gameManager.SoundManager.PlaySoundEffect(21047, 1f);
        EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_RongShen_02", m_TupoEffect, removeTag: "TuPo", layer:3000);
        UpdateEquipList(true);
        UpdateSuitList();
        UpdateFusionAttr(true);
        UpdateSuitAttr(true);
        SetNeedItem(true);
        // The tips list is rebuilt because the activation may give a suit its first fused piece.
        InitLookAllAttrTips();
    }

    private void ActiveBtnClick(GameObject go)
    {
        // The cost check comes before the busy guard, so a shortage still shows its tip while the
        // effect plays.
        if (!m_IsEnough)
        {
            MessageTipManager.ShowTips(30003015);
            return;
        }

        if (m_TupoEffect.transform.childCount >= 1)
        {
            return;
        }

        // Sends the selected suit id and slot index; nothing changes locally until the fusion-data
        // event arrives.
        var fusionMsg = new Shark.CG_EquipFusion();
        fusionMsg.FustionBaseId = m_selectSuitId;
        fusionMsg.FustionIndex = m_selectEquipIndex;
        Shark.NetworkSystem.Instance.SendMessage(fusionMsg);
    }


    /// <summary>
    /// Look All按钮
    /// </summary>
    /// <param name="go"></param>
    private void LookAllBtnClick(GameObject go)
    {
        // The panel opens only when some suit has at least one fused piece, the same test
        // InitLookAllAttrTips uses to add rows, so it never opens empty.
        var attrList = FB_EquipFusionBaseProvider.Instance.ListData;

        bool isShow = true;
        for (int i = 0; i < attrList.Count; i++)
        {
            var suitCount = GameManager.gameManager.EquipFusionManager.GetSuitCount(attrList[i].ID);
            if (suitCount >= 1)
            {
                isShow = false;
                break;
            }
        }
        if (isShow)
        {
            MessageTipManager.ShowTips(30003001);
            return;
        }
        if (!m_TipsAttrPanel.activeSelf)
        {           
            m_TipsAttrPanel.SetActive(true);
        }

    }

    /// <summary>
    /// 点击关闭Tips界面
    /// </summary>
    /// <param name="go"></param>
    private void LookAllMaskClick(GameObject go)
    {
        // Hides the tips panel only when it is showing; a tap while it is hidden does nothing.
        if (m_TipsAttrPanel.activeSelf)
        {
            m_TipsAttrPanel.SetActive(false);
        }
    }
}
