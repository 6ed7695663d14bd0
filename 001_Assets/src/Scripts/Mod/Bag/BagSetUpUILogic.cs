/*
 * Runs the bag quick-setup window: every FB_AutoBindBase entry is grouped by Class into a left
 * list of class buttons, and choosing a class groups its entries by Type into right-hand rows, one
 * BagSetUpTableInfo per type. The pending selection lives in m_TempSelectIdList, seeded from
 * PlayerDataPool.BagSetUpData on wake, edited by the rows through Event_UpdateBagSetUpTempList,
 * and emptied by the default button. Nothing is sent until the close button posts the whole list
 * in a CG_ChangeAutoBindData_Ask and closes the window.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

//背包设置（背包快捷设置）

public class BagSetUpUILogic : ComponentBase
{
    private UICommonTitle m_title;

    private UIScrollView m_LeftScrollView;
    private UIGrid m_LeftGrid;
    private Transform m_LeftGridTr;
    private GameObject m_ClassInfo;

    private UIScrollView m_RightScrollView;
    private UITable m_RightTable;
    private Transform m_RightTableTr;
    private GameObject m_RightInfo;

    /// <summary>
    /// Starts at -1 so the first class click is not taken for a repeat and skipped, as long as no
    /// Class value is -1.
    /// </summary>
    private int m_CurClass;

    private Dictionary<int, List<FB_AutoBindBase>> m_ClassDataDic;
    private Dictionary<int, List<FB_AutoBindBase>> m_TypeDataDic;


    private List<int> m_TempSelectIdList;
    /// <summary>
    /// Creates the list on first read, so a row that asks before InitVarable has run gets an empty
    /// list instead of null.
    /// </summary>
    public List<int> TempSelectIdList 
    { 
        get
        {
            if (m_TempSelectIdList == null)
            {
                m_TempSelectIdList = new List<int>();
            }
            return m_TempSelectIdList;
        }
    }

    private PlayerData PlayerDataPool { get { return GameManager.gameManager.PlayerDataPool; } }

    //=========================================================

    public override void Awake()
    {
        // Order matters: the dictionaries and list must exist and the components be found before
        // InitLeft fills them and selects the first class.
        InitVarable();
        InitSpector();
        InitLeft();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_UpdateBagSetUpTempList, UpdateTempSelectIdList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_UpdateBagSetUpTempList, UpdateTempSelectIdList);
    }

    //=========================================================

    /// <summary>
    /// 初始化成员变量
    /// </summary>
    private void InitVarable()
    {
        m_CurClass = -1;
        m_ClassDataDic = new Dictionary<int, List<FB_AutoBindBase>>();
        m_TypeDataDic = new Dictionary<int, List<FB_AutoBindBase>>();
        m_TempSelectIdList = new List<int>();
    }

    /// <summary>
    /// 初始化引用组件
    /// </summary>
    private void InitSpector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> tempList = attrList.m_lstGameObj;
        m_title = CheckAndAddComp<UICommonTitle>(tempList[0]);

        m_LeftScrollView = tempList[1].GetComponent<UIScrollView>();
        m_LeftGrid = tempList[2].GetComponent<UIGrid>();
        m_LeftGridTr = m_LeftGrid.transform;
        m_ClassInfo = tempList[3];

        m_RightScrollView = tempList[4].GetComponent<UIScrollView>();
        m_RightTable = tempList[5].GetComponent<UITable>();
        m_RightTableTr = m_RightTable.transform;
        m_RightInfo = tempList[6];

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickDefaultBtn));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickCloseBtn));
    }

    //=========================================================

    /// <summary>
    /// 初始化左侧类
    /// </summary>
    private void InitLeft()
    {
        m_TempSelectIdList.Clear();
        // The working copy starts from the saved setting, so edits stay pending until close.
        m_TempSelectIdList.AddRange(PlayerDataPool.BagSetUpData);

        Dictionary<int, FB_AutoBindBase>.Enumerator enumerator = FB_AutoBindBaseProvider.Instance.GetData().GetEnumerator();
        while (enumerator.MoveNext())
        {
            // Entries are bucketed by Class in the provider's enumeration order, e.g. entries a,
            // b, c with Class 1, 2, 1 give {1: [a, c], 2: [b]}.
            int key = enumerator.Current.Value.Class;
            if (!m_ClassDataDic.ContainsKey(key))
            {
                m_ClassDataDic[key] = new List<FB_AutoBindBase>();
            }
            m_ClassDataDic[key].Add(enumerator.Current.Value);
        }
        enumerator.Dispose();

        Dictionary<int, List<FB_AutoBindBase>>.Enumerator classEnumerator = m_ClassDataDic.GetEnumerator();
        int index = 0;
        while (classEnumerator.MoveNext())
        {
            if (classEnumerator.Current.Value == null)
            {
                continue;
            }
            // Only the first entry of a class supplies the button's name and label, and index
            // counts only non-empty classes, so buttons stay contiguous.
            if (classEnumerator.Current.Value.Count > 0)
            {
                InitLeftClassInfo(classEnumerator.Current.Value[0], index);
                index++;
            }
        }
        classEnumerator.Dispose();

        m_LeftGrid.Reposition();
        m_LeftScrollView.ResetPosition();

        // Clicking the first button highlights it and builds the right panel; with no classes the
        // right side stays empty.
        if (m_LeftGridTr.childCount > 0)
        {
            Transform trans = m_LeftGridTr.GetChild(0);
            if (trans != null)
            {
                OnClickClassItem(trans.gameObject);
            }
        }
    }

    private void InitLeftClassInfo(FB_AutoBindBase vData, int count)
    {
        if (vData == null)
        {
            return;
        }
        GameObject go;
        // Existing children are reused by position before a new one is cloned from m_ClassInfo.
        if (count < m_LeftGridTr.childCount)
        {
            go = m_LeftGridTr.GetChild(count).gameObject;
        }
        else
        {
            go = NGUITools.AddChild(m_LeftGrid.gameObject, m_ClassInfo, false);
        }
        go.SetActive(true);
        // The Class id in the name is what OnClickClassItem and UpdateLeftClassInfoState parse
        // back.
        go.name = vData.Class.ToString();
        Transform trans = go.transform.Find("Label");
        if (trans != null)
        {
            UIManager.SetLabel(trans.GetComponent<UILabel>(), vData.ClassName);
        }
        // Both the normal and the highlighted label get the name, and the highlight starts hidden
        // until UpdateLeftClassInfoState turns it on for m_CurClass.
        trans = go.transform.Find("Select/Label");
        if (trans != null)
        {
            UIManager.SetLabel(trans.GetComponent<UILabel>(), vData.ClassName);
        }
        trans = go.transform.Find("Select");
        if (trans != null)
        {
            trans.gameObject.SetActive(false);
        }
        UIEventListener.Get(go).onClick = OnClickClassItem;
    }

    private void UpdateLeftClassInfoState()
    {
        for (int i = 0; i < m_LeftGridTr.childCount; i++)
        {
            Transform trans = m_LeftGridTr.GetChild(i);
            if (trans == null)
            {
                continue;
            }
            Transform selectTr = trans.Find("Select");
            if (selectTr == null)
            {
                continue;
            }
            int classId = 0;
            if (int.TryParse(trans.name, out classId))
            {
                // Only the button named after m_CurClass shows its highlight; the others are
                // switched off.
                selectTr.gameObject.SetActive(classId == m_CurClass);
            }
        }
    }

    //=========================================================

    /// <summary>
    /// 初始化右侧表
    /// </summary>
    private void InitRightPanel()
    {
        if (!m_ClassDataDic.ContainsKey(m_CurClass))
        {
            return;
        }
        // The type grouping is rebuilt from scratch for each class, e.g. entries of Type 2, 2, 5
        // give two rows named 2 and 5, the first holding two entries.
        m_TypeDataDic.Clear();
        List<FB_AutoBindBase> classDataList = m_ClassDataDic[m_CurClass];
        if (classDataList == null)
        {
            return;
        }
        for (int i = 0; i < classDataList.Count; i++)
        {
            int key = classDataList[i].Type;
            if (!m_TypeDataDic.ContainsKey(key))
            {
                m_TypeDataDic.Add(key, new List<FB_AutoBindBase> { classDataList[i] });
            }
            else
            {
                m_TypeDataDic[key].Add(classDataList[i]);
            }
        }

        int count = 0;
        Dictionary<int, List<FB_AutoBindBase>>.Enumerator enumerator = m_TypeDataDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            GameObject go;
            if (count < m_RightTableTr.childCount)
            {
                go = m_RightTableTr.GetChild(count).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(m_RightTable.gameObject, m_RightInfo, false);
            }
            go.SetActive(true);
            go.name = enumerator.Current.Key.ToString();
            // Passing this object lets each row find this component and read TempSelectIdList for
            // its check marks.
            CheckAndAddComp<BagSetUpTableInfo>(go).InitData(enumerator.Current.Value, this.gameObject);
            count++;
        }

        // Rows left over from a class with more types are hidden, not destroyed, so they can be
        // reused.
        for (int i = count; i < m_RightTableTr.childCount; i++)
        {
            Transform trans = m_RightTableTr.GetChild(i);
            if (trans != null)
            {
                trans.gameObject.SetActive(false);
            }
        }

        m_RightTable.Reposition();
        m_RightScrollView.ResetPosition();
    }

    private void UpdateTempSelectIdList(int id, bool isSelect)
    {
        // The list behaves as a set: a repeated select adds nothing and deselecting an absent id
        // does nothing.
        if (isSelect)
        {
            if (!m_TempSelectIdList.Contains(id))
            {
                m_TempSelectIdList.Add(id);
            }
        }
        else
        {
            if (m_TempSelectIdList.Contains(id))
            {
                m_TempSelectIdList.Remove(id);
            }
        }
    }

    //=========================================================

    private void OnClickClassItem(GameObject go)
    {
        int classId = 0;
        if (int.TryParse(go.name, out classId))
        {
            // Clicking the current class again does nothing, so the right panel is not rebuilt.
            if (m_CurClass == classId)
            {
                return;
            }

            m_CurClass = classId;
            UpdateLeftClassInfoState();
            InitRightPanel();
        }
    }

    private void OnClickDefaultBtn()
    {
        // Clears only the pending list; the event makes each active row re-read and hide its check
        // mark, and the saved setting changes only when the window closes.
        m_TempSelectIdList.Clear();
        CEventManager.Instance.FireEvent(EEventType.Event_ClearBagSetUpTempList);
    }

    private void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        CG_ChangeAutoBindData_Ask msg = new CG_ChangeAutoBindData_Ask();
        // The full pending list is sent, even when empty, and the window closes right after
        // sending.
        msg.ItemIds.AddRange(m_TempSelectIdList);
        NetworkSystem.Instance.SendMessage(msg);

        UIManager.CloseUI(623);
    }
}
