/*
 * Hides children of an NGUI scroll view's content that drift more than one itemSize beyond the
 * panel's clip area and shows them again when they return; children are toggled, never moved.
 * Awake reads the scroll view and content parent from the attribute list, caches the panel and
 * scroll axis, hooks the panel's onClipMove to OnMove, and runs an initial ResetPosition. Each
 * clip move calls WrapContent, which tests every child's centre against the panel edges in content
 * space. A non-empty Contain limits all of this to children whose names include it.
 */
using UnityEngine;

public class WrapScrollViewContent : ComponentBase
{
    public UIScrollView ScrollView;
    public Transform ChildListParent;

    /// <summary>
    /// The drag scroll view next to the panel is what's going to be wrapped.
    /// </summary>

    UIScrollView mScroll;
    UIPanel mPanel;
    Transform mTrans;
    bool mHorizontal;

    /// <summary>
    /// Margin added beyond both panel edges before a child is hidden.
    /// </summary>
    public int itemSize = 100;     //item的大小（宽度或高度）
    public string Contain = "";

    /// <summary>
    /// Panel world corners converted into mTrans space; index 0 is bottom-left and 2 top-right in
    /// NGUI's ordering.
    /// </summary>
    Vector3[] corners;

    bool mIsContain = false;

    /// <summary>
    /// InitInspector must come first so CacheScrollView sees ScrollView; if caching fails,
    /// onClipMove is never hooked and Start is skipped.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        if (!CacheScrollView()) return;

        // Wrap all the elements
        if (mPanel != null) mPanel.onClipMove = OnMove;

