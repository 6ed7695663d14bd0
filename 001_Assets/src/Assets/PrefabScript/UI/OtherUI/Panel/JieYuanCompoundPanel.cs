/*
 * Builds a two-level selector of compound recipes and the crafting view for the selected recipe.
 * Init supplies the category rows, and InitPanel fills them and places one child row per recipe
 * whose Type falls in 900–999 under the category named by that Type. Clicking a category runs
 * OnComposeParentBtnClick, which collapses the other categories and selects the clicked category's
 * first recipe. Selecting a recipe sets m_CurId, and InitComposePanel then reads that recipe's
 * requirement list to fill the target, material and cost slots and to gather material GUIDs.
 * OnComposeBtnClick sends those GUIDs with the target id, and the refresh event reruns
 * InitComposePanel.
 */
using System;
using MobaGame.JsonReader;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games;
using Games.Config;
using Games.Item;
using Games.Events;
using Message;

public class JieYuanCompoundPanel : ComponentBase
{
    /// <summary>
    /// Show-type bit mask passed to the cost item control. Awake replaces this initial value with
    /// the one Utils derives for show-type list 1601.
    /// </summary>
    int m_BitNum = 1048575;
    /// <summary>
    /// Id of the selected recipe row in FB_ItemCompoundBase. -1 means nothing is selected, which
    /// hides the right-hand slots and the compose button.
    /// </summary>
    int m_CurId = -1;
    /// <summary>
    /// While this is true and m_CurId is 0 or more, enabling the panel or calling Init opens the
    /// category holding m_CurId instead of using the stored row index. Any recipe click, or a
    /// second click on the same category, clears it.
    /// </summary>
    bool isFold = true;

    UITable m_JieYuanComposeList;
    Transform m_JieYuanComposeListTr;
    UIScrollView m_ScrollView;

    JieYuanItemCtrl m_TargetItemCtrl;   // 目标装备
    JieYuanItemCtrl m_MaterialItemCtrl; // 材料1
    JieYuanItemCtrl m_MaterialItemCtrl2;// 材料2-可能没有
    GameObject m_JieYuanComposeItemPrefab;
    GameObject m_ComposeBtn;
    string m_SuccessEffect = "WSUIeffect/WS_UI_hecheng_02";
    Transform m_EffectParent;
    UIItemCtrl m_ComposeItemCtrl;       // 合成物品显示-货币或者道具

    UILabel m_TargetName;
    UILabel m_MaterialCountLabel;
    UILabel m_MaterialCountLabel2;
    UILabel m_RateLabel;

    GameObject m_BaseAttrRoot;
    GameObject m_SuitAttrRoot;
    GameObject m_BaseAttrTip;
    GameObject m_SuitAttrTip;
    UIScrollView m_EquipScrollView;
    /// <summary>
    /// Running height of the target's attribute column, used to place the suit block below the base
    /// block.
    /// </summary>
    int m_TargetItemAttrPanelHeight = 0;

    /// <summary>
    /// Recipe id sent with the compose request. It is only set when the recipe has a first
    /// requirement entry.
    /// </summary>
    int m_TargetId = 0;
    int m_MaterialNeedCount;
    /// <summary>
    /// GUIDs of the material items the request will consume, rebuilt by every InitComposePanel
    /// call. The first and third requirement entries add to it only when the player owns enough of
    /// them.
    /// </summary>
    List<long> m_MaterialUnits;
    /// <summary>
    /// Category row opened last. A second click on the same row compares equal to it and collapses
    /// that row.
    /// </summary>
    GameObject m_LastClickGo = null;
    /// <summary>
    /// Recipe button selected last. It stays disabled as the selection mark until another recipe is
    /// picked.
    /// </summary>
    UIButton m_LastClickButton = null;
    List<FB_ItemCompoundType> m_itemCompoundTypeList;
    /// <summary>
    /// Arguments for the help text: first-material count and name, then cost count and name. Each
    /// slot keeps its old value when the current recipe has no matching entry.
    /// </summary>
    string[] m_HelpParms = new string[] { "", "", "", "" };

