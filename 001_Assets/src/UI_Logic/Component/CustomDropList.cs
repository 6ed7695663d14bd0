/*
 * Shows a toggleable drop-down list of strings under a button whose label holds the current
 * selection. Init must run first: it resets the items and sets the initial selection. Items are
 * then added, and a button click opens or closes the list. Opening reuses or adds grid rows to
 * match the item count. Picking a row copies its text to the button label, reports the text and
 * index, and closes the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CustomDropList : ComponentBase
{
    public GameObject m_dropListContainer;
    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public GameObject m_prfbGridItem;
    public GameObject m_arrow;
    public UILabel m_btnLabel;
    public delegate void OnCloseUICallBack();
    public delegate void OnItemClick(string selectionName, int selectionIndex);
    public GameObject m_mask;
    private OnCloseUICallBack m_onCloseCallBack;
    private OnItemClick m_onItemClick;
    /// <summary>
    /// True while the list is closed, so ButtonOnClick opens it; otherwise the click closes it.
    /// </summary>
    private bool m_isDown;
    private string m_lastSelection;
    private bool m_inited;
    private List<string> m_listItem = new List<string>();

    public GameObject itemRoot01;

    public override void Awake()
    {
        if(itemRoot01 == null)
        {
            // ShowUI passes this node when creating or hiding rows, so one is made when none is
            // assigned.
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public void SetSelection(string name)
    {
        // Keeps the label's previous text before overwriting it; GetLastSelection returns that
        // value.
        m_lastSelection = m_btnLabel.text;
        UIManager.SetLabel(m_btnLabel, name);
    }

    public string GetLastSelection()
    {
        return m_lastSelection; 
    }

    public string GetSelection()
    {
        return m_btnLabel.text; 
    }

    public void Init(string selection, OnItemClick onItemClick, OnCloseUICallBack onClose = null)
    {
        m_inited = true;
        m_isDown = true;
        m_mask.SetActive(false);
        m_dropListContainer.SetActive(false);
        m_onCloseCallBack = onClose;
        m_onItemClick = onItemClick;
        // Clearing here means any items added before Init are discarded.
        if (m_listItem == null)
        {
            m_listItem = new List<string>();
        }
        else
        {
            m_listItem.Clear();
        }
        SetSelection(selection);
    }

    public void AddItem(string itemName)
    {
        m_listItem.Add(itemName);
    }

    public void AddRangeItems(List<string> itemNames)
    {
        m_listItem.AddRange(itemNames);
    }

    public void ClearItems()
    {
        m_listItem.Clear();
    }

    private void ShowUI()
    {
        // On either error the list stays closed, so the next button click tries again.
        if (!m_inited)
        {
            LogModule.ErrorLog("CustomDropList please init first");
        }
        else if (m_listItem == null || m_listItem.Count == 0)
        {
            LogModule.ErrorLog("CustomDropList no item, please AddItem first");
        }
        else
        {
            m_isDown = false;
            m_dropListContainer.SetActive(true);
            // Matches rows to items. With 5 items and 3 rows, count is 2 and two rows are added.
            // With 2 items and 3 rows, count is -1 and the surplus is handed to HideChildren.
            int count = m_listItem.Count - m_grid.transform.childCount;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    GameObject tempGo = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbGridItem);
                    UIEventListener.Get(tempGo).onClick = OnListItemClick;
                }
            }
            else if (count < 0)
            {
                NGUITools.HideChildren(m_grid, itemRoot01, m_listItem.Count);
            }
            for (int i = 0; i < m_listItem.Count; i++)
            {
                GameObject go = m_grid.GetChild(i).gameObject;
                go.SetActive(true);
                // Rows are named by index, but clicks read the label text rather than the name.
                go.name = i.ToString();
                UILabel label = go.transform.Find("Label").GetComponent<UILabel>();
                label.text = m_listItem[i];
                UIEventListener.Get(go).onClick = OnListItemClick;
            }
            m_mask.SetActive(true);
            m_grid.RepositionNow = true;
            m_scrollView.ResetPosition();
        }

    }

    public int GetSelectionIndex()
    {
        // Looks up by text, so duplicate items yield the first match's index, and text not in the
        // list gives -1.
        return m_listItem.IndexOf(m_btnLabel.text);
    }

    public void OnListItemClick(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        string selection = go.transform.Find("Label").GetComponent<UILabel>().text;
        SetSelection(selection);
        int selectionIndex = GetSelectionIndex();
        // Without an item callback the selection still changes, but the list stays open.
        if (m_onItemClick != null)
        {
            m_onItemClick(selection, selectionIndex);
            CloseUI();
        }
    }
    public void MaskOnClick()
    {
        CloseUI();
    }

    private void CloseUI()
    {
        m_isDown = true;
        m_mask.SetActive(false);
        m_dropListContainer.SetActive(false);
        if (m_onCloseCallBack != null)
        {
            m_onCloseCallBack();
        }
    }

    public bool IsOnDropDown()
    {
        return !m_isDown;
    }

    public void ButtonOnClick()
    {
        if (m_isDown)
        {
            ShowUI();
        }
        else
        {
            CloseUI();
        }
    }
}
