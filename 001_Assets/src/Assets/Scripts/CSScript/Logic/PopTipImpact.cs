/*
 * Shows a popup listing active impacts, with icon, name, description and time left for each. It is
 * placed near a given point and closes on a press outside its background. Init, or an
 * Event_UpdateImpactList event, fills the rows through UpdateList, which reuses table children by
 * index and instantiates ImpactItem for extra rows. Update runs from the frame timer created in
 * Awake: it first checks for a closing press, then rewrites the time labels of timed impacts.
 * Awake calls OnEnable itself, and OnDestroy calls OnDisable, so event registration also follows
 * those two calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.ImpactModle;
using System.Text;

class PopTipImpact : ComponentBase
{
    GameObject ImpactBg;
    GameObject ImpactItem;
    UITable Table;
    Transform TableTr;
    UIScrollView ScrollView;
    /// <summary>
    /// The list last passed to UpdateList, held by reference rather than copied; UpdateTime reads
    /// it every frame.
    /// </summary>
    List<ClientImpactInfo> ImpactInfo;
    public override void Awake()
    {
        SetAttributes();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// ImpactBg and the row template ImpactItem are found by path under this object. Table and
    /// ScrollView come from AttributeList object slots 0 and 1, so the prefab must fill them in
    /// that order.
    /// </summary>
    void SetAttributes()
    {
        ImpactBg = transform.Find("PopBoxBg").gameObject;
        ImpactItem = transform.Find("PopBoxBg/ImpactInfo/ScrollView/Table/ImpactItem").gameObject;

        AttributeList attrList = GetAttrList();
        Table = attrList.m_lstGameObj[0].GetComponent<UITable>();
        TableTr = Table.transform;
        ScrollView = attrList.m_lstGameObj[1].GetComponent<UIScrollView>();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<List<ClientImpactInfo>>(EEventType.Event_UpdateImpactList, UpdateList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<ClientImpactInfo>>(EEventType.Event_UpdateImpactList, UpdateList);
    }



    public override void OnDestroy()
    {
        OnDisable();
        ImpactBg = null;
        ImpactItem = null;
        Table = null;
        ScrollView = null;
    }
    public override void Update()
    {
        CheckToClose();
        UpdateTime();
    }

    /// <summary>
    /// Fills the rows first, then moves the popup so it stays on screen.
    /// </summary>
    public void Init(List<ClientImpactInfo> lstImpact, Vector3 nPosition)
    {
        UpdateList(lstImpact);
        UpdatePosition(nPosition);
    }

    /// <summary>
    /// A null or empty list closes the popup. Otherwise each impact that has a config in
    /// FB_ImpactProvider gets the next row j. Impacts without a config take no row, so j can end
    /// lower than the list count.
    /// </summary>
    void UpdateList(List<ClientImpactInfo> lstImpact)
    {
        ImpactInfo = lstImpact;
        if (ImpactInfo == null || lstImpact.Count == 0)
        {
            ClosePopImpactUI();
            return;
        }
        int j = 0;
        for (int i = 0; i < ImpactInfo.Count; ++i)
        {
            FB_Impact impactInfo = FB_ImpactProvider.Instance.GetDataById(ImpactInfo[i].ImpactId);
            if (impactInfo != null)
            {
                GameObject itemGo = null;
                Transform item = null;
                Transform iconTr;
                Transform nameTr;
                Transform descTr;
                Transform timeTr;
                UILabel label;

                // Reuses child j when it exists, otherwise clones the template; either way the row
                // is parented under the table and its local transform is reset.
                if (j < TableTr.childCount)
                {
                    item = TableTr.GetChild(j);
                    if (item != null)
                    {
                        itemGo = item.gameObject;
                    }
                }
                if (itemGo == null)
                {
                    itemGo = GameObject.Instantiate(ImpactItem);
                }
                itemGo.SetActive(true);
                itemGo.name = ImpactInfo[i].ImpactId.ToString();
                item = itemGo.transform;
                item.parent = TableTr;
                item.localPosition = Vector3.zero;
                item.localRotation = Quaternion.identity;
                item.localScale = Vector3.one;
                iconTr = item.Find("Icon");
                if (iconTr != null)
                {
                    UIManager.SetSkillIcon(iconTr.GetComponent<UISprite>(), impactInfo.BuffIcon, 0);
                }
                nameTr = item.Find("Name");
                if (nameTr != null)
                {
                    label = nameTr.GetComponent<UILabel>();
                    UIManager.SetLabel(label, impactInfo.Name);
                }

                descTr = item.Find("Desc");
                if (descTr != null)
                {
                    label = descTr.GetComponent<UILabel>();
                    // Each attribute int packs two numbers: value % 100 picks the dictionary
                    // string for the attribute name, and value / 100 is the amount. For 1503 the
                    // text is the string for 3 followed by +15. Entries are joined with commas,
                    // with no trailing comma.
                    List<int> tAttrInfos = ImpactInfo[i].Attrs;
                    if (tAttrInfos != null && tAttrInfos.Count > 0)
                    {
                        StringBuilder impactAttrStr = new StringBuilder();
                        for (int j1 = 0; j1 < tAttrInfos.Count; ++j1)
                        {
                            string tFormat = string.Format("#{{{0}}}", tAttrInfos[j1] % 100);
                            string tAttrStr = StrDictionary.GetClientDictionaryString(tAttrInfos[j1] % 100);
                            impactAttrStr.Append(tAttrStr);
                            impactAttrStr.Append("+");
                            impactAttrStr.Append(tAttrInfos[j1] / 100);
                            if (j1 != tAttrInfos.Count - 1)
                            {
                                impactAttrStr.Append(",");
                            }
                        }
                        UIManager.SetLabel(label, impactAttrStr.ToString());
                    }
                    else if (!ImpactInfo[i].IsServerLevel)
                    {
                        // Used when the impact carries no attributes and is not a server-level
                        // impact.
                        UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(impactInfo.DescribeID));
                    }
                    else
                    {
                        // A server-level impact picks dictionary string 7015 below server level
                        // 150, 7013 when the player is under level 110, and otherwise 7014 with
                        // the extra experience rate and a percent sign.
                        int serverLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
                        int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
                        if (serverLevel >= 150)
                        {
                            if (level < 110)
                            {
                                UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(7013, serverLevel, level) );
                            }
                            else
                            {
                                int extraRate = 0;
                                // extraRate starts at 0 and is passed by ref for GetExtraExpRate
                                // to fill.
                                GameManager.gameManager.PlayerDataPool.GetExtraExpRate(level, ref extraRate);
                                UIManager.SetLabel(label,  StrDictionary.GetClientDictionaryString(7014, serverLevel, extraRate + "%"));
                            }
                        }
                        else
                        {
                            UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(7015, serverLevel));
                        }
                    }
                }
                timeTr = item.Find("Time");
                if (timeTr != null)
                {
                    label = timeTr.GetComponent<UILabel>();
                    string tTimeStr = null;
                    // A ShowType above 0 shows a fixed text from GetForeverString instead of a
                    // countdown. Otherwise GetLeftTime is divided by 1000 before formatting, so
                    // 65500 becomes 65.
                    if (impactInfo.ShowType > 0)
                    {
                        tTimeStr = GetForeverString(impactInfo.ShowType);
                    }
                    else
                    {
                        tTimeStr = UITool.GetBuffLeftTime((int)(ImpactInfo[i].GetLeftTime() / 1000));
                    }
                    UIManager.SetLabel(label, tTimeStr);
                }
                ++j;
            }
        }
        // Rows past the last filled one are hidden, not destroyed, so later calls can reuse them;
        // repositionNow asks the table to lay out again.
        for (int i = j; i < TableTr.childCount; ++i)
        {
            TableTr.GetChild(i).gameObject.SetActive(false);
        }
        Table.repositionNow = true;
    }

    /// <summary>
    /// Row i is taken to belong to ImpactInfo[i]. The loop stops once i reaches the child count and
    /// skips impacts with no config or with a ShowType above 0, whose labels never change.
    /// </summary>
    void UpdateTime()
    {
        if (ImpactInfo == null)
            return;
        for (int i = 0; i < ImpactInfo.Count; ++i)
        {
            if (i >= TableTr.childCount)
            {
                break;
            }
            FB_Impact impactInfo = FB_ImpactProvider.Instance.GetDataById(ImpactInfo[i].ImpactId);
            if (impactInfo != null)
            {
                if (impactInfo.ShowType > 0)
                {
                    continue;
                }
                Transform timeTr = TableTr.GetChild(i);
                if (timeTr == null)
                    continue;
                timeTr = timeTr.Find("Time");
                if (timeTr != null)
                {
                    UILabel  label = timeTr.GetComponent<UILabel>();
                    string tTimeStr = UITool.GetBuffLeftTime((int)(ImpactInfo[i].GetLeftTime() / 1000));
                    UIManager.SetLabel(label, tTimeStr);
                }
            }
        }
    }

    /// <summary>
    /// Types 1 and 2 map to fixed dictionary strings; any other type gives an empty string.
    /// </summary>
    string GetForeverString(int nType)
    {
        switch (nType)
        {
            case 1:
                return StrDictionary.GetClientDictionaryString(1672055);
            case 2:
                return StrDictionary.GetClientDictionaryString(1672056);
        }
        return "";
    }
    /// <summary>
    /// Clamps the requested local position so the background stays inside the UIRoot's manual size,
    /// with the origin at screen centre. Vertically only the lower edge is checked: the
    /// background's full height is kept above it, so manualHeight 720 and height 200 turn y -300
    /// into -160. Horizontally the centre x stays half the width inside each edge, so manualWidth
    /// 1280 and width 400 limit x to -440 through 440.
    /// </summary>
    public void UpdatePosition(Vector3 nPosition)
    {
        UIWidget widget = ImpactBg.GetComponent<UIWidget>();
        // Without a UIWidget on the background, the position is left unchanged.
        if (widget == null)
        {
            return;
        }
        float tHeight = widget.height;
        float tHalfWidth = widget.width / 2;

        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }
        float tScreenHalfHeight = root.manualHeight / 2;
        if (nPosition.y + tScreenHalfHeight < tHeight)
        {
            nPosition.y = tHeight - tScreenHalfHeight;
        }
        float tScreenHalfWidth = root.manualWidth / 2;
        if (nPosition.x - tHalfWidth < -tScreenHalfWidth)
        {
            nPosition.x = -tScreenHalfWidth + tHalfWidth;
        }
        else if (nPosition.x + tHalfWidth > tScreenHalfWidth)
        {
            nPosition.x = tScreenHalfWidth - tHalfWidth;
        }
        transform.localPosition = nPosition;
    }

    /// <summary>
    /// Nothing closes while the scroll view is pressed, so a drag on the list keeps the popup open.
    /// In the editor and standalone builds, a left-button press closes it when no raycast hit is
    /// the background.
    /// </summary>
    public void CheckToClose()
    {
        if (ScrollView.isPressed) return;
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool tShowRes = true;
                Vector3 vPos = Input.mousePosition;
                RaycastHit[] tRayRes = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(vPos));
                for (int i = 0; i < tRayRes.Length; ++i)
                {
                    if (tRayRes[i].collider.gameObject == ImpactBg)
                    {
                        tShowRes = false;
                        break;
                    }
                }
                if (tShowRes)
                {
                    ClosePopImpactUI();
                    return;
                }
            }
        }
        else
        {
            // On other platforms the popup closes when at least one touch began this frame and
            // none of those touches hit the background. Any hit clears shouldStop and ends the
            // loop.
            if (Input.touchCount > 0)
            {
                bool shouldStop = false;
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch vTouch = Input.GetTouch(i);
                    if (vTouch.phase == TouchPhase.Began)
                    {
                        shouldStop = true;
                        RaycastHit[] tRayRes = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(vTouch.position));
                        for (int j = 0; j < tRayRes.Length; ++j)
                        {
                            if (tRayRes[j].collider.gameObject == ImpactBg)
                            {
                                shouldStop = false;
                                break;
                            }
                        }
                        if (!shouldStop)
                        {
                            break;
                        }
                    }
                }
                if (shouldStop)
                {
                    ClosePopImpactUI();
                }
            }
        }
    }
    /// <summary>
    /// Every close path goes through UI id 149.
    /// </summary>
    void ClosePopImpactUI()
    {
        UIManager.CloseUI(149);
    }
} 
