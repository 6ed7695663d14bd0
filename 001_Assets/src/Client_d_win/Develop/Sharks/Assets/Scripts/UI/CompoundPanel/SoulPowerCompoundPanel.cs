/*
 * Runs a two-level list of item compound recipes, limited to recipes whose Type divided by 100 is
 * 12. Players pick a recipe and see its target item, up to three required materials with owned and
 * needed counts, and the target's summed base attributes, then ask the server to compound one or
 * all. Awake wires widgets by position and must run before any list work. Init supplies the
 * category list that InitPanel turns into rows, and row and recipe clicks drive the right-hand
 * panel. m_CurId holds the selected recipe; InitComposePanel derives the material and bind flags
 * from the bag, and Continue reads them before sending a request. The server's result event
 * refreshes the panel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using Games.Item;
using UnityEngine;
using hotfix.FB;
using Client;
using FB_ItemCompoundBase = Shark.FB_ItemCompoundBase;
using FB_ItemCompoundBaseProvider = Shark.FB_ItemCompoundBaseProvider;

public class SoulPowerCompoundPanel : ComponentBase
{
    private UITable m_CompoundList;     //配方列表
    private UIScrollView m_ScrollView;  //滚动窗口
    
    private UIItemCtrl m_TargetItemCtrl;//目标材料
    private UIItemCtrl m_MatItemCtrl;   //合成材料

    private UIItemCtrl m_CompoundItemCtrl1;//通用合成材料1
    private UIItemCtrl m_CompoundItemCtrl2;//通用合成材料2

    private GameObject m_CompoundItemPrefab;//配方预设

    private Transform m_EffectParent;   //特效

    private UILabel m_TargetName;

    private UILabel m_RateLabel;

    private GameObject m_BtnPanel;

    private UIScrollView m_InfoScrollView;

    private GameObject m_BaseAttrRoot;
    private GameObject m_BaseAttrTip;

    private int m_TargetId;
    private int m_MaterialNeedCount;
    private List<long> m_MaterialUnits;

    private GameObject m_LastClickGo;
    private UIButton m_LastClickButton;

    private List<FB_ItemCompoundType> m_itemCompoundTypeList;

    private bool m_IsMatEnough;
    private bool m_IsBind;
    private bool m_IsAllBind;

    /// <summary>
    /// Overwritten in Awake by the value Utils returns; it is passed as the display flags to every
    /// ChangeItem call below.
    /// </summary>
    private int m_BitNum = 0x000FFFFF;//显示tips需要

    /// <summary>
    /// Selected recipe id; -1 means no selection, and InitComposePanel then hides the target,
    /// material and button widgets.
    /// </summary>
    private int m_CurId = -1;

    /// <summary>
    /// Starts true and is cleared by any recipe click or by clicking the already open category
    /// again; InitLeftPanel auto-selects only while it is still true.
    /// </summary>
    private bool isFold = true;

    /// <summary>
    /// Used both as the resource path and as the effect name when the success effect is spawned.
    /// </summary>
    string m_SuccessEffect = "WSUIeffect/WS_UI_hecheng_02";
    /// <summary>
    /// Passed as the two format arguments of the help text in OnHelpBtnClick.
    /// </summary>
    string[] m_HelpParms = new string[] { string.Empty, string.Empty };

    private int m_TargetItemAttrPanelHeight;

    /// <summary>
    /// Reads through to the player data pool on each access, so CurrentItemId is shared with other
    /// code that uses the same pool.
    /// </summary>
    private SoulPowerData SoulPowerData
    {
        get => GameManager.gameManager.PlayerDataPool.SoulPowerData;
    }

    /// <summary>
    /// InitInspector must come before OnEnable because OnEnable's CheckSelectItem reads
    /// m_CompoundList; OnEnable is also invoked directly here, which registers the result handler.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(Utils.ItemShowType.parentHongBaoPanel);
        InitInspector();
        OnEnable();
    }

    /// <summary>
    /// Widgets are taken from the AttributeList lists by position, so the prefab must keep this
    /// order. Object slots 6 and 12 and label slot 1 are not read here.
    /// </summary>
    private void InitInspector()
    {
        var attributeList = transform.GetComponent<AttributeList>();
        var gameObejctList = attributeList.m_lstGameObj;
        var labelList = attributeList.m_lstLabel;
        var buttonList = attributeList.m_lstUIButton;

        m_CompoundList = gameObejctList[0].GetComponent<UITable>();
        m_ScrollView = gameObejctList[1].GetComponent<UIScrollView>();

        m_TargetItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObejctList[2]);
        m_MatItemCtrl = CheckAndAddComp<UIItemCtrl>(gameObejctList[3]);
        m_CompoundItemPrefab = gameObejctList[4];
        m_BtnPanel = gameObejctList[5];
        m_EffectParent = gameObejctList[7].transform;

        m_CompoundItemCtrl1 = CheckAndAddComp<UIItemCtrl>(gameObejctList[8]);
        m_CompoundItemCtrl2 = CheckAndAddComp<UIItemCtrl>(gameObejctList[10]);

        m_BaseAttrRoot = gameObejctList[9];
        m_BaseAttrTip = gameObejctList[11];
        m_InfoScrollView = gameObejctList[13].GetComponent<UIScrollView>();

        m_TargetName = labelList[0];
        m_RateLabel = labelList[2];

        // Button order on the prefab: slot 0 compounds once, slot 1 opens help, slot 2 compounds
        // all.
        buttonList[0].onClick.Add(new EventDelegate(OnComposeBtnClick));
        buttonList[1].onClick.Add(new EventDelegate(OnHelpBtnClick));
        buttonList[2].onClick.Add(new EventDelegate(OnAllComposeBtnClick));
    }

    public override void OnEnable()
    {
        // The cached UI value packs a tag in its last decimal digit and a recipe id above it:
        // 12346 gives 12346 % 10 == 6 and id 1234. The id is kept only if its recipe exists and
        // its Type falls in the 1200–1299 range used throughout this panel.
        var curUIInfo = UIManager.GetCacheUIInfo();
        if (curUIInfo % 10 == 6)
        {
            var compoundID = curUIInfo / 10;//合成物id
            FB_ItemCompoundBase compoundData = FB_ItemCompoundBaseProvider.Instance.GetDataById(compoundID);
            if (compoundData != null && compoundData.Type / 100 == 12)
            {
                m_CurId = compoundID;
            }
        }

        // Opens the first category row if any rows exist; before Init has built the list there are
        // no rows and nothing happens.
        CheckSelectItem();
        
        // Paired with the UnRegisterEvent in OnDisable, so the handler is active only while the
        // panel is enabled.
        CEventManager.Instance.RegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateMenPiaoCompoundResult, UpdateCompoundResult);
    }

    public override void OnDisable()
    {
        // All category rows are destroyed here, so InitPanel rebuilds them from the prefab the
        // next time Init is called.
        NGUITools.DestroyChildren(m_CompoundList.transform);
        SoulPowerData.CurrentItemId = 0;//清空数据
        
        CEventManager.Instance.UnRegisterEvent<GC_NewCompound_Ret>(EEventType.Event_UpdateMenPiaoCompoundResult, UpdateCompoundResult);
    }
    
    public override void OnDestroy()
    {
        OnDisable();
    }

    #region 界面初始化
    /// <summary>
    /// A null list returns at once and leaves the previous list and rows as they were.
    /// </summary>
    public void Init(List<FB_ItemCompoundType> data)
    {
        if (data == null)
        {
            return;
        }

        m_itemCompoundTypeList = data;
        InitPanel();
        CheckSelectItem();
    }

    /// <summary>
    /// Category rows are reused by index where they exist and cloned from m_CompoundItemPrefab
    /// otherwise. Each row is named after its type ID, so the second loop can find it with Find on
    /// the recipe's Type.
    /// </summary>
    public void InitPanel()
    {
        int lastType = -1;
        for (int i = 0; i < m_itemCompoundTypeList.Count; i++)
        {
            FB_ItemCompoundType typeData = m_itemCompoundTypeList[i];
            GameObject compoundTypeObj = null;
            if (i < m_CompoundList.transform.childCount)
            {
                compoundTypeObj = m_CompoundList.transform.GetChild(i).gameObject;
            }
            else
            {
                compoundTypeObj = GameObject.Instantiate<GameObject>(m_CompoundItemPrefab, m_CompoundList.transform);
            }

            compoundTypeObj.SetActive(true);
            ResetComposeParent(compoundTypeObj.transform, typeData);
            compoundTypeObj.name = typeData.ID.ToString();
        }

        // bNew is true when a recipe's Type differs from the previous matched one, so the first
        // recipe of a run reuses the template child 0 and later ones clone it. For Types 1201,
        // 1201, 1202, the first fills child 0 under row 1201, the second adds a clone, and the
        // third fills child 0 under row 1202. If a Type reappears after another Type, its template
        // child is overwritten again.
        List<FB_ItemCompoundBase> configList = FB_ItemCompoundBaseProvider.Instance.ListData;
        for (int i = 0; i < configList.Count; i++)
        {
            if (configList[i].Type / 100 == 12)
            {
                var compoundParentTransform = m_CompoundList.transform.Find(configList[i].Type.ToString());
                if (compoundParentTransform != null)
                {
                    var childListTransform = compoundParentTransform.Find("ChildList");
                    if (childListTransform != null)
                    {
                        ResetComposeItem(childListTransform, configList[i], !(lastType == configList[i].Type));
                    }
                    // lastType advances only when a matching row was found, so recipes with no row
                    // do not break the run detection.
                    lastType = configList[i].Type;
                }
            }
        }

        // Table layout and scroll position are recalculated once, after every row and child has
        // been filled.
        m_CompoundList.Reposition();
        m_ScrollView.ResetPosition();
    }
    
    /// <summary>
    /// Sets the category label, collapses its child list, and replaces the prefab's click delegates
    /// with a listener, so only OnComposeParentBtnClick fires.
    /// </summary>
    private void ResetComposeParent(Transform trans, FB_ItemCompoundType data)
    {
        if (data == null)
        {
            return;
        }

        Transform transType = trans.Find("Name");
        if (transType != null)
        {
            UIManager.SetLabel(transType.GetComponent<UILabel>(), data.Name);
        }

        transType = trans.Find("ChildList");
        if (transType != null)
        {
            transType.gameObject.SetActive(false);
        }

        UIButton button = trans.GetComponent<UIButton>();
        if (button != null)
        {
            button.onClick.Clear();
            UIEventListener.Get(button.gameObject).onClick = OnComposeParentBtnClick;
        }
    }

    /// <summary>
    /// The child list must hold at least one child to serve as the template, because both branches
    /// read GetChild(0).
    /// </summary>
    private void ResetComposeItem(Transform itemListTrans, FB_ItemCompoundBase data, bool bNew)
    {
        if (data == null)
        {
            return;
        }

        GameObject composeItemObj = null;
        if (bNew)
        {
            composeItemObj = itemListTrans.GetChild(0).gameObject;
        }
        else
        {
            composeItemObj = GameObject.Instantiate<GameObject>(itemListTrans.GetChild(0).gameObject, itemListTrans);
        }

        // The name carries the recipe ID, which OnComposeItemBtnClick and the selection searches
        // parse back with int.TryParse.
        composeItemObj.name = data.ID.ToString();

        Transform transType = composeItemObj.transform.Find("Name");
        if (transType != null)
        {
            UIManager.SetLabel(transType.GetComponent<UILabel>(), data.Name);
        }

        UIButton button = composeItemObj.GetComponent<UIButton>();
        if (button != null)
        {
            button.onClick.Clear();
            UIEventListener.Get(button.gameObject).onClick = OnComposeItemBtnClick;
        }
    }

    /// <summary>
    /// Collapses every category row except go and returns go's index, or 0 if go is not a direct
    /// child; the index sets the scroll offset.
    /// </summary>
    private int SetAllParentChildFalse(GameObject go)
    {
        int nIndex = 0;
        for (int i = 0; i < m_CompoundList.transform.childCount; i++)
        {
            Transform trans = m_CompoundList.transform.GetChild(i);
            if (trans != null)
            {
                if (trans.gameObject == go)
                {
                    nIndex = i;
                }
                else
                {
                    SetComposeParentActive(trans, false);
                }
            }
        }

        return nIndex;
    }

    /// <summary>
    /// Acts as a toggle: the child list opens only when bActive is true and the list is currently
    /// hidden, so calling it with true on an open row closes it. The highlight and name colour
    /// depend on whether the row is m_LastClickGo, not on bActive.
    /// </summary>
    private void SetComposeParentActive(Transform trans, bool bActive)
    {
        bool bParent = (m_LastClickGo == trans.gameObject);
        bool bChildActive = bActive;
        Transform transType = trans.Find("ChildList");
        if (transType != null)
        {
            bChildActive = bActive && (!transType.gameObject.activeSelf);
            transType.gameObject.SetActive(bChildActive);
            if (bChildActive)
            {
                UIGrid child = transType.GetComponent<UIGrid>();
                if (child != null)
                {
                    // The grid is repositioned only when the list is opened, so the children are
                    // laid out after becoming visible.
                    child.Reposition();
                }
            }
        }

        transType = trans.Find("HeightLight");
        if (transType != null)
        {
            transType.gameObject.SetActive(bParent);
        }

        transType = trans.Find("Arrow");
        if (transType != null)
        {
            // A rotation of 180 degrees marks an open list and 0 a closed one, following the
            // computed child state rather than the request.
            transType.localEulerAngles = bChildActive ? new Vector3(0f, 0f, 180f) : new Vector3(0f, 0f, 0f);
        }

        if (bParent)
        {
            UIManager.SetLabelColor(trans.transform.Find("Name").GetComponent<UILabel>(), "[2d303cff]");
        }
        else
        {
            UIManager.SetLabelColor(trans.transform.Find("Name").GetComponent<UILabel>(), "[B8D7FFff]");
        }
    }

    /// <summary>
    /// Shows the "Active" child and shows "Lock" for the opposite state; either may be absent.
    /// </summary>
    private void SetItemCtrlActive(Transform trans, bool bActive)
    {
        Transform transType = trans.Find("Active");
        if (transType != null)
        {
            transType.gameObject.SetActive(bActive);
        }

        transType = trans.Find("Lock");
        if (transType != null)
        {
            transType.gameObject.SetActive(!bActive);
        }
    }

    /// <summary>
    /// With no selection, hides the detail widgets and shows the rate at 0. Otherwise it shows
    /// them, then fills the target and materials from the recipe. Material slot 0 goes to
    /// m_MatItemCtrl and slots 1 and 2 to the two shared controls. Entries with a negative id or a
    /// need of 0 or less are skipped, and any remaining slot whose owned count falls short clears
    /// m_IsMatEnough.
    /// </summary>
    private void InitComposePanel()
    {
        if (m_CurId < 0)
        {
            m_TargetItemCtrl.gameObject.SetActive(false);
            SetItemCtrlActive(m_MatItemCtrl.transform.parent, false);
            SetItemCtrlActive(m_CompoundItemCtrl1.transform.parent, false);
            m_BtnPanel.gameObject.SetActive(false);
            UIManager.SetLabel(m_RateLabel, StrDictionary.GetClientDictionaryString(2003237, 0));
        }
        else
        {
            m_TargetItemCtrl.gameObject.SetActive(true);
            SetItemCtrlActive(m_MatItemCtrl.transform.parent, true);
            SetItemCtrlActive(m_CompoundItemCtrl1.transform.parent, true);
            m_BtnPanel.gameObject.SetActive(true);

            FB_ItemCompoundBase data = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_CurId);

            // If the recipe is missing, the widgets stay shown from the step above and the flags
            // keep their last values.
            if (data == null)
                return;

            if (null != FBTools.GetListInt(data.GetRequireIDList, data.RequireIDListLength)
                && data.RequireIDListLength > 0)
            {
                if (data.CompoundID > 0)
                {
                    CItem item = new CItem();
                    item.ItemId = (int)data.CompoundID;
                    item.ItemCount = 0;
                    m_TargetItemCtrl.ChangeItem(item, m_BitNum);
                    m_TargetItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                    UIManager.SetLabel(m_TargetName, data.Name);

                    string strColor = Utils.GetItemNameColor(item.GetCommonItemTab.Quality);
                    m_TargetName.color = Utils.GetColorByString(strColor);

                    InitTargetItemAttrPanel(data.ID);
                }

                // The flags are reset before the loop because each material can only clear
                // m_IsMatEnough or set the bind flags.
                m_IsMatEnough = true;
                m_TargetId = m_CurId;
                m_IsBind = false;
                m_IsAllBind = false;

                for (int i = 0; i < data.RequireIDListLength; i++)
                {
                    if (data.GetRequireIDList(i) >= 0 && data.GetRequireNumList(i) > 0)
                    {
                        CItem item = new CItem();
                        item.ItemId = data.GetRequireIDList(i);
                        var curCountItem = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.GetRequireIDList(i));
                        var unBindItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetUnBindItemCountByDataId(data.GetRequireIDList(i));
                        // Bind example: 5 owned and 0 unbound marks the item bound and sets both
                        // m_IsBind and m_IsAllBind. 5 owned and 3 unbound keeps the item unbound
                        // but sets m_IsAllBind, since 2 are bound. With 0 owned, neither flag
                        // changes.
                        if (curCountItem > 0)
                        {
                            if (unBindItemCount <= 0)
                            {
                                item.BindFlag = true;
                                m_IsBind = true;
                            }
                            else
                            {
                                item.BindFlag = false;
                            }

                            if ((curCountItem - unBindItemCount) > 0)
                            {
                                m_IsAllBind = true;
                            }
                        }
                        item.ItemCount = curCountItem;
                        if (i == 0)
                        {
                            m_MatItemCtrl.SetNeedCount(data.GetRequireNumList(i));
                            m_MatItemCtrl.ChangeItem(item, m_BitNum);
                            m_MatItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
                        }
                        else if (i == 1)
                        {
                            m_CompoundItemCtrl1.SetNeedCount(data.GetRequireNumList(i));
                            m_CompoundItemCtrl1.ChangeItem(item, m_BitNum);
                            m_CompoundItemCtrl1.SetBtnOnClickNoneBtnAndNoneGetPath();
                        }
                        else if (i == 2)
                        {
                            m_CompoundItemCtrl2.SetNeedCount(data.GetRequireNumList(i));
                            m_CompoundItemCtrl2.ChangeItem(item, m_BitNum);
                            m_CompoundItemCtrl2.SetBtnOnClickNoneBtnAndNoneGetPath();
                        }
                        if (curCountItem < data.GetRequireNumList(i))
                        {
                            m_IsMatEnough = false;
                        }
                    }
                }

                // The same client string is formatted with 100 when every material suffices and
                // with 0 otherwise.
                if (m_IsMatEnough)
                {
                    UIManager.SetLabel(m_RateLabel, StrDictionary.GetClientDictionaryString(2003237, 100));
                }
                else
                {
                    UIManager.SetLabel(m_RateLabel, StrDictionary.GetClientDictionaryString(2003237, 0));
                }
            }
        }
    }

    /// <summary>
    /// Looks through visible category rows for a child named after m_CurId and, while isFold is
    /// still true, simulates clicking its row and then the child.
    /// </summary>
    private void InitLeftPanel()
    {
        if (m_CurId < 0)
        {
            return;
        }

        for (int i = 0; i < m_CompoundList.transform.childCount; i++)
        {
            Transform parentTrans = m_CompoundList.transform.GetChild(i);
            if (parentTrans.gameObject.activeSelf)
            {
                Transform transType = parentTrans.Find("ChildList");
                if (transType != null)
                {
                    for (int j = 0; j < transType.childCount; j++)
                    {
                        Transform childTran = transType.GetChild(j);
                        int id = -1;
                        if (int.TryParse(childTran.name, out id))
                        {
                            if (id == m_CurId && isFold)
                            {
                                OnComposeParentBtnClick(parentTrans.gameObject);
                                OnComposeItemBtnClick(childTran.gameObject);
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the first category row through the normal click path, then sets CurrentItemId to -1
    /// after the click has already read it.
    /// </summary>
    private void CheckSelectItem()
    {
        if (m_CompoundList.transform.childCount > 0)
        {
            Transform compoundParentTran = m_CompoundList.transform.GetChild(0);
            if (compoundParentTran != null)
            {
                GameObject compoundParentGo = compoundParentTran.gameObject;
                OnComposeParentBtnClick(compoundParentGo);
                SoulPowerData.CurrentItemId = -1;
            }
        }
    }

    private void InitTargetItemAttrPanel(int nId)
    {
        InitBaseAttrOfTargetItem(nId);

        m_InfoScrollView.ResetPosition();
    }

    /// <summary>
    /// The job type is 40 plus the recipe id's last digit, so id 1203 gives 43 and compose id
    /// 43001. Attributes from the level-1 config and from the jie record are summed per attribute
    /// id, with -1 ids skipped. Rows beyond the attribute count are hidden, and attributes beyond
    /// the row count are not shown.
    /// </summary>
    private void InitBaseAttrOfTargetItem(int nId)
    {
        int jobType = 40 + nId % 10;//40-43
        int nComposeId = jobType * 1000 + 1;
        var compound_Info = SoulPowerData.GetSoulPowerLevelUpConfig(jobType, 1);
        FB_SoulPowerJieUp jieInfo = FB_SoulPowerJieUpProvider.Instance.GetDataById(nComposeId);

        // Logs the recipe id and returns, leaving the attribute rows as they were for the previous
        // target.
        if (compound_Info == null || jieInfo == null)
        {
            LogModule.ErrorLog("FB_ItemCompoundBase id = " + nId);
            return;
        }

        Dictionary<int,int> attrValueDic = new Dictionary<int, int>();
        for (int i = 0; i < compound_Info.AttrIdListLength; i++)
        {
            if (compound_Info.GetAttrIdList(i) != -1)
            {
                int attrValue = SoulPowerData.GetSoulPowerLevelUpAttrValue(compound_Info, 1, i);
                if (!attrValueDic.ContainsKey(compound_Info.GetAttrIdList(i)))
                {
                    attrValueDic.Add(compound_Info.GetAttrIdList(i), attrValue);
                }
                else
                {
                    attrValueDic[compound_Info.GetAttrIdList(i)] += attrValue;
                }
            }
        }

        for (int i = 0; i < jieInfo.AttrIdListLength; i++)
        {
            if (jieInfo.GetAttrIdList(i) != -1)
            {
                if (!attrValueDic.ContainsKey(jieInfo.GetAttrIdList(i)))
                {
                    attrValueDic.Add(jieInfo.GetAttrIdList(i), jieInfo.GetAttrValueList(i));
                }
                else
                {
                    attrValueDic[jieInfo.GetAttrIdList(i)] += jieInfo.GetAttrValueList(i);
                }
            }
        }

        List<int> attrList = new List<int>();
        attrList.AddRange(attrValueDic.Keys);

        for (int i = 0; i < m_BaseAttrRoot.transform.childCount; i++)
        {
            if (i >= attrList.Count)
            {
                m_BaseAttrRoot.transform.GetChild(i).gameObject.SetActive(false);
                continue;
            }
            m_BaseAttrRoot.transform.GetChild(i).gameObject.SetActive(true);

            UILabel nameLabel = m_BaseAttrRoot.transform.GetChild(i).Find("AttrName").GetComponent<UILabel>();
            if (nameLabel != null)
            {
                // The builder comes from a pool, so the string is taken with ToString before the
                // builder is recycled.
                StringBuilder attrText = MyStrBuilder.Get();
                attrText.Append(StrDictionary.GetClientDictionaryString(attrList[i]));
                attrText.Append("[5FFFB9FF]+");
                attrText.Append(UIManager.GetAttrValueTxt(attrValueDic[attrList[i]], (Shark.EPropertyType)attrList[i]));

                string attrStr = attrText.ToString();
                MyStrBuilder.Recycle(attrText);
                nameLabel.text = attrStr;
            }
        }

    }

    //这里只获取装备自带的额外属性
    private void InitSuitAttrOfTargetItem(int nId)
    {
    }

    #endregion

    #region 按钮事件
    /// <summary>
    /// Clicking a different row resets a negative CurrentItemId to 0 and selects the child whose
    /// name matches m_CurId. If none matches, it selects the child at index CurrentItemId when that
    /// index is in range. Clicking the same row again clears isFold, and the toggle in
    /// SetComposeParentActive then closes the open list.
    /// </summary>
    public void OnComposeParentBtnClick(GameObject go)
    {
        int nIndex = SetAllParentChildFalse(go);

        if (m_LastClickGo != go)
        {
            if (SoulPowerData.CurrentItemId < 0)//0:点击了底部列表 -1：点击了顶部关闭按钮
            {
                SoulPowerData.CurrentItemId = 0;//重新赋为0 防止逻辑错误
            }

            if (SoulPowerData.CurrentItemId != -1)//点击的是一层列表
            {
                Transform childList = go.transform.Find("ChildList");
                bool bInSecList = false;
                for (int i = 0; i < childList.childCount; i++)
                {
                    int id = -1;
                    GameObject childGO = childList.GetChild(i).gameObject;
                    if (int.TryParse(childGO.name, out id))
                    {
                        if (m_CurId == id)
                        {
                            OnComposeItemBtnClick(childList.GetChild(i).gameObject);
                            bInSecList = true;
                            break;
                        }
                    }
                }
                //从顶部关闭
                if (!bInSecList && SoulPowerData.CurrentItemId < childList.childCount)
                    OnComposeItemBtnClick(childList.GetChild(SoulPowerData.CurrentItemId).gameObject);
            }
        }
        else
        {
            isFold = false;
        }

        // m_LastClickGo is updated only after the child selection above, and before
        // SetComposeParentActive, which reads it to highlight this row.
        if (m_LastClickGo != go)
        {
            m_LastClickGo = go;
        }

        SetComposeParentActive(go.transform, true);
        m_CompoundList.Reposition();

        // Offset grows by 62 per row index, so the row at index 3 scrolls by 186;
        // RestrictWithinBounds then pulls the view back inside its content.
        UIManager.SetScrollViewOffset(m_ScrollView, nIndex * 62, true);
        m_ScrollView.RestrictWithinBounds(true);
    }

    /// <summary>
    /// Parses the recipe id from the object name and returns on failure or when no recipe exists.
    /// The previous recipe button is re-enabled and recoloured, and this one is disabled as the
    /// selection marker, so it cannot be clicked again until another is chosen. Finally it updates
    /// m_CurId, rebuilds the detail panel and plays a sound.
    /// </summary>
    public void OnComposeItemBtnClick(GameObject go)
    {
        int itemId = -1;
        if (!int.TryParse(go.name, out itemId))
            return;

        FB_ItemCompoundBase data = FB_ItemCompoundBaseProvider.Instance.GetDataById(itemId);
        if (data == null)
            return;

        if (m_LastClickButton != null)
        {
            m_LastClickButton.isEnabled = true;
            UIManager.SetLabelColor(m_LastClickButton.transform.Find("Name").GetComponent<UILabel>(), "[B8D7FFff]");
        }

        UIButton button = go.GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = false;
            m_LastClickButton = button;
            UIManager.SetLabelColor(m_LastClickButton.transform.Find("Name").GetComponent<UILabel>(), "[2d303cff]");
        }

        m_CurId = itemId;
        isFold = false;
        InitComposePanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Checks run in order: selection, recipe, free bag space, materials, then money of the
    /// recipe's cost type. Any failure shows a tip and sends nothing. Compound-all asks for
    /// confirmation when m_IsAllBind is set, and a single compound asks when m_IsBind is set.
    /// Otherwise the request goes straight to the server.
    /// </summary>
    public void Continue(bool bAll)
    {
        if (m_CurId < 0)
        {
            return;
        }

        FB_ItemCompoundBase data = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_CurId);

        if (data == null)
        {
            Debug.LogErrorFormat("FB_ItemCompoundBase id = {0} is null !", m_CurId);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips(11624);
            return;
        }

        if (!m_IsMatEnough)
        {
            MessageTipManager.ShowTips(25550);
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(data.CostType) < data.CostValue)
        {
            MessageTipManager.ShowTips(1541, Utils.GetMoneyName((MONEYTYPE)data.CostType));
            return;
        }

        if (bAll)
        {
            if (m_IsAllBind)
            {
                // On confirm, ContinueAllCompound sends the request using m_CurId as it is when
                // the box is answered; cancel sends nothing.
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1547)
                    , string.Empty, ContinueAllCompound, CancleOneCompound);
            }
            else
            {
                CG_NewCompound_Ask compoundMsg = new CG_NewCompound_Ask();
                compoundMsg.ItemId = m_CurId;
                compoundMsg.IsEquipCompound = false;
                compoundMsg.IsAllCompound = bAll;
                NetworkSystem.Instance.SendMessage(compoundMsg);
            }
        }
        else
        {
            if (m_IsBind)
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1547)
                    , string.Empty, ContinueOneCompound, CancleOneCompound);
            }
            else
            {
                CG_NewCompound_Ask compoundMsg = new CG_NewCompound_Ask();
                compoundMsg.ItemId = m_CurId;
                compoundMsg.IsEquipCompound = false;
                compoundMsg.IsAllCompound = bAll;
                NetworkSystem.Instance.SendMessage(compoundMsg);
            }
        }
    }

    void CancleOneCompound()
    {
        //do nothing
    }

    /// <summary>
    /// Same single-compound request as Continue sends directly, issued after the player confirms
    /// using bound materials.
    /// </summary>
    void ContinueOneCompound()
    {
        CG_NewCompound_Ask compoundMsg = new CG_NewCompound_Ask();
        compoundMsg.ItemId = m_CurId;
        compoundMsg.IsEquipCompound = false;
        compoundMsg.IsAllCompound = false;
        NetworkSystem.Instance.SendMessage(compoundMsg);
    }

    /// <summary>
    /// Same as ContinueOneCompound but asks the server to compound as many times as possible.
    /// </summary>
    void ContinueAllCompound()
    {
        CG_NewCompound_Ask compoundMsg = new CG_NewCompound_Ask();
        compoundMsg.ItemId = m_CurId;
        compoundMsg.IsEquipCompound = false;
        compoundMsg.IsAllCompound = true;
        NetworkSystem.Instance.SendMessage(compoundMsg);
    }

    void OnComposeBtnClick()
    {
        Continue(false);
    }

    void OnAllComposeBtnClick()
    {
        Continue(true);
    }

    /// <summary>
    /// The click sound plays even when no recipe is selected; only the help box depends on the
    /// selection.
    /// </summary>
    public void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_CurId < 0)
        {
            return;
        }

        string title = StrDictionary.GetClientDictionaryString(1554);

        string strTipContent = StrDictionary.GetClientDictionaryString(25552, m_HelpParms[0], m_HelpParms[1]);

        HelpTipsUI.OpenWaitBox(strTipContent, title);
    }

    /// <summary>
    /// Refreshes the material counts from the bag and plays the success sound, matching the success
    /// branch of UpdateCompoundResult.
    /// </summary>
    private void OnComposeSuccess()
    {
        InitComposePanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22032);
    }

    /// <summary>
    /// On success it spawns the effect under m_EffectParent and re-runs InitComposePanel, so owned
    /// counts, bind flags and the rate label reflect the new bag contents. On failure it only shows
    /// a tip.
    /// </summary>
    private void UpdateCompoundResult(GC_NewCompound_Ret vMsg)
    {
        if (vMsg.Result)
        {
            EffectManager.Instance.CreateEffect(m_SuccessEffect, m_EffectParent.gameObject, 0, m_SuccessEffect, 4000, null);

            InitComposePanel();
            GameManager.gameManager.SoundManager.PlaySoundEffect(22032);
        }
        else
        {
            MessageTipManager.ShowTips(1540);
        }
    }
    #endregion
}
