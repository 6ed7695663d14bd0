/*
 * Shows the player's mission list in a scrollable grid. Awake binds the widgets, sets up the
 * common title bar and registers for Event_UpdateQiYuanMission. It then builds one
 * QiYuanMissionItem row per entry in MissionListData. When the update event fires, rows are reused
 * by child index, extra rows are added when needed, surplus rows are hidden and the grid is laid
 * out again.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using Module.Log;
using Games.Item;

public class TipQiYuanMission : ComponentBase
{
    UIScrollView m_MissionScrillView;
    UIGrid m_MissionGrid;
    GameObject m_MissionItemObj;


    UICommonTitle m_title;

    XingYunData mXingyunData => GameManager.gameManager.PlayerDataPool.XingyunData;


    void InitInspector()
    {
        List<GameObject> list = this.GetAttrList().m_lstGameObj;
        m_MissionScrillView = list[0].GetComponent<UIScrollView>();
        m_MissionGrid = list[1].GetComponent<UIGrid>();
        m_MissionItemObj = list[2];
        m_title = this.CheckAndAddComp<UICommonTitle>(list[3]);

        // The title bar is tied to this window's UI type and given the currency types it shows.
        m_title.Init((int)EUIType.UI_QIYUAN_MISSIONE,true,false, MONEYTYPE.MoneyType_Bind, MONEYTYPE.zuanShi, MONEYTYPE.zuanShi2, MONEYTYPE.None);
    }

    public override void Awake()
    {
        InitInspector();
        // OnEnable and Start are called directly so that the listener is registered and the list
        // is built as soon as the widgets are bound.
        OnEnable();
        Start();
    }



    void Start()
    {
       
        InitMissinListAfterGet();

    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateQiYuanMission, UpdateMissioList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateQiYuanMission, UpdateMissioList);
    }
    void InitMissinListAfterGet()
    {

        if (mXingyunData.MissionListData != null)
        {
            var data = mXingyunData.MissionListData;

            if (data.Count > 0)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    // Each entry clones the row template as a new child of the grid.
                    GameObject item = NGUITools.AddChild(m_MissionGrid.gameObject, m_MissionItemObj);
                    QiYuanMissionItem cell = this.CheckAndAddComp<QiYuanMissionItem>(item);
                    cell.InitItem(data[i]);
                }
                m_MissionGrid.Reposition();
                // The scroll view is reset only on this first build; updates keep the current
                // scroll position.
                m_MissionScrillView.ResetPosition();
            }
        }
    }

    void UpdateMissioList()
    {
        if (mXingyunData.MissionListData != null)
        {
            var data = mXingyunData.MissionListData;

            if (data.Count > 0)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    
                    // Reuses the grid child at the same index when one exists, otherwise adds a
                    // new one, so row i always shows entry i.
                    var Item = i < m_MissionGrid.transform.childCount ? m_MissionGrid.transform.GetChild(i).gameObject : NGUITools.AddChild(m_MissionGrid.gameObject, m_MissionItemObj);
                    if (Item != null)
                    {
                        Item.SetActive(true);
                        QiYuanMissionItem cell = this.CheckAndAddComp<QiYuanMissionItem>(Item);
                        cell.InitItem(data[i]);
                    }
                    
                }
            }
            // Leftover rows are hidden rather than destroyed so later updates can reuse them; an
            // empty list hides every row.
            for (int i = data.Count; i < m_MissionGrid.transform.childCount; i++)
            {
                m_MissionGrid.transform.GetChild(i).gameObject.SetActive(false);
            }
            m_MissionGrid.Reposition();
        }
    }

}
