/*
 * Fills one group of the bag quick-setup list: a title plus one toggle button per entry. InitData
 * reuses or adds grid children and names each after its entry Id, and later handlers parse that
 * name back. Selection is not stored here: each check mark is read from the TempSelectIdList of
 * the BagSetUpUILogic on the parent object given to InitData, and clicks report changes through
 * Event_UpdateBagSetUpTempList. When Event_ClearBagSetUpTempList fires, every row re-reads its
 * state.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

//背包设置（背包快捷设置）表

public class BagSetUpTableInfo : ComponentBase
{
    private UIGrid m_Grid;
    private Transform m_GridTr;
    private GameObject m_Info;

    private UILabel m_Title;
    private GameObject m_ParentUI;

    public override void Awake()
    {
        // References are resolved before the event is registered because the clear handler walks
        // m_GridTr.
        InitVarable();
        InitSpector();
        OnEnable();
    }

    //=========================================================

    /// <summary>
    /// 初始化成员变量
    /// </summary>
    private void InitVarable()
    {
    }

    /// <summary>
    /// 初始化引用组件
    /// </summary>
    private void InitSpector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> tempList = attrList.m_lstGameObj;
        m_Grid = tempList[0].GetComponent<UIGrid>();
        m_GridTr = m_Grid.transform;
        m_Info = tempList[1];

        m_Title = attrList.m_lstLabel[0];
    }

    //=========================================================

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearBagSetUpTempList, UpdateClearItemState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearBagSetUpTempList, UpdateClearItemState);
    }

    //=========================================================

    public void InitData(List<FB_AutoBindBase> vList, GameObject vParentUI)
    {
        // The parent is stored even for an empty list, so selection lookups still work, while an
        // empty or null list leaves existing rows and the title as they were.
        m_ParentUI = vParentUI;
        if (vList == null || vList.Count <= 0)
        {
            return;
        }
        GameObject go;
        int id = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            // Children are reused before new ones are cloned from m_Info; with 3 entries and 5
            // existing children, children 0 to 2 are refilled and 3 to 4 are hidden by the loop
            // below.
            if (id < m_GridTr.childCount)
            {
                go = m_GridTr.GetChild(i).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_Grid.gameObject, m_Info, false);
            }
            go.SetActive(true);
            // The Id in the name is what UpdateSelectState and OnSelectCLickBtn parse back.
            go.name = vList[i].Id.ToString();
            Transform trans = go.transform.Find("ItemBtn");
            if (trans != null)
            {
                UIEventListener.Get(trans.gameObject).onClick = OnSelectCLickBtn;
            }
            trans = go.transform.Find("ItemBtn/Label");
            if (trans != null)
            {
                UIManager.SetLabel(trans.GetComponent<UILabel>(), vList[i].Name);
            }
            UpdateSelectState(go);
            id++;
        }

        for (int i = id; i < m_GridTr.childCount; i++)
        {
            Transform trans = m_GridTr.GetChild(i);
            if (trans != null)
            {
                trans.gameObject.SetActive(false);
            }
        }

        m_Grid.Reposition();
        // The title is taken from the first entry only.
        UIManager.SetLabel(m_Title, vList[0].TypeName);
    }

    private void UpdateSelectState(GameObject itemObj)
    {
        int selectId = -1;
        // Rows whose name is not a number are left untouched.
        if (int.TryParse(itemObj.name, out selectId))
        {
            Transform selectTr = itemObj.transform.Find("ItemBtn/Select");
            if (selectTr != null)
            {
                bool b = IsHaveSelected(selectId);
                selectTr.gameObject.SetActive(b);
            }
        }
    }

    private void UpdateClearItemState()
    {
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            Transform trans = m_GridTr.GetChild(i);
            if (trans == null)
            {
                continue;
            }
            UpdateSelectState(trans.gameObject);
        }
    }

    private bool IsHaveSelected(int id)
    {
        BagSetUpUILogic tempLogic = CheckAndAddComp<BagSetUpUILogic>(m_ParentUI);
        if (tempLogic.TempSelectIdList.Contains(id))
        {
            return true;
        }
        return false;
    }

    //=========================================================

    private void OnSelectCLickBtn(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        int selectId = -1;
        // go is the ItemBtn child, so the Id is read from its parent row's name, and the check
        // mark is flipped here directly instead of waiting for the parent to update its list.
        if (int.TryParse(go.transform.parent.name, out selectId))
        {
            bool isSelected = IsHaveSelected(selectId);
            CEventManager.Instance.FireEvent<int, bool>(EEventType.Event_UpdateBagSetUpTempList, selectId, !isSelected);
            Transform trans = go.transform.Find("Select");
            if (trans != null)
            {
                trans.gameObject.SetActive(!isSelected);
            }
        }
    }
}
