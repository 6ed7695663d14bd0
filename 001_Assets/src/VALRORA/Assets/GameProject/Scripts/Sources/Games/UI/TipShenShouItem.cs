/*
 * Shows a popup tooltip for a ShenShou equipment item next to the control that opened it. Awake
 * binds the widgets and asks for a per-frame update timer. Init reads the selected item and its
 * control from PlayerDataPool, resolves the equipment table row, fills the icon, name and
 * description, and optionally builds the acquisition-path list. UpdateSize then sizes the
 * background and clamps the popup position, so it must run after the path list has decided which
 * of its views is visible. Each frame, CheckToClose closes the popup when a press lands outside
 * both the background and the originating control.
 */
using Folly;
using Games.GlobeDefine;
using Games.RenderIT;
using Games.Tips;
using hotfix.FB;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class TipShenShouItem : ComponentBase
{
    #region Attribute
    ShenShouItemCtrl m_ShenShouCtrl;
    UILabel m_ItemName;
    UILabel m_ItemDesc;

    GameObject _PopGetPathObj;
    UIScrollView _PathScrollView;
    UIGrid _PathGrid;
    GameObject _GetPathItemObj;
    UILabel m_NoPathLabel;

    GameObject m_GetPathBg;

    UIWidget m_AnchorWidget;
    /// <summary>
    /// Cached so ScaleEffect can move each child of the anchor widget.
    /// </summary>
    Transform m_AnchorWidgetTr;

    UISprite m_BgIcon;
    UISprite m_QualityBg;
    UIScrollView m_ItemScrollView;
    BoxCollider m_CenterBox;

    GameObject itemRoot01;

    #endregion

    //**************************************
    //方法定义
    //**************************************
    #region Function

    private ShenShouItemCtrl m_ItemCtrl;
    /// <summary>
    /// When this is null, Init takes the equipment data from m_ItemCtrl instead of the table.
    /// </summary>
    private SMDShenShouItem m_SelectItem;
    /// <summary>
    /// The originating control's object; presses that hit it do not close the popup.
    /// </summary>
    private GameObject m_ButtonGo;
    private FB_ShenShouEquipBase m_ShenShouEquipData;
    /// <summary>
    /// Read again in UpdateSize to decide whether the path section adds height.
    /// </summary>
    private bool m_bIsShowGetPath = true;
    private int m_nUnitId = -1;

    /// <summary>
    /// Indices 0 to 13 must match the order set up on the prefab's AttributeList.
    /// </summary>
    void SetAttributes()
    {
        AttributeList attrs = GetAttrList() as AttributeList;
        m_ShenShouCtrl = CheckAndAddComp<ShenShouItemCtrl>(attrs.m_lstGameObj[0]);
        m_ItemName = attrs.m_lstGameObj[1].GetComponent<UILabel>();
        m_ItemDesc = attrs.m_lstGameObj[2].GetComponent<UILabel>();
   
        _PopGetPathObj = attrs.m_lstGameObj[3];
        _PathScrollView = attrs.m_lstGameObj[4].GetComponent<UIScrollView>();
        _PathGrid = attrs.m_lstGameObj[5].GetComponent<UIGrid>();
        _GetPathItemObj     = attrs.m_lstGameObj[6];
        m_NoPathLabel = attrs.m_lstGameObj[7].GetComponent<UILabel>();
        m_GetPathBg = attrs.m_lstGameObj[8];

        m_AnchorWidget = attrs.m_lstGameObj[9].GetComponent<UIWidget>();
        m_AnchorWidgetTr = m_AnchorWidget.transform;
        
        m_BgIcon = attrs.m_lstGameObj[10].GetComponent<UISprite>();
        m_QualityBg = attrs.m_lstGameObj[11].GetComponent<UISprite>();
        m_ItemScrollView = attrs.m_lstGameObj[12].GetComponent<UIScrollView>();
        m_CenterBox = attrs.m_lstGameObj[13].GetComponent<BoxCollider>();
      
    }

    /// <summary>
    /// Pivots the anchor widget toward the side the popup opens on and shifts each child by half
    /// its width; a width of 400 puts the children at x=200 when opening right, or x=-200 when
    /// opening left. It then sets a one-shot 0.25 second scale tween from zero to full size that
    /// ignores time scale.
    /// </summary>
    private void ScaleEffect(bool bIsRight)
    {
        if (null != m_AnchorWidget)
        {
            if (bIsRight)
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
                for (int n = 0; n < m_AnchorWidgetTr.childCount; ++n)
                {
                    m_AnchorWidgetTr.GetChild(n).localPosition = new Vector3(m_AnchorWidget.width / 2, 0, 0);
                }
            }
            else
            {
                m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
                for (int n = 0; n < m_AnchorWidgetTr.childCount; ++n)
                {
                    m_AnchorWidgetTr.GetChild(n).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0, 0);
                }
            }
            TweenScale al = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
            if (null == al)
            {
                al = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
            }
            al.from = Vector3.zero;
            al.to = new Vector3(1, 1, 1);
            al.style = UITweener.Style.Once;
            al.duration = 0.25f;
            al.delay = 0.0f;
            al.ignoreTimeScale = true;
            al.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
        }
    }
    //初始化
    public override void Awake()
    {
        SetAttributes();

        if(null == itemRoot01)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Order matters: InitGetPathList sets which path view is active, and UpdateSize reads that
    /// state to compute the height.
    /// </summary>
    public void Init(Vector3 pos, bool bIsRight, bool bIsShowGetPath)
    {
        ScaleEffect(bIsRight);
        m_bIsShowGetPath = bIsShowGetPath;

        m_SelectItem = GameManager.gameManager.PlayerDataPool.TipShenShouEquipItem;
        m_ItemCtrl = GameManager.gameManager.PlayerDataPool.ShenShouEquipItemCtrl;
        if (m_ItemCtrl != null)
        {
            m_ButtonGo = m_ItemCtrl.gameObject;
        }
        else
        {
            m_ButtonGo = null;
        }

        // If both the item and m_ItemCtrl are null, this dereferences null.
        if (null == m_SelectItem)
        {
            m_ShenShouEquipData = m_ItemCtrl.EquipData;
        }
        else
        {
            m_ShenShouEquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_SelectItem.Id);
        }

        // Without equipment data, Init returns before setting text, the path list and the size.
        if (m_ShenShouEquipData == null)
            return;

        m_ShenShouCtrl.SetItem(m_ShenShouEquipData.ID);
        m_ItemName.text = m_ShenShouEquipData.Name;
        // Swaps one color tag for another and turns both "#r" and a literal backslash-n into real
        // line breaks.
        m_ItemDesc.text = m_ShenShouEquipData.Tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");

        // The path object is activated first and then hidden again when paths are not wanted.
        _PopGetPathObj.SetActive(true);
        if (bIsShowGetPath)
        {
            InitGetPathList();
        }
        else
        {
            _PopGetPathObj.SetActive(false);
        }
        UpdateSize(pos, bIsRight);
    }

    private void InitGetPathList()
    {
        FB_GetPathInfo keyTable = FB_GetPathInfoProvider.Instance.GetDataById(m_ShenShouEquipData.GetPathID);
        if (keyTable == null) { return; }

        // A NoPathID of -1 means a path list is shown; any other value is a dictionary id for the
        // text that replaces the list.
        if (keyTable.NoPathID == -1)
        {
            m_NoPathLabel.gameObject.SetActive(false);
            m_GetPathBg.SetActive(true);
            List<int> cur = GetPathIdList(FBTools.GetListInt(keyTable.GetGetPathInfoIDList, keyTable.GetPathInfoIDListLength));
            if (cur.Count > 0)
            {
                NGUITools.HideChildren(_PathGrid, itemRoot01);
                for (int n = 0; n < cur.Count; n++)
                {
                    FB_GetPathBase pathItem = FB_GetPathBaseProvider.Instance.GetDataById(cur[n]);
                    // A missing path row ends the loop early, and the grid is then not
                    // repositioned.
                    if(null == pathItem)
                        return;
                    GameObject cItem = NGUITools.GetChild(_PathGrid.gameObject, itemRoot01, _GetPathItemObj);
                    GetPathItem item = CheckAndAddComp<GetPathItem>(cItem);
                    item.InitItem(pathItem, -1, n, false, false, false, "");
                }
                _PathGrid.Reposition();
                _PathScrollView.ResetPosition();
            }
        }
        else
        {
            m_NoPathLabel.gameObject.SetActive(true);
            m_GetPathBg.SetActive(false);
            m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(keyTable.NoPathID);
        }
    }


    /// <summary>
    /// Copies the ids while dropping -1 entries: [5, -1, 7] becomes [5, 7].
    /// </summary>
    private List<int> GetPathIdList(List<int> vDataList)
    {
        List<int> cachList = new List<int>();
        for (int i = 0; i < vDataList.Count; i++)
        {
            if (vDataList[i] != -1)
            {
                cachList.Add(vDataList[i]);
            }
        }
        return cachList;
    }

    /// <summary>
    /// The height starts at 172. If the description scroll content is taller than 241, the view is
    /// capped at 250, the hit box is fixed at that height and dragging stays on. Otherwise the hit
    /// box matches the content and is shifted by half the unused space: content of 100 gives boxDis
    /// 150, a center y of 75 and a height of 272.
    /// </summary>
    public void UpdateSize(Vector3 pos, bool bIsRight)
    {
        int width = m_BgIcon.width;
        int height = 172;
        if (m_ItemScrollView.bounds.size.y > 241f)
        {
            m_CenterBox.center = Vector3.zero;
            m_CenterBox.size = new Vector3(m_ItemScrollView.bounds.size.x, (float)500.0 / 2, m_ItemScrollView.bounds.size.z);
            m_ItemScrollView.disableDragIfFits = false;
            height += (int)((float)500.0 / 2);
        }
        else
        {
            int boxDis = (int)((float)500.0 / 2) - (int)m_ItemScrollView.bounds.size.y;
            m_CenterBox.center = new Vector3(0, boxDis / 2, 0);
            m_CenterBox.size = m_ItemScrollView.bounds.size;
            m_ItemScrollView.disableDragIfFits = true;
            height += (int)m_ItemScrollView.bounds.size.y;
        }

        if (m_bIsShowGetPath)
        {
            // The path section sits just below the content, and then adds 90 for the no-path label
            // or 170 for the list; a height of 272 with a list becomes 442.
            _PopGetPathObj.transform.localPosition = new Vector3(0, -height + 10, 0);

            if (m_NoPathLabel.gameObject.activeSelf)
            {
                height += (int)(90);
            }
            else
            {
                height += (int)(170);
            }
        }
        // Moves the anchor position half the background width toward the opening side.
        if (bIsRight)
        {
            pos.x += width / 2;
        }
        else
        {
            pos.x -= width / 2;
        }

        m_BgIcon.height = height;

        UIRoot root = UIRoot.list[0];
        if(null == root)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        // Keeps the bottom on screen: with manualHeight 720, topy is 360, so a height of 442 at
        // pos.y -200 gives 160 < 442 and moves pos.y to 82.
        float topy = root.manualHeight / 2;
        if (pos.y + topy < m_BgIcon.height)
        {
            pos.y = m_BgIcon.height - topy;
        }

        float rx = root.manualWidth / 2;
        // Only popups opening to the right are clamped against the right edge.
        if (bIsRight && pos.x + width / 2 > rx)
        {
            pos.x = rx - width / 2;
        }

        transform.localPosition = pos;
    }

    /// <summary>
    /// On editor and standalone builds, a left mouse press is raycast through the UI camera. On
    /// other platforms, each touch is checked, and any touch in the Moved, Ended or Stationary
    /// phase keeps the popup open. The remaining phases, such as Began, are raycast. A hit on the
    /// background or the originating control keeps the popup open; otherwise it closes.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool isClose = true;
                Vector3 inputPos = Input.mousePosition;
                RaycastHit[] hitInfos = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(inputPos));
                for (int i = 0; i < hitInfos.Length; i++)
                {
                    if (hitInfos[i].collider.gameObject == m_BgIcon.gameObject)
                    {
                        isClose = false;
                        break;
                    }
                    else if (m_ButtonGo != null && hitInfos[i].collider.gameObject == m_ButtonGo)
                    {
                        isClose = false;
                        break;
                    }
                }
                if (isClose)
                {
                    ClosePopItemUI();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                bool isClose = true;
                for (int n = 0; n < Input.touchCount; n++)
                {
                    Touch touch = Input.GetTouch(n);
                    if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
                    {
                        isClose = false;
                        break;
                    }
                    RaycastHit[] hitInfos = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
                    for (int i = 0; i < hitInfos.Length; i++)
                    {
                        if (hitInfos[i].collider.gameObject == m_BgIcon.gameObject)
                        {
                            isClose = false;
                            break;
                        }
                        else if (m_ButtonGo != null && hitInfos[i].collider.gameObject == m_ButtonGo)
                        {
                            isClose = false;
                            break;
                        }
                    }
                    if (!isClose) { break; }
                }
                if (isClose)
                {
                    ClosePopItemUI();
                }
            }
        }
    }

    /// <summary>
    /// Deselects the originating control before dropping the reference, so it does not stay
    /// highlighted after the popup closes.
    /// </summary>
    public void ClosePopItemUI()
    {
        if (null != m_ItemCtrl)
        {
            m_ItemCtrl.SetSelect(false);
        }
        m_ItemCtrl = null;
        UIManager.CloseUI(EUIID.UI_TipShenShou);
    }

    #endregion
}
