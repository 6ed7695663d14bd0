/*
 * Shows the tip popup for a rune item. Awake binds the widgets, creates a holder node for get-path
 * entries and starts a frame timer so Update runs CheckToClose. InitItem starts the pop-in tween,
 * reads TipItem and its bag level, and fills the name, level, attribute rows and unlock text from
 * FB_RuneAttr. It then builds the get-path list and finally calls UpdateSize, whose height depends
 * on which path widgets InitGetPathList left active. CheckToClose closes UI 283 when a click or
 * touch misses both the background and the item button.
 */
using Shark;
using UnityEngine;
using System.Collections.Generic;
using Games.Item;

public class TipRuneItem : ComponentBase
{
    private UILabel m_RuneName;

    private UILabel m_RuneLevel;

    private UIItemCtrl m_RuneItemCtrl;

    private GameObject m_AttrList;

    private Transform m_AttrListTr;

    private UILabel m_LimitLabel;

    private UISprite m_QualityBg;

    private UIScrollView _PathScrollView;
    private UIGrid _PathGrid;
    private GameObject _GetPathItemObj;

    private UILabel m_NoPathLabel;
    private GameObject m_GetPathBg;

    private UISprite m_TipBgIcon;
    private GameObject m_GetPath;

    private UIWidget m_AnchorWidget;
    private Transform m_AnchorWidgetTr;

