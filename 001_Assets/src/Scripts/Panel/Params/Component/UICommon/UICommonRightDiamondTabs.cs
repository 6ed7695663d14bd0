/*
 * Builds a strip of tab items from the diamond-tab columns of commonTitle.uiInfo and keeps one tab
 * selected. InitTabs filters each column by function-open bits or by the optional
 * functionOpenCallBack, instantiates the template for each kept index and picks the first kept
 * index as the default. SwitchTab, which each item calls on click, updates the title, re-selects
 * items by tabId and swaps tweens between the old and new tab. Two events let other code select a
 * tab for the job-change UI or set a tab's red point.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class UICommonRightDiamondTabs : ComponentBase
{
    [HideInInspector]
    public List<UICommonRightDiamondTabItem> m_diamonTabs = new List<UICommonRightDiamondTabItem>();

    [Header("Object")]
    public GameObject tabObjInstance;

    public UIGrid tabParent;
    public UICommonTitle commonTitle;

    /// <summary>
    /// Decides visibility for columns without a function id; when no callback is set, such columns
    /// are always shown.
    /// </summary>
    public delegate bool FunctionOpen(int id);

    public FunctionOpen functionOpenCallBack;

    /// <summary>
    /// Node created once in Awake and passed to NGUITools.HideChildren when the tabs are rebuilt.
    /// </summary>
    private GameObject itemRoot001;
    private UICommonRightDiamondTabItem m_CurSelectTab;

    /// <summary>
    /// Awake calls OnEnable itself, so the event handlers are registered as soon as the component
    /// is created.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot001 == null)
        {
            itemRoot001 = UIManager.CreateEmptyNode(gameObject);
        }
        var attributeList = GetAttrList();
        var gameObjs = attributeList.m_lstGameObj;
        tabObjInstance = gameObjs[0];
        tabParent = gameObjs[1].GetComponent<UIGrid>();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SelectDiamondTab, SwitchTabForChangeJob);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_SetDiamondTabRedPoint, SetRedPointState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SelectDiamondTab, SwitchTabForChangeJob);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_SetDiamondTabRedPoint, SetRedPointState);
    }

    public override void OnDestroy()
    {
    }

    /// <summary>
    /// On a rebuild the list and the current selection are cleared and the old children are handed
    /// off; new items are instantiated every time. defaultTab ends at the first index that passed
    /// its check, or 0 when none did.
    /// </summary>
    public void InitTabs(UICommonTitle commonTitle, bool isSetNameByIndex = false)
    {
        ProfilerUtil.BeginSample("UICommonRightDiamondTabs.InitTabs");
        this.commonTitle = commonTitle;
        if (m_diamonTabs.Count > 0)
        {
            m_diamonTabs.Clear();
            m_CurSelectTab = null;
            NGUITools.HideChildren(tabParent, itemRoot001);
        }
        int defaultTab = 0;
        bool firstTab = false;
        for (int i = 0; i < commonTitle.uiInfo.DiamondTabCount; i++)
        {
            int functionId = commonTitle.uiInfo.GetDimondTabFunctionIdList(i);
            if (functionId != -1)
            {
                // The column with function 30 on UI info 49 is dropped once function bit 572 is
                // open.
                if (commonTitle.uiInfo.Id == 49 && functionId == 30 && BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 572))
                {
                    continue;
                }
                byte[] functionOpenState = GameManager.gameManager.PlayerDataPool.FunctionOpen;
                FB_FunctionBase functionData = FB_FunctionBaseProvider.Instance.GetDataById(functionId);
                if (functionData == null)
                {
                    LogModule.ErrorLog("表 FunctionBase ID 為 " + functionId + "的數據不存在");
                    continue;
                }
                // Function-open state is a bit array indexed by the function's ID; closed
                // functions get no tab.
                if (!BitOperator.GetBitFlag(functionOpenState, functionData.ID))
                {
                    continue;
                }

                if (!firstTab)
                {
                    defaultTab = i;
                    firstTab = true;
                }
            }
            else
            {
                if (functionOpenCallBack != null && !functionOpenCallBack(i)) //ID不为-1时，用归属ID判断，而不是由UI自行处理
                {
                    continue;
                }
                if (!firstTab)
                {
                    defaultTab = i;
                    firstTab = true;
                }
            }
            // CheckOpenFunction returns true for every icon, so each column that passed the checks
            // above becomes a tab.
            if (CheckOpenFunction(commonTitle.uiInfo.GetDiamondTabDefaultSpriteList(i)))
            {
                GameObject objTab = Instantiate(tabObjInstance);
                if (isSetNameByIndex)
                {
                    objTab.name = i.ToString();
                }
                var tab = this.CheckAndAddComp<UICommonRightDiamondTabItem>(objTab);
                tab.Init(commonTitle.uiInfo, i, objTab, SwitchTab);
                UIChecker.SetParent(objTab, tabParent.gameObject);
                m_diamonTabs.Add(tab);
            }
        }
        tabParent.Reposition();
        // The default tab is selected only when the cached UI info value modulo 10 is zero or
        // negative; 30 selects and 23 does not. Otherwise every tab stays unselected after Init.
        if (UIManager.GetCacheUIInfo() % 10 <= 0)
        {
            SwitchTab(defaultTab);
        }
        ProfilerUtil.EndSample();
    }

    //暂时不取配置的表了
    private bool CheckOpenFunction(string icon)
    {
        return true;
    }

    /// <summary>
    /// Works like SwitchTab but only for UI info 243, and is driven by Event_SelectDiamondTab. When
    /// nothing is selected yet, it stores the looked-up item even when no item matched.
    /// </summary>
    public void SwitchTabForChangeJob(int id)
    {
        if (commonTitle.uiInfo.Id != 243)//换职专用
        {
            return;
        }

        if (m_CurSelectTab != null && m_CurSelectTab.tabId == id)
        {
            return;
        }
        UICommonRightDiamondTabItem vItem = null;
        if (commonTitle != null)
            commonTitle.SetTitleAndInfo(id);
        for (int i = 0; i < m_diamonTabs.Count; i++)
        {
            if (m_diamonTabs[i] != null)
            {
                m_diamonTabs[i].SetSelect(m_diamonTabs[i].tabId == id);
                if (m_diamonTabs[i].tabId == id)
                {
                    vItem = m_diamonTabs[i];
                }
            }
        }
        if (m_CurSelectTab != null)
        {
            if (vItem != null)
            {
                m_CurSelectTab.PlayTween();
                m_CurSelectTab = vItem;
                LogModule.DebugLog(GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel+"---------------");
                m_CurSelectTab.PlayReverseTween();
            }
            else
            {
                LogModule.ErrorLog(string.Format("vItem Is Null.  tabId:{0}", id));
            }
        }
        else
        {
            m_CurSelectTab = vItem;
            if (m_CurSelectTab != null)
            {
                m_CurSelectTab.PlayReverseTween();
            }
            else
            {
                LogModule.ErrorLog(string.Format("m_CurSelectTab Is Null.  tabId:{0}", id));
            }
        }
    }

    /// <summary>
    /// Does nothing if the id is already the current tab. The title changes first, then each item
    /// is selected or deselected by tabId. Example: with tab 1 current, SwitchTab(3) makes tab 1
    /// play its hide tweens and tab 3 its show tweens. If no item has the id, all items end up
    /// deselected, an error is logged and m_CurSelectTab keeps the old item.
    /// </summary>
    public void SwitchTab(int id)
    {
        if (m_CurSelectTab != null && m_CurSelectTab.tabId == id)
        {
            return;
        }
        UICommonRightDiamondTabItem vItem = null;
        if (commonTitle != null)
            commonTitle.SetTitleAndInfo(id);
        for (int i = 0; i < m_diamonTabs.Count; i++)
        {
            if (m_diamonTabs[i] != null)
            {
                m_diamonTabs[i].SetSelect(m_diamonTabs[i].tabId == id);
                if (m_diamonTabs[i].tabId == id)
                {
                    vItem = m_diamonTabs[i];
                }
            }
        }
        if (m_CurSelectTab != null)
        {
            if (vItem != null)
            {
                m_CurSelectTab.PlayTween();
                m_CurSelectTab = vItem;
                m_CurSelectTab.PlayReverseTween();
            }
            else
            {
                LogModule.ErrorLog(string.Format("vItem Is Null.  tabId:{0}", id));
            }
        }
        else
        {
            if (vItem != null)
            {
                m_CurSelectTab = vItem;
                m_CurSelectTab.PlayReverseTween();
            }
            else
            {
                LogModule.ErrorLog(string.Format("vItem Is Null.  tabId:{0}", id));
            }
        }
    }

    /// <summary>
    /// Changes only the first item with the given tabId, and only if its state differs; an unknown
    /// id does nothing.
    /// </summary>
    public void SetRedPointState(int id, bool isShow)
    {
        if (m_diamonTabs != null)
        {
            for (int i = 0; i < m_diamonTabs.Count; i++)
            {
                if (m_diamonTabs[i] != null && m_diamonTabs[i].tabId == id)
                {
                    if (m_diamonTabs[i].redPoint.activeSelf != isShow)
                    {
                        m_diamonTabs[i].redPoint.SetActive(isShow);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Applies the same rule to the new icon.
    /// </summary>
    public void SetNewIconState(int id, bool isShow)
    {
        if (m_diamonTabs != null)
        {
            for (int i = 0; i < m_diamonTabs.Count; i++)
            {
                if (m_diamonTabs[i] != null && m_diamonTabs[i].tabId == id)
                {
                    if (m_diamonTabs[i].newIcon.activeSelf != isShow)
                    {
                        m_diamonTabs[i].newIcon.SetActive(isShow);
                    }
                    break;
                }
            }
        }
    }
}
