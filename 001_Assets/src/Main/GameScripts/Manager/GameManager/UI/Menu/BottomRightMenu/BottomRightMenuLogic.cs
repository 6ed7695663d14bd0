/*
 * Drives a bottom-right function menu. On wake it copies the menu config rows, sorts them by
 * SortId, precomputes a 6×6 grid of slot positions, and builds one item per row from a template
 * under a grid. Which items are visible is recomputed from the player's function-open bit flags
 * whenever the common update event fires. The menu is shown or hidden by reversing or playing a
 * position-and-alpha tween pair, and m_bIsClose records the result. Event handlers for the corner
 * button, flying and explicit show/hide requests decide when to toggle, and they also fire events
 * that switch the flying root and the MoBai panel.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Shark;
using Server;

public class BottomRightMenuLogic : ComponentBase
{
    /// <summary>
    /// The position tween slides the menu between shown (x 580) and hidden (x 856), and the alpha
    /// tween fades it at the same time; both are set up in InitInspector.
    /// </summary>
    private TweenPosition m_MenuTp;
    private TweenAlpha m_MenuTa;

    /// <summary>
    /// Set to true by HideMenu and false by ShowMenu; it starts false, so the menu counts as shown
    /// until it is first hidden.
    /// </summary>
    private bool m_bIsClose;
    public bool IsClose { get { return m_bIsClose; } }

    private List<Vector3> eachLineItemsList = new List<Vector3>();


    private UIGrid m_MenuGrid;
    private Transform m_MenuGridTr;
    private GameObject m_MenuItemObj;

    private GameObject m_bgGo;
    private UIAtlas m_mainuiAtlas;
    private List<Vector3> m_MenuPosList = new List<Vector3>();
    /// <summary>
    /// Cell [i,j] holds (-66*(5-j), -76*i), filled once by InitMenuPosArr: rows go down 76 units
    /// and columns go left 66 units from (0,0) at [0,5].
    /// </summary>
    private Vector3[,] m_MenuPosArr = new Vector3[6, 6];
    /// <summary>
    /// Cell [i,j] holds item index 30 - 6*j + i, so index n sits at row n % 6 and column 5 - n / 6;
    /// items fill a column of six from top to bottom, then move one column left.
    /// </summary>
    private int[,] m_PosIndexArr = new int[6, 6] { { 30, 24, 18, 12, 6, 0 }, { 31, 25, 19, 13, 7, 1 }, { 32, 26, 20, 14, 8, 2 }, { 33, 27, 21, 15, 9, 3 }, { 34, 28, 22, 16, 10, 4 }, { 35, 29, 23, 17, 11, 5 } };
    private int[,] m_OriginIndexArr = new int[6, 6] { { 30, 24, 18, 12, 6, 0 }, { 31, 25, 19, 13, 7, 1 }, { 32, 26, 20, 14, 8, 2 }, { 33, 27, 21, 15, 9, 3 }, { 34, 28, 22, 16, 10, 4 }, { 35, 29, 23, 17, 11, 5 } };
    /// <summary>
    /// GetMenuPos sets a cell to 1 when it hands that cell out.
    /// </summary>
    private int[,] m_isHasItemArr = new int[6, 6];

    void InitInspector()
    {
        // The attribute list is read by position: 0 MoBai panel, 1 atlas, 2 tween target, 3 grid,
        // 4 item template.
        List<GameObject> lstObj = GetAttrList().m_lstGameObj;
        CheckAndAddComp<MoBaiPanelLogic>(lstObj[0]);

        m_mainuiAtlas = lstObj[1].GetComponent<UIAtlas>();
        m_MenuTp = lstObj[2].GetComponent<TweenPosition>();
        // Hiding moves the menu 276 units to the right while fading alpha from 1 to 0.
        m_MenuTp.from = new Vector3(580, -182, 0);
        m_MenuTp.to = new Vector3(856, -182, 0);
        m_MenuTa = lstObj[2].GetComponent<TweenAlpha>();
        m_MenuTa.from = 1;
        m_MenuTa.to = 0;

        m_MenuGrid = lstObj[3].GetComponent<UIGrid>();
        m_MenuGridTr = m_MenuGrid.transform;
        m_MenuItemObj = lstObj[4];
    }

    List<FB_BottomRightMenu> m_MenuDataList;

    public override void Awake()
    {
        InitInspector();

        m_MenuDataList = new List<FB_BottomRightMenu>();
        List<FB_BottomRightMenu> lst = FB_BottomRightMenuProvider.Instance.ListData;
        for (int i = 0; i < lst.Count; i++)
        {
            m_MenuDataList.Add(lst[i]);
        }

        // Sorts ascending by SortId, using subtraction as the comparison.
        m_MenuDataList.Sort(delegate(FB_BottomRightMenu left, FB_BottomRightMenu right) { return left.SortId - right.SortId; });

        // Must run before Start, because CommonUpdateMenuList places items through GetMenuPos,
        // which reads m_MenuPosArr.
        InitMenuPosArr();

        // Registers the handlers and builds the list directly from Awake, after InitInspector has
        // filled the grid fields they use.
        OnEnable();
        Start();
    }

    void Start()
    {

        CommonUpdateMenuList();
    }


    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_BottomRightBtnOnClick, BottomRightBtnOnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CommonUpdateMenuList, CommonUpdateMenuList);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ChangeBottomRightMenuByFly, ChangeBottomRightMenuByFly);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowOrHideRightMenu, OnShowOrHideRightMenu);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_BottomRightBtnOnClick, BottomRightBtnOnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CommonUpdateMenuList, CommonUpdateMenuList);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ChangeBottomRightMenuByFly, ChangeBottomRightMenuByFly);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowOrHideRightMenu, OnShowOrHideRightMenu);
    }

    public override void OnDestroy()
    {
        // Removes all four handlers when the object is destroyed, as well as when it is disabled.
        OnDisable();
    }

    void ChangeBottomRightMenuByFly(bool isFly)
    {
        if (isFly)
        {
            // Taking off hides the menu unless the guide currently needs the UI; landing brings it
            // back only if it is hidden.
            if (GameManager.gameManager.GuideManager.ShowNeedUI()) return;
            if (m_bIsClose == false)
            {
                HideMenu();
            }
        }
        else
        {
            if (m_bIsClose == true)
            {
                ShowMenu();
            }
        }
    }

    void OnShowOrHideRightMenu(bool isShow)
    {
        if (isShow)
        {
            if (m_bIsClose == true)
            {
                // A show request is ignored while the player is flying, so the menu stays out
                // during flight.
                if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
                {
                    return;
                }
                ShowMenu();
            }
        }
        else
        {
            if (m_bIsClose == false)
            {
                HideMenu();
            }
        }
    }

    void BottomRightBtnOnClick(bool isOpen)
    {
        // The handler acts only when the argument differs from m_bIsClose, then branches on the
        // current state; for example, isOpen true with the menu shown (m_bIsClose false) leads to
        // hiding.
        if (isOpen != m_bIsClose)
        {
            if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
            {
                // 飞行状态下
                if (m_bIsClose)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CloseFlyRoot, null);
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowOrHideMoBai, false);
                    ShowMenu();
                }
                else
                {

                    // While the guide needs the UI, the menu stays shown and the flying root is
                    // not opened.
                    if (GameManager.gameManager.GuideManager.ShowNeedUI())
                    {
                        return;
                    }
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowFlyRoot, null);
                    HideMenu();
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowOrHideMoBai, false);

                    // 第一次打开飞行界面
                    if (GameManager.gameManager.PlayerDataPool.HonorData.IsFirstTimeRequest)
                    {
                        // The flag is cleared before the request, so the achievement list is
                        // requested only the first time.
                        GameManager.gameManager.PlayerDataPool.HonorData.IsFirstTimeRequest = false;
                        GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();
                    }
                }
            }
            else
            {
                if (m_bIsClose)
                {
                    ShowMenu();
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowOrHideMoBai, false);
                }
                else
                {
                    HideMenu();
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowOrHideMoBai, true);
                    if (GameManager.gameManager.PlayerDataPool.HonorData.IsFirstTimeRequest)
                    {
                        GameManager.gameManager.PlayerDataPool.HonorData.IsFirstTimeRequest = false;
                        GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();
                    }
                }
            }
        }
    }


    public void OnTweenEnd_Skill()
    {

    }

    public void InitMenuPosArr()
    {
        //初始化坐标位置存储数组，降低计算次数
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // List index k = 6*i + j holds (-66*(k/6), -76*(k%6)).
                Vector3 vec = new Vector3(-66 * i, -76 * j, 0);
                m_MenuPosList.Add(vec);
            }
        }

        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // The origin table maps cell [i,j] to k = 30 - 6*j + i; for example, [1,4] gets k
                // = 7, which gives (-66, -76).
                int index = m_OriginIndexArr[i, j];
                Vector3 pos = m_MenuPosList[index];

                m_MenuPosArr[i, j] = pos;
            }
        }
    }

    private Vector3 GetMenuPos(int nIndex)
    {
        // Linear search of the table: index 0 finds cell [0,5] and returns (0,0); indices outside
        // 0..35 match nothing and return Vector3.zero.
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (m_PosIndexArr[i, j] == nIndex)
                {
                    m_isHasItemArr[i, j] = 1;
                    return m_MenuPosArr[i, j];
                }
            }
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Returns the row i of the matching cell, which equals nIndex % 6, or 0 when no cell matches.
    /// </summary>
    private int GetMenuColIndex(int nIndex)
    {
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (m_PosIndexArr[i, j] == nIndex)
                {
                    return i;
                }
            }
        }

        return 0;
    }


    private void CommonUpdateMenuList()
    {
        //预设初始化菜单
        if (m_MenuGridTr.childCount == 0)
        {
            GameObject emptyGo = m_MenuGrid.gameObject;
            // Runs only while the grid has no children: it creates one child per config row,
            // unlocked or not, each fixed at its slot.
            for (int i = 0; i < m_MenuDataList.Count; i++)
            {
                GameObject newMenuItemObj = NGUITools.AddChild(emptyGo, m_MenuItemObj);

                newMenuItemObj.transform.localPosition = GetMenuPos(i);
            }
        }

        //改变菜单状态
        List<FB_BottomRightMenu> lstMenu = new List<FB_BottomRightMenu>();
        byte[] bFunctionOpen = GameManager.gameManager.PlayerDataPool.FunctionOpen;

        for (int i = 0; i < m_MenuDataList.Count; i++)
        {
            FB_BottomRightMenu menuInfo = m_MenuDataList[i];
            // 在任务功能列表中显示的
            if (BitOperator.GetBitFlag(bFunctionOpen, menuInfo.FunctionBaseID) || menuInfo.FunctionBaseID == -1)
            {
                if (menuInfo.ID == 15)
                {
                    lstMenu.Add(m_MenuDataList[i]);
                }
                else
                {
                    lstMenu.Add(m_MenuDataList[i]);
                }
            }
        }

        int nChildCount = lstMenu.Count;
        // Children keep fixed slots, so unlocked entries fill the first slots in SortId order and
        // the rest are hidden; for example, 8 unlocked of 12 leaves children 0 to 7 active.
        for (int i = 0; i < m_MenuGridTr.childCount; i++)
        {
            GameObject itemGo = m_MenuGridTr.GetChild(i).gameObject;
            if (i < nChildCount)
            {
                // i / 6 is integer division done before the float cast, so CeilToInt never rounds
                // up: i = 7 gives 1.
                int nColIndex = Mathf.CeilToInt((float)(i / 6));
                itemGo.SetActive(true);
                FunctionMenuItem item = CheckAndAddComp<FunctionMenuItem>(itemGo);
                item.InitItem(lstMenu[i], i, nColIndex);
            }
            else
            {
                itemGo.SetActive(false);
            }
        }
    }

    private Vector3 SetBgPosition(Vector3 bgPosi)
    {
        // Gives the centre of the grid: x is the midpoint of 0 and -330 (-165), y the midpoint of
        // 0 and -380 (-190); every component is overwritten.
        bgPosi.x = (m_MenuPosArr[0, 5].x - m_MenuPosArr[0, 0].x) / 2f + m_MenuPosArr[0, 0].x;
        bgPosi.y = (m_MenuPosArr[0, 0].y - m_MenuPosArr[5, 0].y) / 2f + m_MenuPosArr[5, 0].y;
        bgPosi.z = m_MenuPosArr[0, 0].z;
        return bgPosi;
    }

    private Vector3 SetCutOffLinePosition(Vector3 cutoffLinePosi, List<Vector3> eachLineItemsList, int i)
    {
        cutoffLinePosi.x = -75f;
        // Places the line midway below row i: y = -76*i - 38, so i = 1 gives -114. z comes from
        // the first element of the passed list, which must be non-empty, and i must be 0 to 5.
        cutoffLinePosi.y = m_MenuPosArr[i, 0].y - (m_MenuPosArr[0, 0].y - m_MenuPosArr[1, 0].y) / 2f;
        cutoffLinePosi.z = eachLineItemsList[0].z;
        return cutoffLinePosi;
    }

    public void HideMenu()
    {
        // The same tween serves both directions, so its duration is set before each play: 0.35 s
        // to hide, 0.1 s to show.
        m_MenuTp.duration = 0.35f;
        m_MenuTp.PlayForward();
        m_MenuTa.PlayForward();
        m_bIsClose = true;
    }

    public void ShowMenu()
    {
        m_MenuTp.duration = 0.1f;
        m_MenuTp.PlayReverse();
        for (int i = 0; i < m_MenuGridTr.childCount; i++)
        {
            GameObject itemGo = m_MenuGridTr.GetChild(i).gameObject;
            // Only visible items replay their show tween.
            if (itemGo.activeSelf)
            {
                FunctionMenuItem item = CheckAndAddComp<FunctionMenuItem>(itemGo);
                item.PlayShowTween();
            }
        }
        m_MenuTa.PlayReverse();

        m_bIsClose = false;
    }
}
