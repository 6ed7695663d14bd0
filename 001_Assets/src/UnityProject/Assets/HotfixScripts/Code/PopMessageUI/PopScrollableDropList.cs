/*
 * Shows a scrollable popup list of strings. Clicking an entry calls the caller's callback and then
 * closes the list. ShowUI stores the callbacks and recycles the grid's children through
 * itemRoot01. When the list is longer than the current child count, it adds children, then names,
 * labels and rewires every child, and repositions the grid. CloseUI either hides the object at
 * once or plays the shared close animation, depending on the mode chosen in ShowUI, and then calls
 * the close callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopScrollableDropList:ComponentBase
{
    UISprite m_bgSprite;
    UIScrollView m_scrollView;
    UIGrid m_grid;
    GameObject m_prfbGridItem;
    GameObject itemRoot01;

    bool m_isUpdatedPosit = false;
    List<string> m_listItem;
    OnCloseUICallBack m_onCloseCallBack;
    UIEventListener.VoidDelegate m_onItemClick;
    bool m_bIsDirectShow;
    
    public override void Awake()
    {
        SetAttributes();
        // Children already present in the grid at load time also route their clicks through
        // OnListItemClick.
        for (int i=0;i< m_grid.transform.childCount;i++)
        {
            UIEventListener.Get(m_grid.GetChild(i).gameObject).onClick = OnListItemClick;
        }
    }

    private void SetAttributes()
    {
        m_isUpdatedPosit = false;
        AttributeList _AttributeList = GetAttrList();

        m_bgSprite = _AttributeList.m_lstGameObj[0].GetComponent<UISprite>();
        m_scrollView = _AttributeList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_grid = _AttributeList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_prfbGridItem = _AttributeList.m_lstGameObj[3];
        _AttributeList.m_lstGameObj[4].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseUI));

        if (itemRoot01 == null)
        {
            // Extra node under this object, passed with the grid to NGUITools.HideChildren and
            // NGUITools.GetChild when children are recycled.
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    /// <summary>
    /// isDirectShow controls both opening and closing. With true, the object is activated here and
    /// simply deactivated on close; with false, activation is left to the caller and closing
    /// animates.
    /// </summary>
    public void ShowUI(List<string> DropListItems, UIEventListener.VoidDelegate onItemClick, OnCloseUICallBack onClose, bool isDirectShow = true)
    {
        m_onCloseCallBack = onClose;
        m_onItemClick = onItemClick;
        m_bIsDirectShow = isDirectShow;
        if (isDirectShow)
        {
            gameObject.SetActive(true);
        }
        m_listItem = DropListItems;
       

        // 回收
        NGUITools.HideChildren(m_grid, itemRoot01, 0);

        // Example: 5 strings and 3 existing children give difference 2. Two children are fetched,
        // then all five are activated, named "0" to "4" and labelled.
        int difference = m_listItem.Count - m_grid.transform.childCount;
        bool bNeedRepositionGrid = difference != 0;

        if (difference > 0)
        {
            for (int i = 0; i < difference; i++) //如果不够，补充
            {
                GameObject childNode = NGUITools.GetChild(m_grid, itemRoot01, m_prfbGridItem);
                UIEventListener.Get(childNode).onClick = onItemClick;
            }

            for (int i = 0; i < m_grid.transform.childCount; i++)
            {
                GameObject go = m_grid.GetChild(i).gameObject;
                go.SetActive(true);
                go.name = i.ToString();
                // Each item prefab must have a direct child named "Label" that carries a UILabel.
                go.transform.Find("Label").GetComponent<UILabel>().text = m_listItem[i];
                // Replaces the listener set when the child was fetched, so clicks go through
                // OnListItemClick, which forwards to the stored callback.
                UIEventListener.Get(go).onClick = OnListItemClick;
            }
        }
        // The grid and scroll view are reset only when the child count differed from the list
        // length.
        if (bNeedRepositionGrid)
        {
            m_grid.RepositionNow = true;
            m_scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Without a stored item callback a click does nothing, and the list stays open.
    /// </summary>
    public void OnListItemClick(GameObject go)
    {
        if (m_onItemClick != null)
        {
            m_onItemClick(go);
            CloseUI();
        }

    }

    void OnCloseFinished()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    public void CloseUI()
    {
        // In both modes the close callback runs immediately, before any close animation has
        // finished. In animated mode the object is deactivated later by OnCloseFinished.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (m_bIsDirectShow)
        {
            gameObject.SetActive(false);
        }
        else
        {
            UIAnimationUtil.CommonCloseUI(gameObject, OnCloseFinished, null, false);
        }

        if (m_onCloseCallBack != null)
        {
            m_onCloseCallBack();
        }
    }

    /// <summary>
    /// Visible means the object is active itself, regardless of its parents.
    /// </summary>
    public bool IsOnShow()
    {
        return gameObject.activeSelf;
    }

    

    public delegate void OnCloseUICallBack();
}
