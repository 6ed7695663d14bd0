/*
 * Drives the rune compose tab. A collapsible left list groups rune compound recipes by type, and
 * picking an unlocked recipe stores its ID in CurId and redraws the right panel: target, gold
 * cost, two ingredient slots, predicted level and attributes. Awake binds the attribute-list
 * objects, builds the list and prepares the success effect. OnEnable redraws and subscribes to
 * item, spar and compose events, which all lead into InitComposePanel. The compose button sends a
 * compound request for CurId, and the compose event replays the effect and refreshes the panel.
 */
using Shark;
using UnityEngine;
using Games.Item;

class RuneComposeUILogic : ComponentBase
{
    private GameObject RuneComposeItemPrefab;
    private UITable RuneComposeList;
    private UIScrollView ScrollView;
    private UILabel RuneComposeDesc;
    private UIItemCtrl TargetItemCtrl;
    private UIItemCtrl GoldItemCtrl;
    private UILabel TargetName;
    private UILabel[] RuneAttr = new UILabel[2];
    private GameObject RateObj;
    private UIButton ComposeBtn;
    private Transform EffectParent;
    private GameObject EffectPrefab;
    private GameObject Effect;

    private UIItemCtrl[] ComposeItemCtrl = new UIItemCtrl[2];
    private GameObject[] m_ComposeItemRoot = new GameObject[2];

    private UIButton LastClickButton;
    private UILabel[] m_NameLab = new UILabel[2];

    private AttributeList m_attrlist = null;

    /// <summary>
    /// Selected compound recipe ID. A value of -1 means nothing is picked, which makes
    /// InitComposePanel hide the right panel and makes the compose button do nothing.
    /// </summary>
    private int CurId = -1;

    private int m_GoldBitNum = 0;
    private int m_ComposeBitNum = 0;
    private int m_ComposeTargetNum = 0;
    private GameObject m_GoldItemObj;

    /// <summary>
    /// The parent row currently expanded. SetComposeParentActive uses it so that a second click on
    /// the same row collapses that row.
    /// </summary>
    private Transform m_CurRuneComposeParentBtn = null;

    private RuneData RuneData
    {
        get { return GameManager.gameManager.PlayerDataPool.RuneData; }
    }

    public override void Awake()
    {
        m_GoldBitNum = Utils.GetBitNumOfItemShowTypeList((int)Shark.EItemShowType.EST_RUNE_GOLD);
        m_ComposeBitNum = Utils.GetBitNumOfItemShowTypeList((int)Shark.EItemShowType.EST_RUNE_COMPOSE);
        m_ComposeTargetNum = Utils.GetBitNumOfItemShowTypeList((int)Shark.EItemShowType.EST_RUNE_COMPOSERESULT);

        // InitBind must run first. Init reads the list table and the row prefab, and the effect
        // below needs EffectPrefab and EffectParent.
        InitBind();
        Init();

        Effect = GameObject.Instantiate(EffectPrefab, EffectParent) as GameObject;
        Effect.SetActive(false);
        // Moves every renderer of the effect, inactive ones included, to the TYPE_POP sorting
        // layer.
        Renderer[] Renders = Effect.GetComponentsInChildren<Renderer>(true);
        int i = 0;
        for (; i < Renders.Length; i++)
        {
            Renders[i].sortingLayerName = "TYPE_POP";
        }

        UIManager.SetLabel(RuneComposeDesc, StrDictionary.GetClientDictionaryString(2030145));
    }