        if (!string.IsNullOrEmpty(Contain))
        {
            mIsContain = true;
        }
        Start();
    }

    void InitInspector()
    {
        AttributeList list = GetAttrList();

        ScrollView = list.m_lstGameObj[0].GetComponent<UIScrollView>();
        ChildListParent = list.m_lstGameObj[1].transform;
    }

    void Start()
    {
        ResetPosition();
    }

    public void SetContain(string str)
    {
        Contain = str;
        mIsContain = !string.IsNullOrEmpty(Contain);
    }

    /// <summary>
    /// Cache the scroll view and return 'false' if the scroll view is not found.
    /// </summary>

    public bool CacheScrollView()
    {
        // Without a configured content parent, this object's own children are tested.
        mTrans = ChildListParent;
        if (mTrans == null) mTrans = transform;

        mScroll = ScrollView;

        if (mScroll == null)
        {
            mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
            mScroll = mPanel.GetComponent<UIScrollView>();
        }
        else
        {
            mPanel = ScrollView.GetComponent<UIPanel>();
        }
        if (mScroll == null) return false;

        // Only Horizontal and Vertical are supported; any other movement returns false, leaving
        // corners unallocated.
        if (mScroll.movement == UIScrollView.Movement.Horizontal)
        {
            mHorizontal = true;
        }
        else if (mScroll.movement == UIScrollView.Movement.Vertical)
        {
            mHorizontal = false;
        }
        else 
        {
            return false;
        }

        corners = new Vector3[4];

        return true;
    }

    /// <summary>
    /// Callback from the drag scroll view.
    /// </summary>

    public void OnMove(UIPanel UIpanel)
    {
        WrapContent();
    }

    /// <summary>
    /// Wrap all content, repositioning all children as needed.
    /// </summary>
    public void WrapContent()
    {
        // Retries caching if Awake did not set the panel.
        if (mPanel == null)
        {
            CacheScrollView();
        }
        //计算父对象(包括本身）UIWidget 的“四个角的当前位置”
        
        for (int i = 0; i < 4; ++i)
        {
            Vector3 v = mPanel.worldCorners[i];
            v = mTrans.InverseTransformPoint(v);
            corners[i] = v;
        }

        //求拖动位移向量
        Bounds b = mScroll.bounds;
        // The constrain offset for the content bounds is subtracted from both window edges below.
        Vector3 offset = mPanel.CalculateConstrainOffset(b.min, b.max);

        Transform t;
        Vector3 pos;
        UIWidget w;

        if (mHorizontal)
        {
            // Example: corners x -300 and 300, itemSize 100, offset 0 gives the window -400..400;
            // a child centred at 450 is deactivated.
            float extents = itemSize;
            float min = corners[0].x - extents - offset.x;
            float max = corners[2].x + extents - offset.x;

            for (int i = 0; i < mTrans.childCount; ++i)
            {
                t = mTrans.GetChild(i);
                if (!mIsContain || t.name.Contains(Contain))
                {
                    pos = t.localPosition;

                    //因为轴心设置，所以坐标不是中心坐标
                    w = t.GetComponent<UIWidget>();
                    if (w != null)
                    {
                        if (w.pivot == UIWidget.Pivot.Left
                          || w.pivot == UIWidget.Pivot.BottomLeft
                          || w.pivot == UIWidget.Pivot.TopLeft)
                        {
                            // Example: a width-80 child with a left pivot at x 0 has its centre at
                            // 40.
                            pos.x += w.width / 2;
                        }
                        else if (w.pivot == UIWidget.Pivot.Right
                               || w.pivot == UIWidget.Pivot.BottomRight
                               || w.pivot == UIWidget.Pivot.TopRight)
                        {
                            pos.x -= w.width / 2;
                        }
                    }

                    // If the dragged object should be wrapped
                    if (pos.x > max || pos.x < min)
                        NGUITools.SetActive(t.gameObject, false);
                    else
                        NGUITools.SetActive(t.gameObject, true);
                }
            }
        }
        else
        {
            float extents = itemSize;
            float min = corners[0].y - extents - offset.y;
            float max = corners[2].y + extents - offset.y;

            for (int i = 0; i < mTrans.childCount; ++i)
            {
                t = mTrans.GetChild(i);
                if (!mIsContain || t.name.Contains(Contain))
                {
                    pos = t.localPosition;

                    //因为轴心设置，所以坐标不是中心坐标
                    w = t.GetComponent<UIWidget>();
                    if (w != null)
                    {
                        if (w.pivot == UIWidget.Pivot.Bottom
                           || w.pivot == UIWidget.Pivot.BottomLeft
                           || w.pivot == UIWidget.Pivot.BottomRight)
                        {
                            pos.y += w.height / 2;
                        }
                        else if (w.pivot == UIWidget.Pivot.Top
                               || w.pivot == UIWidget.Pivot.TopLeft
                               || w.pivot == UIWidget.Pivot.TopRight)
                        {
                            pos.y -= w.height / 2;
                        }


                    }



                    // If the dragged object should be wrapped
                    if (pos.y > max || pos.y < min)
                        NGUITools.SetActive(t.gameObject, false);
                    else
                        NGUITools.SetActive(t.gameObject, true);
                }
            }
        }


        // Activation changes the content bounds, so the scroll view must recompute them.
        mScroll.InvalidateBounds();
    }

    /// <summary>
    /// Reactivates matching children of this transform, lays them out through any UIGrid or UITable
    /// here, rewinds the scroll view, then hides off-screen ones again. Activation must come first
    /// so Reposition lays out every child.
    /// </summary>
    public void ResetPosition()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject go = transform.GetChild(i).gameObject;
            if (!mIsContain || go.name.Contains(Contain))
            {
                go.SetActive(true);
            }
        }
        UIGrid ugrid = gameObject.GetComponent<UIGrid>();
        if (ugrid != null)
        {
            ugrid.Reposition();
        }
        UITable utabale = gameObject.GetComponent<UITable>();
        if (utabale!=null)
        {
            utabale.Reposition();
        }

        if (mScroll != null)
        {
            mScroll.ResetPosition();
        }
        WrapContent();
    }
}
