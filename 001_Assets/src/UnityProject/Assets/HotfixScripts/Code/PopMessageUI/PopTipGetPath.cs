/*
 * Shows a popup listing the ways to obtain an item. Both Init variants look up an FB_GetPathInfo
 * by id, drop -1 entries from its path id list, and recycle the grid's children. They then add one
 * GetPathItem row per FB_GetPathBase record and re-layout the grid. Init_New also turns on row
 * backgrounds depending on the row count. UpdatePosition places the box beside an anchor point,
 * and CheckToClose closes it on input outside its first child.
 */
using Framework;
using Shark;
using System.Collections.Generic;
using UnityEngine;
using hotfix.FB;

public class PopTipGetPath : ComponentBase
{
    UIScrollView m_PathScrollView;          //ScrollView
    UIGrid m_PathGrid;              //Grid
    GameObject m_GetPathItemObj;        //SinglePathItem
    GameObject m_Row1Bg;
    GameObject m_Row2Bg;

    /// <summary>
    /// Extra node created in Awake and passed with the grid to NGUITools.HideChildren and
    /// NGUITools.GetChild when rows are recycled.
    /// </summary>
    GameObject itemRoot01;

    public override void Awake()
    {
        SetAttributes();
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }
    private void SetAttributes()
    {
        // These paths are fixed; if the hierarchy changes, Find returns null and reading
        // .gameObject throws.
        m_Row1Bg = transform.Find("PopBoxBg/GettingPath/GettingPathList/Row1Bg").gameObject;
        m_Row2Bg = transform.Find("PopBoxBg/GettingPath/GettingPathList/Row2Bg").gameObject;
        AttributeList _AttributeList = GetAttrList();
        m_PathScrollView = _AttributeList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_PathGrid = _AttributeList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_GetPathItemObj = _AttributeList.m_lstGameObj[2];
    }