    public override void OnEnable()
    {
        InitComposePanel();
        
        // Item and rune spar updates redraw the panel, so owned counts and the compose button
        // state stay current.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, InitComposePanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_RuneCompose, OnCompose);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateRuneSpar, InitComposePanel);

        // Records the compose tab so the parent window's Start reopens it next time.
        UIManager.AddCacheUIInfo((int)RuneControlUILogic.RuneTabType.RuneCompose);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, InitComposePanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_RuneCompose, OnCompose);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateRuneSpar, InitComposePanel);

        Effect.SetActive(false);
    }

    public override void OnDestroy()
    {
        // Event handlers are removed on destroy as well as on disable.
        OnDisable();
    }
    
    private void InitBind()
    {
        m_attrlist = GetAttrList();
        RuneComposeItemPrefab = m_attrlist.m_lstGameObj[0];
        RuneComposeList = m_attrlist.m_lstGameObj[1].GetComponent<UITable>();
        ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        RuneComposeDesc = m_attrlist.m_lstGameObj[3].GetComponent<UILabel>();
        TargetItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[4]);
        GoldItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[5]);
        ComposeItemCtrl[0] = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[6]);
        ComposeItemCtrl[1] = this.CheckAndAddComp<UIItemCtrl>(m_attrlist.m_lstGameObj[7]);
        TargetName = m_attrlist.m_lstGameObj[8].GetComponent<UILabel>();
        RuneAttr[0] = m_attrlist.m_lstGameObj[9].GetComponent<UILabel>();
        RuneAttr[1] = m_attrlist.m_lstGameObj[10].GetComponent<UILabel>();
        RateObj = m_attrlist.m_lstGameObj[11];
        ComposeBtn = m_attrlist.m_lstGameObj[12].GetComponent<UIButton>();
        EffectParent = m_attrlist.m_lstGameObj[13].transform;
        EffectPrefab = m_attrlist.m_lstGameObj[14];

        m_ComposeItemRoot[0] = m_attrlist.m_lstGameObj[18];
        m_ComposeItemRoot[1] = m_attrlist.m_lstGameObj[19];

        m_GoldItemObj = m_attrlist.m_lstGameObj[20];
        m_NameLab[0] = m_attrlist.m_lstLabel[0];
        m_NameLab[1] = m_attrlist.m_lstLabel[1];

        // Only button 0 of the attribute list is wired here, to send the compose request.
        UIEventListener.Get(m_attrlist.m_lstUIButton[0].gameObject).onClick = OnComposeBtnClick;
    }

    #region Event
    public void OnRuneComposeParentBtnClick(GameObject go)
    {
        // Collapses every parent row first, then activates the clicked one. With
        // m_CurRuneComposeParentBtn tracking the open row, clicking an open row closes it and
        // clicking another row opens that one.
        SetAllParentChildFalse(go);
        SetComposeParentActive(go.transform, true);
        // The table and scroll view are laid out again because expanding or collapsing changes the
        // list height.
        RuneComposeList.Reposition();
        ScrollView.RestrictWithinBounds(true);
    }

    public void OnRuneComposeItemBtnClick(GameObject go)
    {
        int nId = -1;
        // ResetRuneComposeItem names each child row after its recipe ID, so the name is parsed
        // back here. A non-numeric name is ignored.
        if (false == int.TryParse(go.name, out nId))
            return;

        FB_ItemCompoundBase compoundItem = FB_ItemCompoundBaseProvider.Instance.GetDataById(nId);
        if (compoundItem == null) return;
        // Locked recipes stop here, after IsComposeUnLock has shown its tip.
        if (!IsComposeUnLock(compoundItem.CompoundID)) return;

        // The selected row is marked by disabling its button, so the previous selection is
        // re-enabled first.
        if (LastClickButton != null)
            LastClickButton.isEnabled = true;

        UIButton curClickButton = go.GetComponent<UIButton>();
        if (curClickButton != null)
        {
            curClickButton.isEnabled = false;
            LastClickButton = curClickButton;

            //ResetRuneComposeLabelColor 
            Transform parentTransform = go.transform.parent;
            // Recolors every sibling by its enabled state, which highlights the new selection and
            // restores the old one.
            if(parentTransform!=null)
                for (int index = 0; index < parentTransform.childCount; index++)
                    ResetRuneComposeLabelColor(parentTransform.GetChild(index));
        }
        CurId = nId;
        InitComposePanel();

        //播放按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISound.Button2);
    }

    public void OnComposeBtnClick(GameObject go)
    {
        if (CurId < 0)
            return;

        FB_ItemCompoundBase compoundItem = FB_ItemCompoundBaseProvider.Instance.GetDataById(CurId);
        // Unlock is checked again at click time. A locked recipe shows the tip and sends nothing.
        if (compoundItem == null || !IsComposeUnLock(compoundItem.CompoundID)) return;

        // The panel is not redrawn here. It refreshes when the compose event arrives.
        CG_NewCompound_Ask ask = new CG_NewCompound_Ask();
        ask.ItemId = CurId;
        ask.IsEquipCompound = false;
        Shark.NetworkSystem.Instance.SendMessage(ask);
    }
    #endregion

    private void OnCompose(int nAddExp)
    {
        InitComposePanel();
        // The experience tip appears only when the gained amount is positive.
        if(nAddExp>0)
            MessageTipManager.ShowTips(4907,nAddExp);
        // Turning the effect off and then on restarts it, so back-to-back successes each show it
        // again.
        Effect.SetActive(false);
        Effect.SetActive(true);
        //播放合成音效RUNE_COMPOSE_SUCCEED
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISound.RUNE_COMPOSE_SUCCEED);
    }

    #region 左侧列表
    private void Init()
    {
        var ItemCompoundBaseList = FB_ItemCompoundBaseProvider.Instance.ListData;
        for (int i = 0; i < ItemCompoundBaseList.Count; ++i)
        {
            // Compound types group by hundreds: a Type of 405 gives 405 / 100 = 4. Only types
            // whose quotient equals the rune weapon type are listed.
            if (ItemCompoundBaseList[i].Type / 100 != (int)EWeaponType.Rune)
                continue;

            bool bNew = false;
            // Parent rows are named by compound type, so later recipes of the same type find the
            // row made for the first one.
            Transform trot = RuneComposeList.transform.Find(ItemCompoundBaseList[i].Type.ToString());
            if (trot == null)
            {
                GameObject go = GameObject.Instantiate(RuneComposeItemPrefab, RuneComposeList.transform) as GameObject;
                go.name = ItemCompoundBaseList[i].Type.ToString();
                ResetRuneComposeParent(go.transform, ItemCompoundBaseList[i].Type);
                // A new parent row still holds its prefab template as child 0 of ChildList. bNew
                // tells ResetRuneComposeItem to fill that template instead of cloning it.
                bNew = true;
                trot = go.transform;

                Transform list = trot.Find("ChildList");
                if (list != null)
                    list.gameObject.SetActive(false);
            }

            Transform listRoot = trot.Find("ChildList");
            if (listRoot != null)
            {
                ResetRuneComposeItem(listRoot, ItemCompoundBaseList[i], bNew);
            }
        }

        RuneComposeList.Reposition();
        ScrollView.ResetPosition();
    }

    private void ResetRuneComposeParent(Transform trans, int nId)
    {
        FB_ItemCompoundType _ItemCompoundType = FB_ItemCompoundTypeProvider.Instance.GetDataById(nId);
        // Without a type record, the row keeps its prefab name and gets no click handler.
        if (_ItemCompoundType == null) return;

        Transform name = trans.Find("Name");
        if (name != null)
            UIManager.SetLabel(name.GetComponent<UILabel>(), _ItemCompoundType.Name);

        UIButton parentButton = trans.GetComponent<UIButton>();
        if (parentButton != null)
        {
            // Clears the button's own click list so clicks go only through UIEventListener.
            parentButton.onClick.Clear();
            UIEventListener.Get(parentButton.gameObject).onClick = OnRuneComposeParentBtnClick;
        }
    }

    private void ResetRuneComposeLabelColor(Transform go)
    {
        UIButton button = go.GetComponent<UIButton>();
        if (button != null)
        {
            Transform Active = go.transform.Find("Active");
            if (Active != null)
            {
                Transform name = Active.Find("Name");
                if (name != null)
                {
                    UILabel label = name.GetComponent<UILabel>();
                    // A disabled button means the row is selected, so it gets the second color.
                    if (button.isEnabled)
                    {
                        UIManager.SetLabelColor(label, "[B8D7FFFF]");
                    }
                    else
                    {
                        UIManager.SetLabelColor(label, "[2D303CFF]");
                    }
                }
            }
        }
    }

    private void ResetRuneComposeItem(Transform list, FB_ItemCompoundBase data, bool bNew)
    {
        if (data == null) return;
        // Recipes whose target has no rune attribute record or common item record get no row.
        FB_RuneAttr RuneAttr = FB_RuneAttrProvider.Instance.GetDataById(data.CompoundID);
        if (RuneAttr == null) return;
        FB_CommonItem comitem = FB_CommonItemProvider.Instance.GetDataById(RuneAttr.ID);
        if (comitem == null) return;

        GameObject go = null;
        // The first recipe of a type fills the template row, and each later one clones child 0.
        if (bNew)
        {
            go = list.GetChild(0).gameObject;
        }
        else
        {
            go = GameObject.Instantiate(list.GetChild(0).gameObject, list) as GameObject;
        }
        
        go.name = data.ID.ToString();
        bool bUnLock = true;
        int nLockId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_REACH_TOWER_ID);
        // Same rule as IsComposeUnLock but without the tip. A negative UnLockTowerId never locks;
        // otherwise the reached tower ID must be at least UnLockTowerId. For example, reached 12
        // against a required 15 shows the Lock variant.
        if (RuneAttr.UnLockTowerId >= 0 && nLockId < RuneAttr.UnLockTowerId)
        {
            bUnLock = false;
        }

        // The Active and Lock children are shown opposite each other. The Lock variant also names
        // the tower that unlocks the recipe.
        Transform go_Active = go.transform.Find("Active");
        if (go_Active != null)
        {
            go_Active.gameObject.SetActive(bUnLock);
            Transform item_name = go_Active.Find("Name");
            if (item_name != null)
            {
                UIManager.SetLabel(item_name.GetComponent<UILabel>(), comitem.Name);
            }
        }

        Transform go_Lock = go.transform.Find("Lock");
        if (go_Lock != null)
        {
            go_Lock.gameObject.SetActive(!bUnLock);
            Transform item_name = go_Lock.Find("Name");
            if (item_name != null)
            {
                UIManager.SetLabel(item_name.GetComponent<UILabel>(), comitem.Name);
            }
            item_name = go_Lock.Find("Desc");
            if (item_name != null)
            {
                UIManager.SetLabel(item_name.GetComponent<UILabel>(), GetTowerName(RuneAttr.UnLockTowerId));
            }
        }
        
        UIButton childButton = go.GetComponent<UIButton>();
        if (childButton != null)
        {
            childButton.onClick.Clear();
            UIEventListener.Get(childButton.gameObject).onClick = OnRuneComposeItemBtnClick;
        }
    }

    int SetAllParentChildFalse(GameObject go)
    {
        // Returns the index of the child that matches go, or 0 when none matches.
        int nSelect = 0;
        for (int i = 0; i < RuneComposeList.transform.childCount; ++i)
        {
            Transform trot = RuneComposeList.transform.GetChild(i);
            if (trot != null)
            {
                // Collapsing does not clear m_CurRuneComposeParentBtn, which lets the activate
                // call that follows detect a repeat click.
                SetComposeParentActive(trot, false);

                if (trot.gameObject == go)
                    nSelect = i;
            }
        }
        return nSelect;
    }

    void SetComposeParentActive(Transform trans, bool bActive)
    {
        if (trans == null)
            return;

        Transform bgSp = trans.Find("bgSp");
        if (bgSp != null)
        {
            UISprite bgSpSprite = bgSp.GetComponent<UISprite>();
            if (bgSpSprite != null)
            {
                if (bActive)
                {
                    bgSpSprite.spriteName = "1_public_BtnH_1";
                }
                else
                {
                    bgSpSprite.spriteName = "1_public_BtnH_0";
                }
            }
        }

        // Child 0 of each parent row is taken as its name label.
        UILabel nameLabel = trans.GetChild(0).GetComponent<UILabel>();
        if (nameLabel != null)
        {
            if (bActive)
            {
                nameLabel.color = Utils.GetColorByString("2D303C");
            }
            else
            {
                nameLabel.color = Utils.GetColorByString("B8D7FF");
            }
        }

        // Click row A: A becomes current and opens. Click A again: every row collapses, this check
        // sees A is current, clears it and turns the call into a collapse, so the arrow and list
        // below stay closed.
        if (bActive && trans == m_CurRuneComposeParentBtn)
        {
            m_CurRuneComposeParentBtn = null;
            bActive = false;
        }
        else if(bActive)
        {
            m_CurRuneComposeParentBtn = trans;
        }

        // Every parent row needs an Arrow child. It has no rotation when open and is turned 180
        // degrees about Z when closed.
        Transform childparent = trans.Find("Arrow");
        if (bActive)
        {
            childparent.localRotation = Quaternion.identity;
        }
        else
        {
            childparent.localRotation = Quaternion.Euler(0, 0, 180);
        }

        Transform list = trans.Find("ChildList");
        if (list != null)
        {
            if (bActive)
            {
                list.gameObject.SetActive(true);
                UIGrid grid = list.GetComponent<UIGrid>();
                if (grid != null)
                {
                    // The grid is repositioned after the list is activated, so the children lay
                    // out while visible.
                    grid.Reposition();
                }

                for (int index = 0; index < list.childCount; index++)
                    ResetRuneComposeLabelColor(list.GetChild(index));
            }
            else
            {
                list.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Has a side effect: a locked result also shows a tip, so callers need not show one.
    /// </summary>
    private bool IsComposeUnLock(int nId)
    {
        FB_RuneAttr RuneAttr = FB_RuneAttrProvider.Instance.GetDataById(nId);
        if (RuneAttr == null)
            return false;

        // A negative tower requirement means the recipe is always unlocked.
        if (RuneAttr.UnLockTowerId < 0)
            return true;

        int nLockId = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_REACH_TOWER_ID);
        if (nLockId >= RuneAttr.UnLockTowerId)
            return true;

        MessageTipManager.ShowTips(4905, GetTowerName(RuneAttr.UnLockTowerId));

        return false;
    }

    private string GetTowerName(int nId)
    {
        FB_CopySceneTower tower = FB_CopySceneTowerProvider.Instance.GetDataById(nId);
        if (tower != null)
        {
            // Joins the tower's TowerName and Name fields. An unknown tower ID gives an empty
            // string.
            string Name = tower.TowerName + tower.Name;
            return Name;
        }
        return "";
    }
    #region 合成
    private void InitComposePanel()
    {
        // With no selection, every right-side slot switches to its Lock state, and the button,
        // rate object and attribute labels hide; nothing else is drawn.
        if (CurId < 0)
        {
            TargetItemCtrl.gameObject.SetActive(false);
            SetItemCtrlActive(m_GoldItemObj.transform.parent, false);

            for (int index = 0; index < m_ComposeItemRoot.Length; index++)
            {
                SetItemCtrlActive(m_ComposeItemRoot[index].transform.parent, false);
            }

            ComposeBtn.gameObject.SetActive(false);

            RateObj.SetActive(false);

            for (int i = 0; i < this.RuneAttr.Length; ++i)
            {
                this.RuneAttr[i].gameObject.SetActive(false);
            }

            return;
        }
        else
        {
            TargetItemCtrl.gameObject.SetActive(true);
            SetItemCtrlActive(m_GoldItemObj.transform.parent, true);

            for (int index = 0; index < m_ComposeItemRoot.Length; index++)
            {
                SetItemCtrlActive(m_ComposeItemRoot[index].transform.parent, true);
            }

            ComposeBtn.gameObject.SetActive(true);
        }

        FB_ItemCompoundBase compoundItem = FB_ItemCompoundBaseProvider.Instance.GetDataById(CurId);
        if (compoundItem == null)
            return;

        // Each slot reuses its control's current CItem when there is one, cleaning it before
        // setting the new ID.
        CItem cItem = TargetItemCtrl.Item;
        if (cItem == null)
        {
            cItem = new CItem();
        }
        cItem.CleanUp();
        cItem.ItemId = compoundItem.CompoundID;
        TargetItemCtrl.ChangeItem(cItem, m_ComposeTargetNum);
        TargetItemCtrl.SetBtnOnClickNoneBtn();

        cItem = GoldItemCtrl.Item;
        if (cItem == null)
        {
            cItem = new CItem();
        }
        cItem.CleanUp();
        cItem.ItemId = 160000023;//金币
        // The shown count is the player's money of the recipe's CostType. SetNeedCount supplies
        // the required CostValue.
        cItem.ItemCount = (int)GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((MONEYTYPE)compoundItem.CostType);
        GoldItemCtrl.SetNeedCount(compoundItem.CostValue, true, false);
        GoldItemCtrl.ChangeItem(cItem, m_GoldBitNum);
        GoldItemCtrl.SetBtnOnClickNoneBtn();

        bool bCanCompose = true;
        // Too little money disables composing, for example 800 owned against a CostValue of 1000.
        if (cItem.ItemCount < compoundItem.CostValue)
        {
            bCanCompose = false;
        }

        int nAddExp = 0;
        // Fills at most two ingredient slots, or fewer when the recipe lists fewer requirements.
        for (int index = 0; index < ComposeItemCtrl.Length; index++)
        {
            if (index >= compoundItem.RequireIDListLength)
                break;
            int nRuneId = compoundItem.GetRequireIDList(index);
            cItem = ComposeItemCtrl[index].Item;
            if (cItem == null)
            {
                cItem = new CItem();
            }
            cItem.CleanUp();
            cItem.ItemId = compoundItem.GetRequireIDList(index);
            cItem.ItemCount = RuneData.GetRuneCountById(nRuneId);
            ComposeItemCtrl[index].SetNeedCount(compoundItem.GetRequireNumList(index), true, false);
            ComposeItemCtrl[index].ChangeItem(cItem, m_ComposeBitNum);
            ComposeItemCtrl[index].SetBtnOnClickNoneBtn();

            // The predicted experience adds up, for each ingredient, the compose experience of the
            // player's highest-level rune with that ID.
            SMDRuneDataUnit smd = RuneData.GetHighestLevelRuneUnit(nRuneId);
            if (smd != null)
                nAddExp += RuneData.GetRuneComposeExp(smd);

            // Any ingredient below its required count disables composing.
            if(cItem.ItemCount < compoundItem.GetRequireNumList(index))
            {
                bCanCompose = false;
            }

            var builder = MyStrBuilder.Get();
            builder.Append(cItem.GetName());
            builder.Append(" lv.");
            // The level shown is that highest rune's level, or 1 when the player has none.
            builder.Append(smd != null ? smd.Level : 1);
            string sName = builder.ToString();
            MyStrBuilder.Recycle(builder);
            UIManager.SetLabel(m_NameLab[index], sName);
            UIManager.SetLabelColorByQuality(m_NameLab[index], cItem.GetQuality());
        }

        // The target's predicted level comes from the summed ingredient experience.
        int nNewLevel = RuneData.GetRuneLevelByExp(compoundItem.CompoundID, nAddExp);
        FB_CommonItem comitem = FB_CommonItemProvider.Instance.GetDataById(compoundItem.CompoundID);
        if (comitem != null)
        {
            var builder = MyStrBuilder.Get();
            builder.Append(comitem.Name);
            builder.Append(" lv.");
            builder.Append(nNewLevel);
            string sName = builder.ToString();
            MyStrBuilder.Recycle(builder);
            UIManager.SetLabel(TargetName, sName);
            UIManager.SetLabelColorByQuality(TargetName, comitem.Quality);
        }

        FB_RuneAttr RuneAttr = FB_RuneAttrProvider.Instance.GetDataById(compoundItem.CompoundID);
        // Shows at most the two attribute labels. A negative attribute ID hides its label.
        if(RuneAttr!=null)
        for (int index = 0; index < RuneAttr.AttrIDListLength; index++)
        {
            if (index >= this.RuneAttr.Length)
                break;
            if (RuneAttr.GetAttrIDList(index) < 0)
            {
                this.RuneAttr[index].gameObject.SetActive(false);
            }
            else
            {
                this.RuneAttr[index].gameObject.SetActive(true);
                UIManager.SetLabel(this.RuneAttr[index], StrDictionary.GetClientDictionaryString(RuneAttr.GetAttrIDList(index)));

                Transform trans = this.RuneAttr[index].transform.Find("Value");
                if (trans != null)
                {
                    // The value at the predicted level is the base plus one increment per level
                    // above 1. A base of 100, an increment of 20 and level 3 give 100 + 20 * 2 =
                    // 140.
                    int nCurLevelAttrValue = RuneAttr.GetAttrValueList(index) + RuneAttr.GetAttrValueIncList(index) * (nNewLevel - 1);
                    string sAttr = UIManager.GetAttrValueStringIncOrDel(nCurLevelAttrValue, (EPropertyType)RuneAttr.GetAttrIDList(index));
                    UIManager.SetLabel(trans.GetComponent<UILabel>(), sAttr);
                }
            }
        }

        // RateObj and the compose button follow bCanCompose, which requires enough money and every
        // ingredient count.
        if (bCanCompose)
        {
            RateObj.SetActive(true);
            ComposeBtn.isEnabled = true;
        }
        else
        {
            RateObj.SetActive(false);
            ComposeBtn.isEnabled = false;
        }
    }

    private void SetItemCtrlActive(Transform trans,bool bActive)
    {
        // The Root child holds the item view and Lock its placeholder. This method sets them
        // opposite each other.
        Transform itemroot = trans.Find("Root");
        if (itemroot != null)
        {
            itemroot.gameObject.SetActive(bActive);
        }

        itemroot = trans.Find("Lock");
        if (itemroot != null)
        {
            itemroot.gameObject.SetActive(!bActive);
        }
    }
    #endregion
}