    /// <summary>
    /// Indices 0 to 13 of m_lstGameObj must follow the prefab's attribute list order.
    /// </summary>
    private void SetAttributes()
    {
        var attrList = GetAttrList();
        m_RuneName = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_RuneLevel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
        m_RuneItemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[2], true);
        m_AttrList = attrList.m_lstGameObj[3];
        m_AttrListTr = m_AttrList.transform;
        m_LimitLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_QualityBg = attrList.m_lstGameObj[5].GetComponent<UISprite>();
        _PathScrollView = attrList.m_lstGameObj[6].GetComponent<UIScrollView>();
        _PathGrid = attrList.m_lstGameObj[7].GetComponent<UIGrid>();
        _GetPathItemObj = attrList.m_lstGameObj[8];
        m_NoPathLabel = attrList.m_lstGameObj[9].GetComponent<UILabel>();
        m_GetPathBg = attrList.m_lstGameObj[10];
        m_TipBgIcon = attrList.m_lstGameObj[11].GetComponent<UISprite>();
        m_GetPath = attrList.m_lstGameObj[12];
        m_AnchorWidget = attrList.m_lstGameObj[13].GetComponent<UIWidget>();
        m_AnchorWidgetTr = m_AnchorWidget.transform;
    }

    public override void Awake()
    {
        SetAttributes();

        // The holder node is created only once per component and is passed to
        // NGUITools.HideChildren and GetChild when path entries are built.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        CheckToClose();
    }

    // UI弹出动画
    private void ScaleEffect(bool bIsRight)
    {
        if (m_AnchorWidget != null)
        {
            // 获取枢纽点坐标
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int i = 0; i < m_AnchorWidgetTr.childCount; i++)
                {
                    m_AnchorWidgetTr.GetChild(i).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }

            var scale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (scale == null)
            {
                scale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            scale.from = Vector3.zero;
            scale.to = new Vector3(1f, 1f, 1f);
            scale.style = UITweener.Style.Once;
            scale.duration = 0.25f;
            scale.delay = 0;
            scale.ignoreTimeScale = true;
            scale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1, 0.09053117f, 0.09053117f));
        }
    }
    public void InitItem(Vector3 vPos, bool bIsRight)
    {
        // The tween starts before the content is filled or sized, unlike the JuHun tip, which
        // sizes first.
        ScaleEffect(bIsRight);

        m_SelectItem = GameManager.gameManager.PlayerDataPool.TipItem;
        var ItemLevel = 0;

        // Only the rune bag is searched; a rune not found there is shown as level 1.
        SMDRuneDataUnit runeData =
            GameManager.gameManager.PlayerDataPool.RuneData.GetRuneUnitInBagByGuid(m_SelectItem.ItemGuid);

        if (runeData == null)
        {
            ItemLevel = 1;
        }
        else
        {
            ItemLevel = runeData.Level;
        }


        // The ItemCtrl's GameObject becomes the second region that keeps the tip open in
        // CheckToClose.
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ItemCtrl;
        if (m_ItemCtrl != null)
            m_ButtonGo = m_ItemCtrl.gameObject;
        else
            m_ButtonGo = null;

        // Name, level and icon are set before the table check, so they still show when the row is
        // missing.
        m_RuneName.text = m_SelectItem.GetCommonItemTab.Name;
        m_RuneLevel.text = ItemLevel.ToString();

        m_RuneItemCtrl.ChangeItem(m_SelectItem);
        FB_RuneAttr RuneTab = FB_RuneAttrProvider.Instance.GetDataById(m_SelectItem.ItemId);
        // A missing attribute row logs an error and returns, which also skips the path list and
        // UpdateSize.
        if (RuneTab == null)
        {
            LogModule.ErrorLog("vRuneTab Is Null!");
            return;
        }

        // In this branch only child 0 is used, showing the dictionary text wrapped around
        // RuneTab.Exp. Child 1 is hidden and m_LimitLabel is not written.
        if (m_SelectItem.ItemId < 161000010)  //小小小河图片特殊
        {
            m_AttrListTr.GetChild(0).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662174) + RuneTab.Exp + StrDictionary.GetClientDictionaryString(1662175);
            m_AttrListTr.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            // Child i of the attribute list shows slot i, and slots with id −1 have their row
            // deactivated.
            for (int i = 0; i < RuneTab.AttrIDListLength; i++)
            {
                if (RuneTab.GetAttrIDList(i) != -1)
                {
                    // Rune values grow linearly: base + (L−1)×inc, e.g. base 50, inc 5, level 4
                    // gives 65.
                    var value = RuneTab.GetAttrValueList(i) + (ItemLevel - 1) * RuneTab.GetAttrValueIncList(i);

                    // The attribute name is prefixed with one colour tag, and the value string is
                    // wrapped by ChatTool.SetTextColor in white.
                    var str = MyStrBuilder.Get()
                    .Append("[e3d589]")
                    .Append(StrDictionary.GetClientDictionaryString(RuneTab.GetAttrIDList(i)))
                    .Append(ChatTool.SetTextColor("[ffffffff]", UIManager.GetAttrValueStringIncOrDel(value, (EPropertyType)RuneTab.GetAttrIDList(i))))
                    .ToRecycleString();

                    m_AttrListTr.GetChild(i).GetComponent<UILabel>().text = str;
                }
                else
                {
                    m_AttrListTr.GetChild(i).gameObject.SetActive(false);
                }
            }

            // An unlock id of −1 or 101 shows a fixed dictionary string. Any other id is looked up
            // in FB_CopySceneTower, and if that lookup fails the label keeps its previous text.
            if (RuneTab.UnlockTowID != -1 && RuneTab.UnlockTowID != 101)
            {
                FB_CopySceneTower tower_data = FB_CopySceneTowerProvider.Instance.GetDataById(RuneTab.UnlockTowID);

                if (tower_data != null)
                {
                    m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662176) + tower_data.TowerName + tower_data.Name + StrDictionary.GetClientDictionaryString(1662177);
                }

            }
            else
            {
                m_LimitLabel.text = StrDictionary.GetClientDictionaryString(1662178);
            }
        }


        // Must run before UpdateSize, which reads whether m_NoPathLabel is active.
        InitGetPathList();

        // 根据实际的数据量更新提示高度
        UpdateSize(vPos, bIsRight);
    }

    /// <summary>
    /// Shifts x half the background width toward the open side, then chooses the background height
    /// from the get-path state before clamping y as in the JuHun tip.
    /// </summary>
    public void UpdateSize(Vector3 pos, bool bIsRight)
    {
        int width = 0;          // width是显示链接宽度


        // 背景宽度
        width = m_TipBgIcon.width;


        if (bIsRight)
        {
            pos.x += width / 2;
        }
        else
        {
            pos.x -= width / 2;
        }

        // Height is 270 when the item hides get-paths, 350 when only the no-path text shows, and
        // 415 when the path list is visible.
        int height = 0;

        // 调整提示高度
        if (m_SelectItem.ItemShowGetPath)
        {
            m_GetPath.SetActive(true);

            if (m_NoPathLabel.gameObject.activeSelf)
            {
                height = 350;
            }
            else
            {
                height = 415;
            }
        }
        else
        {
            m_GetPath.SetActive(false);
            height = 270;
        }

        m_TipBgIcon.height = height;

        // The clamp uses the first UIRoot's manualHeight: with 720, the top is kept at least the
        // tip height above the screen bottom.
        UIRoot root = UIRoot.list[0];
        if (root == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        // 设置控件的中心位置
        float newY = root.manualHeight / 2;

        if (pos.y + newY < m_TipBgIcon.height)
            pos.y = m_TipBgIcon.height - newY;

        transform.localPosition = pos;

    }

    /// <summary>
    /// A missing path row returns at once, leaving the no-path label and list background in
    /// whatever state they already had.
    /// </summary>
    private void InitGetPathList()
    {
        FB_GetPathInfo vPathData = FB_GetPathInfoProvider.Instance.GetDataById(m_SelectItem.GetCommonItemTab.GetPathID);

        if (vPathData == null)
        {
            return;
        }

        // A NoPathID of −1 means the item has a list of paths; any other value is a dictionary id
        // for the explanatory text.
        if (vPathData.NoPathID == -1)//获取途径
        {
            m_NoPathLabel.gameObject.SetActive(false);
            m_GetPathBg.SetActive(true);

            // The table's int array is converted with FBTools.GetListInt, and −1 placeholders are
            // dropped by GetPathIdList.
            List<int> vList = GetPathIdList(hotfix.FB.FBTools.GetListInt(vPathData.GetGetPathInfoIDList, vPathData.GetPathInfoIDListLength));
            if (vList.Count > 0)
            {
                // Existing entries under the grid are hidden first. Each id then gets an entry
                // from NGUITools.GetChild with the _GetPathItemObj template, set up by
                // GetPathItem.InitItem with its index.
                NGUITools.HideChildren(_PathGrid, itemRoot01);
                for (int i = 0; i < vList.Count; i++)
                {
                    FB_GetPathBase GetPathTab = FB_GetPathBaseProvider.Instance.GetDataById(vList[i]);
                    if (GetPathTab == null)
                    {
                        // A missing base row ends the whole method, so later ids, the grid
                        // reposition and the scroll reset are all skipped.
                        return;
                    }
                    GameObject vItem = NGUITools.GetChild(_PathGrid.gameObject, itemRoot01, _GetPathItemObj);
                    CheckAndAddComp<GetPathItem>(vItem, true).InitItem(GetPathTab, m_SelectItem.ItemId, i);
                }

                // Repositioned once after all entries exist, then the scroll view is reset so the
                // list starts at its beginning.
                _PathGrid.Reposition();
                _PathScrollView.ResetPosition();
            }
        }
        else
        {
            m_NoPathLabel.gameObject.SetActive(true);
            m_GetPathBg.SetActive(false);

            m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(vPathData.NoPathID);
        }
    }

    /// <summary>
    /// Returns a new list with every −1 removed and the order kept: [3, −1, 7] becomes [3, 7]; an
    /// empty input gives an empty list.
    /// </summary>
    private List<int> GetPathIdList(List<int> vDataList)
    {
        List<int> vIconList = new List<int>();
        for (int i = 0; i < vDataList.Count; ++i)
        {
            if (vDataList[i] == -1)
            {
                continue;
            }
            vIconList.Add(vDataList[i]);
        }
        return vIconList;
    }

    /// <summary>
    /// 检测关闭
    /// </summary>
    public void CheckToClose()
    {
        // Same close rules as the JuHun tip: a mouse press anywhere except the background or
        // m_ButtonGo closes it. On touch, Began, Canceled or Stationary touches keep it open for
        // the frame.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                var hitColider = true;
                var pos = Input.mousePosition;
                var info = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos));
                foreach (var hit in info)
                {
                    if (hit.collider.gameObject == m_TipBgIcon.gameObject)
                    {
                        hitColider = false;
                        break;
                    }
                    else if (m_ButtonGo != null && hit.collider.gameObject == m_ButtonGo)
                    {
                        hitColider = false;
                        break;
                    }
                }
                if (hitColider)
                {
                    ClosePopItemUI();
                    return;
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                var hitColider = true;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    var touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Stationary)
                    {
                        hitColider = false;
                        break;
                    }
                    var info = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                    foreach ( var hit in info)
                    {
                        if (hit.collider.gameObject == m_TipBgIcon.gameObject)
                        {
                            hitColider = false;
                            break;
                        }
                        else if (m_ButtonGo != null && hit.collider.gameObject == m_ButtonGo)
                        {
                            hitColider = false;
                            break;
                        }
                    }
                    if (!hitColider)
                    {
                        break;
                    }
                }
                if (hitColider)
                {
                    ClosePopItemUI();
                }
            }
        }
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    public void ClosePopItemUI()
    {
        // Closes the popup through UIManager with this tip's fixed UI id, 283.
        UIManager.CloseUI(283);
    }

    // 传入的装备信息
    private CItem m_SelectItem;

    /// <summary>
    /// Null when no ItemCtrl is registered, in which case only the background counts as inside the
    /// tip.
    /// </summary>
    GameObject m_ButtonGo = null;
    /// <summary>
    /// Created lazily in Awake and kept for the component's lifetime as the holder used when
    /// building path entries.
    /// </summary>
    GameObject itemRoot01;

    private UIItemCtrl m_ItemCtrl;
}
