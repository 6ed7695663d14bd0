/*
 * Drives a compose panel with two halves: a collapsible two-level list of compound categories and
 * their recipes, and a detail side showing the selected recipe's currency cost, ingredient slots,
 * predicted target level and attributes. Init builds or reuses the category rows and clears the
 * selection. Clicking a category expands it and selects its first recipe. Clicking a recipe sets
 * CurId and redraws the detail side through InitComposePanel. The compose button checks JuHunData
 * and sends a request, and the reply event runs OnCompose, which plays effects and redraws. CurId
 * (-1 for none), LastClickGo and LastClickButton hold the selection state shared by all these
 * paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

internal class JuHunComposeUILogic : ComponentBase
{
    /// <summary>
    /// Shortcut to the player's data pool entry, which answers compose checks, ingredient counts,
    /// highest-level units, compose exp and exp-to-level conversion.
    /// </summary>
    private JuHunData JuHunData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.JuHunData;
        }
    }

    /// <summary>
    /// Order matters: SetAttributes must run before ScrollView and Desc are read. OnEnable is
    /// called directly, so the cached-UI check and event registration also run during setup.
    /// </summary>
    public override void Awake()
    {
        // The three bit numbers go to ChangeItem: m_BitNum1 for the currency slots, m_BitNum2 for
        // ingredient slots and m_BitNum3 for the target slot.
        m_BitNum1 = Utils.GetBitNumOfItemShowTypeList(1606);
        m_BitNum2 = Utils.GetBitNumOfItemShowTypeList(1607);
        m_BitNum3 = Utils.GetBitNumOfItemShowTypeList(1608);
        SetAttributes();
        // Baseline for MoveToTarget; every scroll target is this position plus a row offset.
        m_orgScrollViewPos = ScrollView.transform.localPosition;
        Desc.gameObject.SetActive(false);
        OnEnable();
    }

    /// <summary>
    /// Binds widgets by position in the attribute list, so the indices must match the order of
    /// objects listed on the component; index 19 is not read. All three compose button variants
    /// share OnComposeBtnClick.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        JuHunComposeItemPrefab = attrList.m_lstGameObj[0];
        JuHunComposeList = attrList.m_lstGameObj[1].GetComponent<UITable>();
        ScrollView = attrList.m_lstGameObj[2].GetComponent<UIScrollView>();
        TargetItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[3], true, null);
        GoldItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[4], true, null);
        // Exactly two ingredient slots, bound from indices 5 and 6. InitComposePanel turns slot 1
        // into a currency slot when the recipe has a WuHunCostType.
        ComposeItemCtrl = new UIItemCtrl[2];
        for (int i = 0; i < ComposeItemCtrl.Length; i++)
        {
            ComposeItemCtrl[i] = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[5 + i], true, null);
        }

        TargetName = attrList.m_lstGameObj[7].GetComponent<UILabel>();
        TargetLevel = attrList.m_lstGameObj[8].GetComponent<UILabel>();
        JuHunAttr = new UILabel[3];
        for (int j = 0; j < JuHunAttr.Length; j++)
        {
            JuHunAttr[j] = attrList.m_lstGameObj[9 + j].GetComponent<UILabel>();
        }

        RateLabel = attrList.m_lstGameObj[12].GetComponent<UILabel>();
        NeedLevel = attrList.m_lstGameObj[13].GetComponent<UILabel>();
        AttrBg1 = attrList.m_lstGameObj[14];
        AttrBg2 = attrList.m_lstGameObj[15];
        ComposeBtn = attrList.m_lstGameObj[16];
        ProComposeBtn = attrList.m_lstGameObj[17];
        EffectParent = attrList.m_lstGameObj[18];
        ShengLingComposeBtn = attrList.m_lstGameObj[20];
        Desc = attrList.m_lstGameObj[21].GetComponent<UILabel>();
        emptyPanel = attrList.m_lstGameObj[22];
        CompoundPanel = attrList.m_lstGameObj[23];
        PrfbSubTableItem = attrList.m_lstGameObj[24];
        juhunTips = CheckAndAddComp<TipsJuHunUILogic>(attrList.m_lstGameObj[25], true, null);
        targetItemName = attrList.m_lstGameObj[26].GetComponent<UILabel>();
        EffectParent1 = attrList.m_lstGameObj[27];
        EffectParent2 = attrList.m_lstGameObj[28];
        EffectParent3 = attrList.m_lstGameObj[29];
        m_CZEffectRoot = attrList.m_lstGameObj[30];
        ComposeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnComposeBtnClick));
        ProComposeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnComposeBtnClick));
        ShengLingComposeBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnComposeBtnClick));
    }

    public override void OnEnable()
    {
        var cacheUIInfo = UIManager.GetCacheUIInfo();
        // The cached UI info packs a tag in its last decimal digit and a compound id in the rest,
        // e.g. 12343 gives tag 3 and id 1234. The id is kept only if its record's Type / 100 is 4,
        // e.g. Type 401.
        if (cacheUIInfo % 10 == 3)
        {
            int compoundId = cacheUIInfo / 10;
            FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(compoundId);
            if (dataById != null && dataById.Type / 100 == 4) CurId = compoundId;
        }

        // Selects the row matching CurId among rows already built; if none matches, nothing is
        // selected.
        if (CurId >= 0) InitLeftPanel();
        // InitComposePanel redraws from CurId, so item, stone, spar and point updates all refresh
        // the current recipe. Event_JuHunCompose carries the compose result.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, InitComposePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_JuHunCompose, OnCompose);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataJuHunStone, InitComposePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdataJuHunSpar, InitComposePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateWuHunNewPoint, InitComposePanel);
    }

    /// <summary>
    /// Unregisters here as well, so the handlers are also removed on destroy.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// Mirrors the OnEnable registrations one for one; both lists must change together or a handler
    /// stays registered on the event manager.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, InitComposePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JuHunCompose, OnCompose);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataJuHunStone, InitComposePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdataJuHunSpar, InitComposePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateWuHunNewPoint, InitComposePanel);
    }

    /// <summary>
    /// A click on a different category unhighlights and collapses the old one, then highlights and
    /// expands the new one and selects its first recipe. A repeat click on the same category
    /// toggles its expansion, reselecting the first recipe only when it opens. Either way, the
    /// table is laid out again before scrolling.
    /// </summary>
    public void OnJuHunComposeParentBtnClick(GameObject go)
    {
        if (LastClickGo != go)
        {
            if (LastClickGo)
            {
                LastClickGo.transform.Find("HeightLight").gameObject.SetActive(false);
                UIManager.SetLabelColor(LastClickGo.transform.Find("Name").GetComponent<UILabel>(), "[B8D7FFff]");
                SetComposeParentActive(LastClickGo, false);
            }

            LastClickGo = go;
            LastClickGo.transform.Find("HeightLight").gameObject.SetActive(true);
            UIManager.SetLabelColor(LastClickGo.transform.Find("Name").GetComponent<UILabel>(), "[2d303cff]");
            SetComposeParentActive(go, true);
            // The first child is taken whether or not it is active. OnJuHunComposeItemBtnClick
            // ignores it if its name does not parse or maps to no compound record.
            OnJuHunComposeItemBtnClick(go.transform.Find("ChildList").GetChild(0).gameObject);
        }
        else
        {
            bool isExpanded = go.transform.Find("ChildList").gameObject.activeSelf;
            SetComposeParentActive(go, !isExpanded);
            if (!isExpanded)
            {
                OnJuHunComposeItemBtnClick(go.transform.Find("ChildList").GetChild(0).gameObject);
            }
        }

        // Expanding or collapsing a child list changes the rows' heights, so the table must be
        // laid out again.
        JuHunComposeList.Reposition();
        MoveToTarget(go);
    }

    /// <summary>
    /// Finds the category's index in the table's child list, defaulting to 0 when absent. Indices 0
    /// to 2 spring back to the origin. Higher indices move the view up 74 units per row beyond the
    /// second, e.g. index 5 gives 3 rows and a y offset of 222. SpringPanel animates with strength
    /// 7.
    /// </summary>
    private void MoveToTarget(GameObject go)
    {
        var targetIndex = 0;
        List<Transform> childList = JuHunComposeList.GetChildList();
        for (var i = 0; i < childList.Count; i++)
        {
            if (childList[i] == go.transform)
            {
                targetIndex = i;
                break;
            }
        }

        if (targetIndex < 3)
        {
            SpringPanel.Begin(ScrollView.gameObject, m_orgScrollViewPos, 7f);
        }
        else
        {
            var scrollRows = targetIndex - 2;
            SpringPanel.Begin(ScrollView.gameObject,
                m_orgScrollViewPos + new Vector3(0f, scrollRows * 74), 7f);
        }
    }

    /// <summary>
    /// Ignored unless the object's name parses to an id with a compound record. The previous recipe
    /// button is re-enabled and restored to its normal sprite and colour. The new one is disabled
    /// and highlighted, so clicking it again does nothing. CurId is then set and the detail side
    /// redrawn.
    /// </summary>
    public void OnJuHunComposeItemBtnClick(GameObject go)
    {
        if (!int.TryParse(go.name, out var curJuHunId))
        {
            return;
        }

        if (FB_ItemCompoundBaseProvider.Instance.GetDataById(curJuHunId) == null)
        {
            return;
        }

        if (LastClickButton != null)
        {
            LastClickButton.enabled = true;
            LastClickButton.GetComponent<UISprite>().spriteName = "1_public_bgPic_29";
            UIManager.SetLabelColor(LastClickButton.transform.GetComponentInChildren<UILabel>(), "[B8D7FFFF]");
        }

        var itemButton = go.GetComponent<UIButton>();
        if (itemButton != null)
        {
            itemButton.enabled = false;
            itemButton.GetComponent<UISprite>().spriteName = "1_public_BtnH_3";
            UIManager.SetLabelColor(itemButton.transform.GetComponentInChildren<UILabel>(), "[2D303CFF]");
            LastClickButton = itemButton;
        }

        CurId = curJuHunId;
        InitComposePanel();
        // Clears effects left over from an earlier compose and stops the pending restore
        // coroutine, so it cannot toggle the idle effect root later; the root is shown at once
        // instead.
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }

        m_CZEffectRoot.SetActive(true);
    }

    /// <summary>
    /// Needs a selection and a passing CanComposeJuHun (called with true) before anything happens.
    /// It then plays the start effect on the three slot anchors and sends a request with TargetId =
    /// CurId. The result arrives as Event_JuHunCompose, which is handled by OnCompose.
    /// </summary>
    public void OnComposeBtnClick()
    {
        if (CurId < 0)
        {
            return;
        }

        if (!JuHunData.CanComposeJuHun(CurId, true))
        {
            return;
        }

        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, EffectParent1, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, EffectParent2, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME2, EffectParent3, 0, COMPOUND_EFFECT_NAME2, 1600, null, false);
        var cg_ComposeJuHun_Ask = new CG_ComposeJuHun_Ask();
        cg_ComposeJuHun_Ask.TargetId = CurId;
        NetworkSystem.Instance.SendMessage(cg_ComposeJuHun_Ask);
    }

    /// <summary>
    /// Plays the success effect at EffectParent and hides the idle effect root. It restarts the
    /// third effect and schedules the root's return through WaitForNormalCZEffect, stopping any
    /// earlier coroutine first so only one restore is pending. It then plays a sound and redraws,
    /// since owned counts have changed.
    /// </summary>
    private void OnCompose()
    {
        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME1, EffectParent, 0, COMPOUND_EFFECT_NAME1, 2700, null, false);
        m_CZEffectRoot.SetActive(false);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }

        EffectManager.Instance.CreateEffect(COMPOUND_EFFECT_NAME3, EffectParent, 0, COMPOUND_EFFECT_NAME3, 1666, null, false);
        PlayEffectEndCor = StartCoroutineManager.inst
            .StartCoroutine(WaitForNormalCZEffect());
        GameManager.gameManager.SoundManager
            .PlaySoundEffect(22032, 1f);
        InitComposePanel();
    }

    public IEnumerator WaitForNormalCZEffect()
    {
        // The 1.666 s wait pairs with the 1666 figure passed to CreateEffect for the third effect
        // in OnCompose.
        yield return new WaitForSeconds(1.666f);
        m_CZEffectRoot.SetActive(true);
    }

    /// <summary>
    /// Resets effects and selection and shows the empty panel until a recipe is picked. On null
    /// data it returns there and leaves the existing rows as they were. Otherwise, rows are reused
    /// by index, extra rows are instantiated from the prefab, and surplus rows are hidden. Each row
    /// is named by its category ID. Any pending external selection is applied last.
    /// </summary>
    public void Init(List<FB_ItemCompoundType> data)
    {
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME1);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME2);
        EffectManager.Instance.RemoveByGroupName(COMPOUND_EFFECT_NAME3);
        if (PlayEffectEndCor != null)
        {
            StartCoroutineManager.inst.StopCor(PlayEffectEndCor);
        }

        m_CZEffectRoot.SetActive(true);
        // -1 means no selection; OnComposeBtnClick returns early on any negative CurId.
        CurId = -1;
        CompoundPanel.SetActive(false);
        emptyPanel.SetActive(true);
        if (data == null)
        {
            return;
        }

        m_itemCompoundTypeList = data;
        for (var i = 0; i < m_itemCompoundTypeList.Count; i++)
        {
            FB_ItemCompoundType fb_ItemCompoundType = m_itemCompoundTypeList[i];
            GameObject composeItemGo = null;
            if (i < JuHunComposeList.transform.childCount)
            {
                composeItemGo = JuHunComposeList.transform.GetChild(i).gameObject;
            }
            else
            {
                composeItemGo = UnityEngine.Object.Instantiate(JuHunComposeItemPrefab, JuHunComposeList.transform);
            }

            ResetJuHunComposeParent(composeItemGo.transform, fb_ItemCompoundType);
            composeItemGo.name = fb_ItemCompoundType.ID.ToString();
            composeItemGo.SetActive(true);
        }

        for (int j = m_itemCompoundTypeList.Count;
             j < JuHunComposeList.transform.childCount;
             j++)
        {
            JuHunComposeList.transform.GetChild(j).gameObject.SetActive(false);
        }

        // Clearing LastClickGo makes the next category click take the "different row" path in
        // OnJuHunComposeParentBtnClick.
        if (LastClickGo)
        {
            LastClickGo.transform.Find("HeightLight").gameObject.SetActive(false);
            UIManager.SetLabelColor(LastClickGo.transform.Find("Name").GetComponent<UILabel>(), "[B8D7FFff]");
            SetComposeParentActive(LastClickGo, false);
            LastClickGo = null;
        }

        // Lays out the table before CheckSelectItem starts its delayed search.
        JuHunComposeList.Reposition();
        CheckSelectItem();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// Fills one category row: its name label, and one child per non-negative id in CompoundIDList.
    /// Existing children are reused by list index and new ones are added from PrfbSubTableItem. The
    /// child list is left collapsed, and the row's click is routed to OnJuHunComposeParentBtnClick.
    /// </summary>
    private void ResetJuHunComposeParent(Transform trans, FB_ItemCompoundType data)
    {
        if (data == null)
        {
            return;
        }

        Transform childTr = trans.Find("Name");
        if (childTr != null)
        {
            UIManager.SetLabel(childTr.GetComponent<UILabel>(), data.Name);
        }

        childTr = trans.Find("ChildList");
        var shownCount = 0;
        for (var i = 0; i < data.CompoundIDListLength; i++)
        {
            if (data.GetCompoundIDList(i) >= 0)
            {
                FB_ItemCompoundBase dataById =
                    FB_ItemCompoundBaseProvider.Instance.GetDataById(data.GetCompoundIDList(i));
                GameObject subItemGo = null;
                if (i < childTr.childCount)
                {
                    subItemGo = childTr.GetChild(i).gameObject;
                }
                else
                {
                    subItemGo = NGUITools.AddChild(childTr.gameObject, PrfbSubTableItem, false);
                }

                ResetJuHunComposeItem(subItemGo, dataById);
                subItemGo.SetActive(true);
                shownCount++;
            }
        }

        for (var j = shownCount;
             j < childTr.childCount;
             j++)
        {
            // Hidden children are renamed "0", so searches that match children by parsed name
            // against real ids pass over them.
            childTr.GetChild(j).gameObject.name = "0";
            childTr.GetChild(j).gameObject.SetActive(false);
        }

        childTr.gameObject.SetActive(false);
        var parentButton = trans.GetComponent<UIButton>();
        if (parentButton != null)
        {
            // Clears the UIButton delegates. Assigning the listener's onClick, rather than adding
            // to it, keeps reused rows from stacking handlers.
            parentButton.onClick.Clear();
            UIEventListener.Get(parentButton.gameObject).onClick = OnJuHunComposeParentBtnClick;
        }
    }

    /// <summary>
    /// The label comes from the common item whose id is the ID of the JuHunAttr record found by the
    /// recipe's CompoundID. If any lookup fails, it returns before renaming, so the row keeps its
    /// previous name and click handler.
    /// </summary>
    private void ResetJuHunComposeItem(GameObject go, FB_ItemCompoundBase data)
    {
        if (data == null)
        {
            return;
        }

        FB_JuHunAttr dataById = FB_JuHunAttrProvider.Instance.GetDataById(data.CompoundID);
        if (dataById == null)
        {
            return;
        }

        FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(dataById.ID);
        if (commonItem == null)
        {
            return;
        }

        go.name = data.ID.ToString();
        Transform nameTr = go.transform.Find("Name");
        if (nameTr != null)
        {
            UIManager.SetLabel(nameTr.GetComponent<UILabel>(), commonItem.Name);
        }

        UIEventListener.Get(go).onClick = OnJuHunComposeItemBtnClick;
    }

    /// <summary>
    /// Shows or hides the child list, lays out its grid only when shown, and turns the arrow 180
    /// degrees when expanded.
    /// </summary>
    private void SetComposeParentActive(GameObject parentGo, bool bActive)
    {
        Transform childTr = parentGo.transform.Find("ChildList");
        if (childTr != null)
        {
            childTr.gameObject.SetActive(bActive);
            if (bActive)
            {
                var childGrid = childTr.GetComponent<UIGrid>();
                if (childGrid != null)
                {
                    childGrid.Reposition();
                }
            }
        }

        childTr = parentGo.transform.Find("Arrow");
        if (childTr != null)
        {
            childTr.localEulerAngles = bActive ? new Vector3(0f, 0f, 180f) : new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// Consumes a one-shot request stored in InlayData.CurrentItemId. The id is reset to -1 before
    /// acting, so it is handled once. It fires Event_SelectSecondCompoundType with 4 and the
    /// category's SecondPage, then selects the recipe after a delay.
    /// </summary>
    private void CheckSelectItem()
    {
        var inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        if (inlayData.CurrentItemId != -1)
        {
            var currentItemId = inlayData.CurrentItemId;
            inlayData.CurrentItemId = -1;
            FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(currentItemId);
            FB_ItemCompoundType compoundType =
                FB_ItemCompoundTypeProvider.Instance.GetDataById(dataById.Type);
            CEventManager.Instance.FireEvent<int, int>(EEventType.Event_SelectSecondCompoundType, 4,
                compoundType.SecondPage, null);
            AddAndProcessCoroutine(DelayToSelect(currentItemId));
        }
    }

    /// <summary>
    /// The search runs a frame after the event in CheckSelectItem. Unlike InitLeftPanel, it checks
    /// inactive rows too and keeps going after a match.
    /// </summary>
    private IEnumerator DelayToSelect(int nItemId)
    {
        yield return 0;
        for (var i = 0; i < JuHunComposeList.transform.childCount; i++)
        {
            Transform childTrans = JuHunComposeList.transform.GetChild(i);
            Transform child = childTrans.Find("ChildList");
            for (var j = 0; j < child.childCount; j++)
            {
                Transform childItemTrans = child.GetChild(j);
                int childItemId;
                if (int.TryParse(childItemTrans.name, out childItemId) && childItemId == nItemId)
                {
                    OnJuHunComposeParentBtnClick(childTrans.gameObject);
                    OnJuHunComposeItemBtnClick(childItemTrans.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Restores the selection for an existing CurId. It searches only active category rows and
    /// stops at the first child whose parsed name equals CurId.
    /// </summary>
    private void InitLeftPanel()
    {
        if (CurId < 0)
        {
            return;
        }

        for (int i = 0; i < JuHunComposeList.transform.childCount; i++)
        {
            Transform child = JuHunComposeList.transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                Transform childListTr = child.Find("ChildList");
                if (childListTr != null)
                {
                    for (int j = 0; j < childListTr.childCount; j++)
                    {
                        Transform childTrans = childListTr.GetChild(j);
                        int childItemId = -1;
                        if (int.TryParse(childTrans.name, out childItemId))
                        {
                            if (childItemId == CurId)
                            {
                                OnJuHunComposeParentBtnClick(child.gameObject);
                                OnJuHunComposeItemBtnClick(childTrans.gameObject);
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Redraws the detail side for CurId; with no record it returns and leaves the panels as they
    /// were. Steps, in order: currency slot, ingredient slots (summing compose exp), target slot
    /// and predicted level, attributes, rate and level text, then the button variant.
    /// </summary>
    private void InitComposePanel()
    {
        FB_ItemCompoundBase dataById = FB_ItemCompoundBaseProvider.Instance.GetDataById(CurId);
        if (dataById == null)
        {
            return;
        }

        CompoundPanel.SetActive(true);
        emptyPanel.SetActive(false);
        var item = new CItem();
        // The displayed currency item is chosen by CostType. Its count is the player's balance of
        // that type, which SetNeedCount compares against CostValue.
        if (dataById.CostType == 24)
        {
            item.ItemId = 160000038;
        }
        else
        {
            item.ItemId = 160000039;
        }

        item.ItemCount = (int)GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(dataById.CostType);
        GoldItemCtrl.ChangeItem(item, m_BitNum1);
        GoldItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        GoldItemCtrl.SetNeedCount(dataById.CostValue, true, true);
        var composeExp = 0;
        // Both anchors are reset each redraw and re-shown only for slots that end up filled.
        EffectParent2.SetActive(false);
        EffectParent3.SetActive(false);
        // When WuHunCostType is set, slot 1 shows that currency against WuHunCostValue; otherwise
        // slots follow RequireIDList. The loop breaks at the first index past RequireIDListLength,
        // leaving later slots as they were. A negative id hides the slot and shows its Lock.
        for (int i = 0; i < ComposeItemCtrl.Length; i++)
        {
            if (i == 1 && dataById.WuHunCostType != -1)
            {
                item = new CItem();
                if (dataById.WuHunCostType == 65)
                {
                    item.ItemId = 103000703;
                }
                else
                {
                    item.ItemId = 160000039;
                }

                item.ItemCount = (int)GameManager.gameManager.PlayerDataPool.Money
                    .GetMoneyByType(dataById.WuHunCostType);
                ComposeItemCtrl[i].ChangeItem(item, m_BitNum1);
                ComposeItemCtrl[i].SetBtnOnClickNoneBtnAndNoneGetPath();
                ComposeItemCtrl[i].SetNeedCount(dataById.WuHunCostValue, true, true);
            }
            else
            {
                if (i >= dataById.RequireIDListLength)
                {
                    break;
                }

                int requireIDList = dataById.GetRequireIDList(i);
                if (requireIDList < 0)
                {
                    ComposeItemCtrl[i].transform.parent.gameObject.SetActive(false);
                    ComposeItemCtrl[i].transform.parent.parent.Find("Lock").gameObject.SetActive(true);
                    continue;
                }

                SMDJuHunDataUnit highestLevelJuHunUnit =
                    JuHunData.GetHighestLevelJuHunUnit(requireIDList);
                item = new CItem();
                item.ItemId = dataById.GetRequireIDList(i);
                item.ItemCount = JuHunData.GetJuHunCount(requireIDList);
                ComposeItemCtrl[i].ChangeItem(item, m_BitNum2);
                ComposeItemCtrl[i].SetWuHunBtnNoneGetPath();
                ComposeItemCtrl[i].SetNeedCount(dataById.GetRequireNumList(i), true, true);
                // Shows the level of the highest owned unit, or Lv.1 when the player owns none.
                UIManager.SetLabel(
                    ComposeItemCtrl[i].transform.Find("BenYuanJie").GetComponent<UILabel>(),
                    "Lv." + (highestLevelJuHunUnit != null ? highestLevelJuHunUnit.Level : 1));
                // Only owned ingredients add exp. For example, two units worth 30 and 50 give
                // composeExp 80, which GetJuHunLevelByExp converts into the predicted target
                // level.
                if (highestLevelJuHunUnit != null)
                {
                    composeExp += JuHunData.GetJuHunComposeExp(highestLevelJuHunUnit.Id,
                        highestLevelJuHunUnit.Level);
                }
            }

            ComposeItemCtrl[i].transform.parent.gameObject.SetActive(true);
            ComposeItemCtrl[i].transform.parent
                .parent.Find("Lock").gameObject.SetActive(false);
            if (i == 0)
            {
                EffectParent2.SetActive(true);
            }

            if (i == 1)
            {
                EffectParent3.SetActive(true);
            }

            UILabel nameLabel =
                ComposeItemCtrl[i].transform.parent.Find("Name")
                    .GetComponent<UILabel>();
            // item is whichever CItem this iteration built, currency or ingredient.
            UIManager.SetLabel(nameLabel, item.GetName());
            UIManager.SetLabelColorByQuality(nameLabel, item.GetQuality());
        }

        item = new CItem();
        item.ItemId = CurId;
        TargetItemCtrl.ChangeItem(item, m_BitNum3);
        TargetItemCtrl.SetWuHunBtnNoneGetPath();
        var juHunLevelByExp = JuHunData.GetJuHunLevelByExp(dataById.CompoundID,
            composeExp);
        FB_CommonItem targetItem = FB_CommonItemProvider.Instance.GetDataById(dataById.CompoundID);
        if (targetItem != null)
        {
            UIManager.SetLabel(TargetName, targetItem.Name);
            UIManager.SetLabel(TargetLevel, "Lv." + juHunLevelByExp);
            UIManager.SetLabelColorByQuality(TargetName, targetItem.Quality);
            targetItemName.text = Utils.GetFellowNameColor(targetItem.Quality) + targetItem.Name;
        }

        juhunTips.Init(item, out var limitLevel);
        var composeBtnType = 0;
        FB_JuHunAttr juHunAttrTab = FB_JuHunAttrProvider.Instance.GetDataById(dataById.CompoundID);
        if (juHunAttrTab != null)
        {
            var attrCount = 0;
            for (var k = 0; k < juHunAttrTab.AttrIDListLength; k++)
            {
                // Only the first three attributes can be shown, one per label in JuHunAttr.
                if (k >= JuHunAttr.Length)
                {
                    break;
                }

                if (juHunAttrTab.GetAttrIDList(k) < 0)
                {
                    JuHunAttr[k].gameObject.SetActive(false);
                }
                else
                {
                    JuHunAttr[k].gameObject.SetActive(true);
                    // The value is base + inc * (L - 1) + range * L * (L - 1) / 2, truncated to
                    // int. For example, base 100, inc 10, range 2 and L 3 give 100 + 20 + 6 = 126.
                    // The 2f divisor keeps the last term from being truncated on its own.
                    string attrText = ChatTool.SetTextColor("[B8D7FFFF]",
                        StrDictionary.GetClientDictionaryString(juHunAttrTab.GetAttrIDList(k)));
                    attrText += "：" + ChatTool.SetTextColor("[5FFFB9FF]", UIManager.GetAttrValueStringIncOrDel(
                        (int)(juHunAttrTab.GetAttrValueList(k) + juHunAttrTab.GetAttrValueIncList(k) *
                            (juHunLevelByExp - 1) + juHunAttrTab.GetAttrValueIncRangeList(k) *
                            juHunLevelByExp * (juHunLevelByExp - 1) / 2f),
                        (EPropertyType)juHunAttrTab.GetAttrIDList(k)));
                    UIManager.SetLabel(JuHunAttr[k], attrText);
                    attrCount++;
                }
            }

            // The background switches once three or more attributes are visible.
            AttrBg1.SetActive(attrCount < 3);
            AttrBg2.SetActive(attrCount >= 3);
            // Attr Type 5 or 2 selects ProComposeBtn, and 6 or 7 selects ShengLingComposeBtn. Any
            // other type, or no attr record, leaves ComposeBtn. Desc appears only with the third
            // variant.
            if (juHunAttrTab.Type == 5 || juHunAttrTab.Type == 2)
            {
                composeBtnType = 1;
            }
            else if (juHunAttrTab.Type == 6 || juHunAttrTab.Type == 7)
            {
                composeBtnType = 2;
            }
        }

        UIManager.SetLabel(RateLabel,
            StrDictionary.GetClientDictionaryString(2003109, dataById.Rate / 100));
        UIManager.SetLabel(NeedLevel, dataById.LevelVisible + Utils.Ji);
        ComposeBtn.SetActive(composeBtnType == 0);
        ProComposeBtn.SetActive(composeBtnType == 1);
        ShengLingComposeBtn.SetActive(composeBtnType == 2);
        Desc.transform.gameObject.SetActive(composeBtnType == 2);
        if (composeBtnType == 2)
        {
            UIManager.SetLabel(Desc,
                StrDictionary.GetClientDictionaryString(85015));
        }
    }

    private GameObject JuHunComposeItemPrefab;

    private UITable JuHunComposeList;

    private UIScrollView ScrollView;

    private UIItemCtrl TargetItemCtrl;

    private UIItemCtrl GoldItemCtrl;

    private UIItemCtrl[] ComposeItemCtrl;

    private UILabel TargetName;

    private UILabel TargetLevel;

    private UILabel[] JuHunAttr;

    private UILabel RateLabel;

    private UILabel NeedLevel;

    private GameObject AttrBg1;

    private GameObject AttrBg2;

    private UILabel Desc;

    private GameObject ComposeBtn;

    private GameObject ProComposeBtn;

    private GameObject ShengLingComposeBtn;

    private GameObject EffectParent;

    private GameObject EffectParent1;

    private GameObject EffectParent2;

    private GameObject EffectParent3;

    private GameObject emptyPanel;

    private GameObject CompoundPanel;

    private GameObject PrfbSubTableItem;

    /// <summary>
    /// Selected compound id; -1 means none.
    /// </summary>
    private int CurId = -1;

    /// <summary>
    /// Recipe button currently disabled and highlighted as selected.
    /// </summary>
    private UIButton LastClickButton;

    /// <summary>
    /// Category row currently highlighted; it is null after Init.
    /// </summary>
    private GameObject LastClickGo;

    private int m_BitNum1 = -1;

    private int m_BitNum2 = -1;

    private int m_BitNum3 = -1;

    private TipsJuHunUILogic juhunTips;

    private UILabel targetItemName;

    /// <summary>
    /// Each path serves as both effect name and group name, so RemoveByGroupName can clear it.
    /// </summary>
    private string COMPOUND_EFFECT_NAME1 = "WSUIeffect/WS_UI_hecheng_02";

    private string COMPOUND_EFFECT_NAME2 = "WSUIeffect/WS_UI_hecheng_01";

    private string COMPOUND_EFFECT_NAME3 = "WSUIeffect/WS_UI_hecheng_03";

    private List<FB_ItemCompoundType> m_itemCompoundTypeList;

    private Vector3 m_orgScrollViewPos;

    private GameObject m_CZEffectRoot;

    /// <summary>
    /// Pending WaitForNormalCZEffect run. It is stopped on reselect, on Init and before a new one
    /// starts.
    /// </summary>
    private Coroutine PlayEffectEndCor;
}
