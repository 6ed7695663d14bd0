/*
 * Lists every lucky-roll daily mission as a LuckyRollActivityInfo row. Awake wires the close
 * button, then fills the grid. Rows are reused by index through UITool.GetOrCreateGo. The extra
 * count goes to UITool.SetChildActiveFalse before the scroll view and grid are reset.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;


[UIElement(652, "Prefab_Lua/Activity/LuckyRollNew/Prefab/Prefab_RandomNeBottom")]
public class LuckyRollActivityTip : ComponentBase
{
    private UIScrollView m_ScrollView;

    private UIGrid m_Grid;

    private GameObject m_Info;

    public override void Awake()
    {
        InitInspector();
        OnInitData();
        OnEnable();
    }

    public override void OnEnable()
    {
    }

    public override void OnDisable()
    {
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> lstGameObj = attrList.m_lstGameObj;
        m_ScrollView = lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = lstGameObj[1].GetComponent<UIGrid>();
        m_Info = lstGameObj[2];
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCloseBtn));
    }

    private void OnInitData()
    {
        int shownCount = 0;
        GameObject go;
        // Rows follow the provider dictionary's enumeration order, and null values are skipped
        // without using an index.
        foreach (FB_LuckyRollDailyMissions value in FB_LuckyRollDailyMissionsProvider.Instance.GetData().Values)
        {
            if (value != null)
            {
                go = UITool.GetOrCreateGo(shownCount, m_Grid.transform, m_Info);
                CheckAndAddComp<LuckyRollActivityInfo>(go, true, null).OnInitData(value);
                shownCount++;
            }
        }
        UITool.SetChildActiveFalse(shownCount, m_Grid.transform);
        m_ScrollView.ResetPosition();
        m_Grid.Reposition();
    }

    private void OnClickCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // The close button closes UI 651 rather than this class's own id, 652.
        UIManager.CloseUI(651);
    }
}