    /// <summary>
    /// Shared player data, which supplies owned material counts and GUIDs, the compound check, and
    /// the stored row index CurrentItemId.
    /// </summary>
    JieYuanData JieYuanData { get { return GameManager.gameManager.PlayerDataPool.JieYuanData; } }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(1601);
        InitInspector();
        // OnEnable is called here by hand so the cached jump target is read and the refresh event
        // is registered right after the references are set.
        OnEnable();
    }

    void InitInspector()
    {
        m_MaterialUnits = new List<long>();

        AttributeList handle = transform.GetComponent<AttributeList>();
        List<GameObject> goList = handle.m_lstGameObj;
        List<UILabel> labelList = handle.m_lstLabel;
        List<UIButton> buttonList = handle.m_lstUIButton;

        // AttributeList slots are positional: objects 0–5 and 7–14, labels 0–3 and buttons 0–1
        // must sit at these indices in the prefab, and object 6 is not read.
        m_JieYuanComposeList = goList[0].GetComponent<UITable>();
        m_JieYuanComposeListTr = m_JieYuanComposeList.transform;

        m_ScrollView = goList[1].GetComponent<UIScrollView>();

        m_TargetItemCtrl = CheckAndAddComp<JieYuanItemCtrl>(goList[2]);
        m_MaterialItemCtrl = CheckAndAddComp<JieYuanItemCtrl>(goList[3]);
        m_JieYuanComposeItemPrefab = goList[4];
        m_ComposeBtn = goList[5];
        m_EffectParent = goList[7].transform;
        m_ComposeItemCtrl = CheckAndAddComp<UIItemCtrl>(goList[8]);

        m_BaseAttrRoot = goList[9];
        m_SuitAttrRoot = goList[10];
        m_BaseAttrTip = goList[11];
        m_SuitAttrTip = goList[12];
        m_EquipScrollView = goList[13].GetComponent<UIScrollView>();
        m_MaterialItemCtrl2 = CheckAndAddComp<JieYuanItemCtrl>(goList[14]);

        m_TargetName = labelList[0];
        m_MaterialCountLabel = labelList[1];
        m_RateLabel = labelList[2];
        m_MaterialCountLabel2 = labelList[3];

        buttonList[0].onClick.Add(new EventDelegate(OnComposeBtnClick));
        buttonList[1].onClick.Add(new EventDelegate(OnHelpBtnClick));
    }

    public override void OnEnable()
    {
        // Only a last decimal digit of 6 is acted on, and the remaining digits are read as a
        // recipe id. For example, 123456 gives recipe 12345.
        int uiCachedIndex = UIManager.GetCacheUIInfo();

        if (uiCachedIndex % 10 == 6)
        {
            int index = uiCachedIndex / 10;

            var item = FB_ItemCompoundBaseProvider.Instance.GetDataById(index);

            // 这里没有二级页签，所以 Type == 9XX
            if (item != null && item.Type / 100 == 9)
            {
                // Only recipes of a 9xx Type are accepted, the same range InitPanel lists, so the
                // left panel can find a matching row.
                m_CurId = index;
                isFold = true;
            }
        }

        // A pending m_CurId target takes precedence; otherwise the category row stored in
        // JieYuanData is opened.
        if (isFold && m_CurId >= 0)
        {
            InitLeftPanel();
        }
        else
        {
            CheckSelectItem();
        }

        CEventManager.Instance.RegisterEvent(EEventType.Event_JieYuanCompoundRefresh, OnComposeSuccess);
    }

    public override void OnDisable()
    {
        // All category rows are destroyed here, so the list stays empty after re-enabling until
        // Init runs again.
        NGUITools.DestroyChildren(m_JieYuanComposeListTr);

        // Resetting the stored row index to 0 makes the next CheckSelectItem open the first
        // category.
        JieYuanData.CurrentItemId = 0;

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_JieYuanCompoundRefresh, OnComposeSuccess);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so row cleanup and event removal also happen on destruction.
        OnDisable();
    }

    /// <summary>
    /// Entry point for the category data. A null list leaves the panel unchanged; otherwise rows
    /// are built and a selection is made the same way OnEnable does.
    /// </summary>
    public void Init(List<FB_ItemCompoundType> data)
    {
        if (data == null) return;
        m_itemCompoundTypeList = data;

        InitPanel();
        if (isFold && m_CurId >= 0)
        {
            InitLeftPanel();
        }
        else
        {
            CheckSelectItem();
        }
    }

    public void InitPanel()
    {
        // Existing rows are reused by index and only the shortfall is instantiated. Rows beyond
        // the new count are left as they are.
        for (int i = 0; i < m_itemCompoundTypeList.Count; i++)
        {
            FB_ItemCompoundType data = m_itemCompoundTypeList[i];

            GameObject composeGo = null;
            if (i < m_JieYuanComposeListTr.childCount)
            {
                composeGo = m_JieYuanComposeListTr.GetChild(i).gameObject;
            }
            else
            {
                composeGo = Instantiate(m_JieYuanComposeItemPrefab, m_JieYuanComposeListTr) as GameObject;
            }
            composeGo.SetActive(true);
            ResetComposeParent(composeGo.transform, data);
            // The row name is the Type id as text, which the Find by Type below depends on.
            composeGo.name = data.ID.ToString();
        }

        // tempType holds the previous listed recipe's Type, so each Type's first recipe reuses the
        // template child and later ones clone it. Rows come out right only while recipes of one
        // Type sit next to each other in the table.
        int tempType = -1;

        List<FB_ItemCompoundBase> itemCompoundBaseList = FB_ItemCompoundBaseProvider.Instance.ListData;

        for (int i = 0; i < itemCompoundBaseList.Count; i++)
        {
            // Integer division selects Types 900–999; for example, 912 / 100 = 9.
            if (itemCompoundBaseList[i].Type / 100 == 9)
            {
                Transform composeParentTrans = m_JieYuanComposeListTr.Find(itemCompoundBaseList[i].Type.ToString());
                // Recipes whose Type has no category row are skipped.
                if (composeParentTrans == null) continue;
                Transform childsTrans = composeParentTrans.Find("ChildList");

                if (childsTrans != null)
                {
                    ResetComposeItem(childsTrans, itemCompoundBaseList[i], tempType != itemCompoundBaseList[i].Type);
                }

                tempType = itemCompoundBaseList[i].Type;
            }
        }

        // Layout is recomputed after rows change, then the scroll view returns to its start.
        m_JieYuanComposeList.Reposition();
        m_ScrollView.ResetPosition();
    }

    /// <summary>
    /// Prepares a category row in its collapsed state, sets its name and routes its click to
    /// OnComposeParentBtnClick. onClick.Clear drops any prefab handler before the listener is set.
    /// </summary>
    void ResetComposeParent(Transform trans, FB_ItemCompoundType data)
    {
        if (data == null) return;
        Transform nameTrans = trans.Find("Name");
        if (nameTrans != null)
        {
            UIManager.SetLabel(nameTrans.GetComponent<UILabel>(), data.Name);
        }

        Transform childsTrans = trans.Find("ChildList");
        if (childsTrans != null)
        {
            childsTrans.gameObject.SetActive(false);
        }

        UIButton btn = trans.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.onClick.Clear();
            UIEventListener.Get(btn.gameObject).onClick = OnComposeParentBtnClick;
        }
    }

    /// <summary>
    /// With bNew, the list's first child (the template) is renamed and reused; otherwise child 0 is
    /// cloned, so the list must already hold one child. The recipe-id name is what
    /// OnComposeItemBtnClick and InitLeftPanel parse.
    /// </summary>
    void ResetComposeItem(Transform list, FB_ItemCompoundBase data, bool bNew)
    {
        if (data == null) return;
        GameObject childGo = null;
        if (bNew)
        {
            childGo = list.GetChild(0).gameObject;
        }
        else
        {
            childGo = Instantiate(list.GetChild(0).gameObject, list) as GameObject;
        }
        childGo.name = data.ID.ToString();

        Transform nameTrans = childGo.transform.Find("Name");

        if (nameTrans != null)
        {
            UIManager.SetLabel(nameTrans.GetComponent<UILabel>(), data.Name);
        }

        UIButton btn = childGo.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.onClick.Clear();
            UIEventListener.Get(btn.gameObject).onClick = OnComposeItemBtnClick;
        }
    }

    /// <summary>
    /// Collapses every category row and returns the index of go among them, or 0 when go is not a
    /// row.
    /// </summary>
    int SetAllParentChildFalse(GameObject go)
    {
        int goIndex = 0;
        for (int i = 0; i < m_JieYuanComposeListTr.childCount; i++)
        {
            Transform composeTrans = m_JieYuanComposeListTr.GetChild(i);
            if (composeTrans != null)
            {
                SetComposeParentActive(composeTrans, false);
                if (composeTrans.gameObject == go)
                {
                    goIndex = i;
                }
            }
        }
        return goIndex;
    }

    /// <summary>
    /// Switches a category row between open and closed: the child list is shown and laid out, the
    /// highlight is shown, the arrow turns 180 degrees and the name is recolored. The row must
    /// contain a Name child for the recolor.
    /// </summary>
    void SetComposeParentActive(Transform trans, bool bActive)
    {
        Transform childsTrans = trans.Find("ChildList");
        if (childsTrans != null)
        {
            childsTrans.gameObject.SetActive(bActive);
            if (bActive)
            {
                UIGrid grid = childsTrans.GetComponent<UIGrid>();
                if (grid != null)
                {
                    grid.Reposition();
                }
            }
        }

        Transform heightTrans = trans.Find("HeightLight");
        if (heightTrans != null)
        {
            heightTrans.gameObject.SetActive(bActive);
        }

        Transform arrowTrans = trans.Find("Arrow");
        if (arrowTrans != null)
        {
            arrowTrans.localEulerAngles = bActive ? new Vector3(0, 0, 180) : new Vector3(0, 0, 0);
        }

        if (bActive)
        {
            UIManager.SetLabelColor(trans.Find("Name").GetComponent<UILabel>(), "[2d303cff]");
        }
        else
        {
            UIManager.SetLabelColor(trans.Find("Name").GetComponent<UILabel>(), "[B8D7FFff]");
        }
    }

    /// <summary>
    /// Toggles a slot between its Active child and its Lock child, which always show opposite
    /// states.
    /// </summary>
    void SetItemCtrlActive(Transform trans, bool bActive)
    {
        Transform active = trans.Find("Active");
        if (active != null)
        {
            active.gameObject.SetActive(bActive);
        }

        Transform unActive = trans.Find("Lock");
        if (unActive != null)
        {
            unActive.gameObject.SetActive(!bActive);
        }
    }

    /// <summary>
    /// Rebuilds the right side for m_CurId. It first clears the gathered GUIDs and locks the second
    /// material slot, so a recipe without a third entry shows that slot locked.
    /// </summary>
    void InitComposePanel()
    {
        m_MaterialUnits.Clear();

        if (m_MaterialItemCtrl2.gameObject.activeSelf)
        {
            SetItemCtrlActive(m_MaterialItemCtrl2.transform.parent, false);
            UIManager.SetLabel(m_MaterialCountLabel2, string.Empty);
        }

        // With no selection, every slot is hidden or locked and the rate shows 0.
        if (m_CurId < 0)
        {
            m_TargetItemCtrl.gameObject.SetActive(false);
            SetItemCtrlActive(m_MaterialItemCtrl.transform.parent, false);
            SetItemCtrlActive(m_ComposeItemCtrl.transform.parent, false);
            m_ComposeBtn.gameObject.SetActive(false);
            UIManager.SetLabel(m_RateLabel, StrDictionary.GetClientDictionaryString(2003237, new object[] { 0 }));
            return;
        }

        m_TargetItemCtrl.gameObject.SetActive(true);
        SetItemCtrlActive(m_MaterialItemCtrl.transform.parent, true);
        SetItemCtrlActive(m_ComposeItemCtrl.transform.parent, true);
        m_ComposeBtn.gameObject.SetActive(true);


        FB_ItemCompoundBase data = FB_ItemCompoundBaseProvider.Instance.GetDataById(m_CurId);
        if (data == null)
        {
            return;
        }

        data.GetRequireIDList(0);
        // Requirement entries are positional: entry 0 is the main material, 1 the currency or item
        // cost, and 2 the optional second material. Negative ids are skipped.
        if (data.RequireIDListLength > 0)
        {
            //目标装备
            if (data.CompoundID > 0)
            {
                m_TargetItemCtrl.ChangeItem(data.CompoundID);
                m_TargetItemCtrl.SetBtnOnClick();
                UIManager.SetLabel(m_TargetName, data.Name);
                InitTargetItemAttrPanel(data.CompoundID);
            }

            // The flags start so that a missing second material does not block the 100 rate, but a
            // missing main material or cost entry does.
            bool bMetrialOneActive = false;
            bool bMetrialCountActive = true;
            bool bMetrialConstActive = false;
            for (int i = 0; i < data.RequireIDListLength; i++)
            {
                int id = data.GetRequireIDList(i);
                if (id >= 0)
                {
                    if (i == 0) //材料1
                    {
                        m_MaterialItemCtrl.gameObject.name = id.ToString();
                        m_MaterialNeedCount = data.GetRequireNumList(i);
                        int count = JieYuanData.GetJieYuanItemCountById(id);
                        // The label shows owned/needed, using the shortage color when short. For
                        // example, owning 2 of 3 gives [ff5d6b]2[-]/3, where [-] ends the color.
                        if (count < m_MaterialNeedCount)
                        {
                            string counstinfo = string.Format("{0}{1}[-]/{2}", "[ff5d6b]", count, (data.GetRequireNumList(i)));
                            m_MaterialCountLabel.text = counstinfo;
                            bMetrialOneActive = false;
                        }
                        else
                        {
                            string counstinfo = string.Format("{0}{1}[-]/{2}", "[fbffff]", count, (data.GetRequireNumList(i)));
                            m_MaterialCountLabel.text = counstinfo;

                            // 获取材料
                            m_MaterialUnits.AddRange(JieYuanData.GetJieYuanCompoundMaterialsGuidById(id, m_MaterialNeedCount));

                            bMetrialOneActive = true;
                        }

                        m_TargetId = m_CurId; // 记录当前id
                        m_MaterialItemCtrl.ChangeItem(id);
                        m_MaterialItemCtrl.SetNoneBtnOnClick();

                        FB_JieYuanBase jieyuanData = FB_JieYuanBaseProvider.Instance.GetDataById(id);
                        if (jieyuanData != null)
                        {
                            m_HelpParms[0] = m_MaterialNeedCount.ToString();
                            m_HelpParms[1] = jieyuanData.Name;
                        }

                    }
                    else if (i == 1)  //材料货币或者道具
                    {
                        m_ComposeItemCtrl.gameObject.name = id.ToString();

                        // The cost slot receives the owned count through ItemCount and the needed
                        // count through SetNeedCount.
                        CItem itemCost = new CItem();

                        itemCost.ItemId = id;
                        int ownCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(id);
                        itemCost.ItemCount = ownCount;
                        m_ComposeItemCtrl.SetNeedCount(data.GetRequireNumList(i));
                        m_ComposeItemCtrl.ChangeItem(itemCost, m_BitNum);
                        m_ComposeItemCtrl.SetBtnOnClickNoneBtn();

                        m_HelpParms[2] = data.GetRequireNumList(i).ToString();
                        m_HelpParms[3] = itemCost.GetName();

                        if (ownCount < data.GetRequireNumList(i))
                        {
                            bMetrialConstActive = false;
                        }
                        else
                        {
                            bMetrialConstActive = true;
                        }
                    }
                    else if (i == 2)  //材料2
                    {
                        SetItemCtrlActive(m_MaterialItemCtrl2.transform.parent, true);

                        m_MaterialItemCtrl2.ChangeItem(id);
                        m_MaterialItemCtrl2.SetNoneBtnOnClick();
                        int needCount = data.GetRequireNumList(i);
                        int count = JieYuanData.GetJieYuanItemCountById(id);
                        // Second-material GUIDs are only gathered when enough are owned; a null or
                        // empty result adds nothing.
                        if (count >= needCount)
                        {
                            List<long> materialUID = JieYuanData.GetJieYuanCompoundMaterialsGuidById(id, needCount);
                            if (materialUID != null && materialUID.Count > 0)
                            {
                                m_MaterialUnits.AddRange(materialUID);
                            }

                            string counstinfo = string.Format("{0}{1}[-]/{2}", "[fbffff]", count, needCount);
                            UIManager.SetLabel(m_MaterialCountLabel2, counstinfo);
                            bMetrialCountActive = true;
                        }
                        else
                        {
                            string counstinfo = string.Format("{0}{1}[-]/{2}", "[ff5d6b]", count, needCount);
                            UIManager.SetLabel(m_MaterialCountLabel2, counstinfo);
                            bMetrialCountActive = false;
                        }

                    }
                }
            }
            // The rate label is all-or-nothing: 100 when every checked requirement is met, else 0.
            if (bMetrialOneActive && bMetrialConstActive && bMetrialCountActive)
            {
                UIManager.SetLabel(m_RateLabel, StrDictionary.GetClientDictionaryString(2003237, new object[] { 100 }));
            }
            else
            {
                UIManager.SetLabel(m_RateLabel, StrDictionary.GetClientDictionaryString(2003237, new object[] { 0 }));
            }
        }
    }

    // 左侧的默认选中XX解元
    void InitLeftPanel()
    {
        // Looks for the recipe row named m_CurId under an active category, then clicks that
        // category and the row itself. The category click first selects its first recipe, and the
        // second click replaces that selection.
        if (m_CurId < 0)
        {
            return;
        }
        for (int i = 0; i < m_JieYuanComposeListTr.childCount; i++)
        {
            Transform transParent = m_JieYuanComposeListTr.GetChild(i);
            if (transParent.gameObject.activeSelf)
            {
                Transform trans = transParent.Find("ChildList");
                if (trans != null)
                {
                    for (int k = 0; k < trans.childCount; k++)
                    {
                        Transform child = trans.GetChild(k);
                        int index = -1;
                        if (int.TryParse(child.name, out index))
                        {
                            if (index == m_CurId && isFold == true)
                            {
                                OnComposeParentBtnClick(transParent.gameObject);
                                OnComposeItemBtnClick(child.gameObject);
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Treats JieYuanData.CurrentItemId as a category row index. A negative value falls back to row
    /// 0, an index past the row count opens nothing, and the value is set to -1 once a row opens.
    /// </summary>
    void CheckSelectItem()
    {
        if (JieYuanData.CurrentItemId < 0)
        {
            JieYuanData.CurrentItemId = 0;
        }

        if (JieYuanData.CurrentItemId != -1 && JieYuanData.CurrentItemId < m_JieYuanComposeListTr.childCount)
        {
            Transform transParent = m_JieYuanComposeListTr.GetChild(JieYuanData.CurrentItemId);
            if (transParent != null)
            {
                GameObject go = transParent.gameObject;
                OnComposeParentBtnClick(go);
                JieYuanData.CurrentItemId = -1;
            }
        }
    }

    void InitTargetItemAttrPanel(int nId)
    {
        // Height is rebuilt on every call as base block height plus a 10-unit gap. For example, a
        // base block of 120 places the suit block at (18, -130).
        m_TargetItemAttrPanelHeight = 0;

        InitBaseAttrOfTargetItem(nId);

        m_TargetItemAttrPanelHeight += 10;
        m_SuitAttrRoot.transform.localPosition = new Vector3(18, -m_TargetItemAttrPanelHeight, 0);

        InitSuitAttrOfTargetItem(nId);

        m_EquipScrollView.ResetPosition();
    }

    void InitBaseAttrOfTargetItem(int nId)
    {
        FB_JieYuanBase data = FB_JieYuanBaseProvider.Instance.GetDataById(nId);
        if (m_BaseAttrTip == null || data == null)
        {
            return;
        }

        // The target name label takes the color for the target's quality.
        string color = Utils.GetItemNameColor(data.Quality);
        m_TargetName.color = Utils.GetColorByString(color);

        SMDJieYuanItemUnit unit = new SMDJieYuanItemUnit();
        unit.Id = nId;

        JieYuanBaseAttrTip jieYuanBaseAttrTip = null;
        // The base tip is created under its root once and reused on later calls.
        if (m_BaseAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_BaseAttrRoot, m_BaseAttrTip);
            jieYuanBaseAttrTip = CheckAndAddComp<JieYuanBaseAttrTip>(go);
            jieYuanBaseAttrTip.InitJieYuanBaseAttr(data, unit, true);
        }
        else
        {
            jieYuanBaseAttrTip = CheckAndAddComp<JieYuanBaseAttrTip>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
            jieYuanBaseAttrTip.InitJieYuanBaseAttr(data, unit, true);
        }
        if (jieYuanBaseAttrTip != null)
        {
            m_TargetItemAttrPanelHeight += jieYuanBaseAttrTip.BaseAttrHeight;
        }
    }

    void InitSuitAttrOfTargetItem(int nId)
    {
        FB_JieYuanBase data = FB_JieYuanBaseProvider.Instance.GetDataById(nId);

        if (m_SuitAttrTip == null || data == null)
        {
            return;
        }

        SMDJieYuanItemUnit unit = new SMDJieYuanItemUnit();
        unit.Id = nId;

        // The suit tip follows the same create-once pattern and adds nothing to the tracked
        // height.
        if (m_SuitAttrRoot.transform.childCount == 0)
        {
            GameObject go = NGUITools.AddChild(m_SuitAttrRoot, m_SuitAttrTip);
            JieYuanSuitAttrTip jieYuanSuitAttrTip = CheckAndAddComp<JieYuanSuitAttrTip>(go);
            jieYuanSuitAttrTip.InitSuitAttr(data);
        }
        else
        {
            JieYuanSuitAttrTip jieYuanSuitAttrTip = CheckAndAddComp<JieYuanSuitAttrTip>(m_SuitAttrRoot.transform.GetChild(0).gameObject);
            jieYuanSuitAttrTip.InitSuitAttr(data);
        }
    }

    /// <summary>
    /// Opens a category, or closes it when it was the last one opened. All rows collapse first; a
    /// different row then expands and selects its first recipe, and m_LastClickGo toggles so a
    /// third click reopens. The scroll offset is the row index times 62, so row 3 gives 186.
    /// </summary>
    public void OnComposeParentBtnClick(GameObject go)
    {
        int nY = SetAllParentChildFalse(go);

        if (m_LastClickGo != go)
        {
            SetComposeParentActive(go.transform, true);
            OnComposeItemBtnClick(go.transform.Find("ChildList").GetChild(0).gameObject);
        }
        else
        {
            isFold = false;
        }

        m_JieYuanComposeList.Reposition();
        UIManager.SetScrollViewOffset(m_ScrollView, nY * 62);

        if (m_LastClickGo == go)
        {
            m_LastClickGo = null;
        }
        else
        {
            m_LastClickGo = go;
        }

        m_ScrollView.RestrictWithinBounds(true);
    }

    //click item
    public void OnComposeItemBtnClick(GameObject go)
    {
        // Row names carry recipe ids, so a name that does not parse, or an id with no recipe, is
        // ignored.
        int index = -1;
        if (!int.TryParse(go.name, out index))
        {
            return;
        }

        if (FB_ItemCompoundBaseProvider.Instance.GetDataById(index) == null)
        {
            return;
        }

        // The previous selection is re-enabled and recolored and the new button is disabled, so
        // the chosen recipe reads as selected and cannot be clicked again.
        if (m_LastClickButton != null)
        {
            m_LastClickButton.isEnabled = true;
            UIManager.SetLabelColor(m_LastClickButton.transform.Find("Name").GetComponent<UILabel>(), "[B8D7FFff]");
        }

        UIButton btn = go.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = false;
            m_LastClickButton = btn;
            UIManager.SetLabelColor(m_LastClickButton.transform.Find("Name").GetComponent<UILabel>(), "[2d303cff]");
        }

        m_CurId = index;
        isFold = false;

        InitComposePanel();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Sends the compose request only when a recipe is selected, at least one GUID is gathered and
    /// CanCompoundJieYuan passes. An empty GUID list shows tip 25550.
    /// </summary>
    public void OnComposeBtnClick()
    {
        if (m_CurId < 0)
        {
            return;
        }
        if(m_MaterialUnits == null || m_MaterialUnits.Count <= 0)
        {
            MessageTipManager.ShowTips(25550);
            return;
        }

        if (!JieYuanData.CanCompoundJieYuan(m_TargetId))
        {
            return;
        }

        CG_JieYuanCompound_Ask netMessage = new CG_JieYuanCompound_Ask();
        netMessage.GuidList.AddRange(m_MaterialUnits);
        netMessage.TargetId = m_TargetId;
        NetworkSystem.Instance.SendMessage(netMessage);

        // The effect plays as soon as the request is sent, before any reply; the panel refresh
        // comes later through the refresh event.
        EffectManager.Instance.CreateEffect(m_SuccessEffect, m_EffectParent.gameObject, 0, m_SuccessEffect, 4000);
    }

    /// <summary>
    /// The click sound plays even with nothing selected. The help text is filled from m_HelpParms
    /// as the last InitComposePanel left them.
    /// </summary>
    public void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_CurId < 0)
        {
            return;
        }

        string sTitle = StrDictionary.GetClientDictionaryString(1554);
        HelpTipsUI.OpenWaitBox(
            StrDictionary.GetClientDictionaryString(25552, new object[] { m_HelpParms[0], m_HelpParms[1], m_HelpParms[2], m_HelpParms[3] }), sTitle, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// Handler registered in OnEnable for the refresh event. It rebuilds the slots so counts and
    /// gathered GUIDs match the updated player data.
    /// </summary>
    void OnComposeSuccess()
    {
        InitComposePanel();

        GameManager.gameManager.SoundManager.PlaySoundEffect(22032);
    }
}