    public void Init(int nId, int nItemid, Vector3 pos, bool bIsRight)
    {
        // An unknown id returns without touching the existing rows.
        FB_GetPathInfo data = FB_GetPathInfoProvider.Instance.GetDataById(nId);
        if (data == null) return;

        // Builds a list from the generated config accessor and its length, then removes the -1
        // entries.
        List<int> pathInfoIdList = GetPathIdList(FBTools.GetListInt(data.GetGetPathInfoIDList, data.GetPathInfoIDListLength));

        if (pathInfoIdList.Count > 0)
        {
            //先回收
            NGUITools.HideChildren(m_PathGrid, itemRoot01, 0);

            for (int i = 0; i < pathInfoIdList.Count; i++)
            {
                FB_GetPathBase pathBaseData = FB_GetPathBaseProvider.Instance.GetDataById(pathInfoIdList[i]);
                // A missing FB_GetPathBase record exits the whole method. Rows created before it
                // stay, and the grid is not repositioned.
                if (pathBaseData == null) return;
                GameObject childNode = NGUITools.GetChild(m_PathGrid.gameObject, itemRoot01, m_GetPathItemObj);
                GetPathItem pathItem = CheckAndAddComp<GetPathItem>(childNode, true);
                pathItem.InitItem(pathBaseData, nItemid, i, false, false, false);
            }

            m_PathGrid.Reposition();
            m_PathScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Same flow as Init, plus the row backgrounds below. nIitemId defaults to -1 and is passed to
    /// every row as given.
    /// </summary>
    public void Init_New(int nId, int nIitemId = -1)
    {
        FB_GetPathInfo data = FB_GetPathInfoProvider.Instance.GetDataById(nId);
        if (data == null) return;

        List<int> pathInfoIdList = GetPathIdList(FBTools.GetListInt(data.GetGetPathInfoIDList, data.GetPathInfoIDListLength));

        if (pathInfoIdList.Count > 0)
        {
            //先回收
            NGUITools.HideChildren(m_PathGrid, itemRoot01, 0);

            for (int i = 0; i < pathInfoIdList.Count; i++)
            {
                FB_GetPathBase pathBaseData = FB_GetPathBaseProvider.Instance.GetDataById(pathInfoIdList[i]);
                if (pathBaseData == null) return;
                GameObject childNode = NGUITools.GetChild(m_PathGrid.gameObject, itemRoot01, m_GetPathItemObj);
                GetPathItem pathItem = CheckAndAddComp<GetPathItem>(childNode, true);
                pathItem.InitItem(pathBaseData, nIitemId, i, false, false, false);
            }

            m_PathGrid.Reposition();
            m_PathScrollView.ResetPosition();
        }
        // More than three grid children turn on both row backgrounds; otherwise only the first is
        // turned on here.
        if (m_PathGrid.transform.childCount > 3)
        {
            m_Row1Bg.SetActive(true);
            m_Row2Bg.SetActive(true);
        }
        else
        {
            m_Row1Bg.SetActive(true);
        }
    }

    /// <summary>
    /// Example: a background width of 400 moves the anchor 200 to the right when bIsRight is set,
    /// or 200 to the left otherwise.
    /// </summary>
    public void UpdatePosition(Vector3 pos, bool bIsRight)
    {
        float width = transform.GetChild(0).GetComponent<UISprite>().width;
        float height = transform.GetChild(0).GetComponent<UISprite>().height;
        if (bIsRight)
        {
            pos.x += width / 2;
        }
        else
        {
            pos.x -= width / 2;
        }

        UIRoot uiRoot = UIRoot.list[0];
        if (uiRoot == null)
        {
            LogModule.ErrorLog("UIRoot is null !");
        }

        // Same bottom clamp as PopStrMsg: with half height 360 and box height 100, any pos.y below
        // -260 becomes -260.
        float screenHalfHeight = uiRoot.manualHeight / 2;
        if (pos.y + screenHalfHeight < height)
        {
            pos.y = height - screenHalfHeight;
        }
        transform.localPosition = pos;
    }

    /// <summary>
    /// Example: [5, -1, 8, -1] gives [5, 8]. An empty input gives an empty list.
    /// </summary>
    List<int> GetPathIdList(List<int> vDataList)
    {
        List<int> pathInfoIdList = new List<int>();
        for (int i = 0; i < vDataList.Count; i++)
        {
            if (vDataList[i] != -1)
            {
                pathInfoIdList.Add(vDataList[i]);
            }
        }

        return pathInfoIdList;
    }

    /// <summary>
    /// Child 0 must carry a collider for input on it to keep the popup open.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (Input.GetMouseButtonDown(0))
            {
                bool bShouldClose = true;
                Vector3 position = Input.mousePosition;
                Ray ray = UICamera.mainCamera.ScreenPointToRay(position);
                RaycastHit[] hits = Physics.RaycastAll(ray);
                foreach (var hit in hits)
                {
                    if (hit.collider.gameObject == transform.GetChild(0).gameObject)
                    {
                        bShouldClose = false;
                        break;
                    }
                }

                if (bShouldClose == true)
                {
                    ClosePopGetPathUI();
                    return;
                }
            }
        }
        else if (Input.touchCount > 0)
        {
            // Unlike PopStrMsg, the phase is not checked, so any active touch outside child 0,
            // including one held or moving, closes the popup.
            bool bShouldClose = true;
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                Ray ray = UICamera.mainCamera.ScreenPointToRay(touch.position);
                RaycastHit[] hits = Physics.RaycastAll(ray);
                foreach (var hit in hits)
                {
                    if (hit.collider.gameObject == transform.GetChild(0).gameObject)
                    {
                        bShouldClose = false;
                        break;
                    }
                }

                if (bShouldClose == false)
                {
                    break;
                }
            }

            if (bShouldClose == true)
            {
                ClosePopGetPathUI();
                return;
            }
        }
    }

    /// <summary>
    /// Plays the close sound before asking UIManager to close the window.
    /// </summary>
    public void ClosePopGetPathUI()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.CloseUI(157);
    }
}
