/*
 * Shows one task row of a staged VIP reward list. Init takes a FB_VipHaoLi row, a 1-based stage
 * index and a task index, draws the reward item, and reads the task's Status from
 * PlayerDataPool.VipHaoliData to set the red point, finish mark and progress text. Clicking a
 * status-0 task opens the UI listed for it, and clicking a status-1 task sends CG_VipHaoli_Ask
 * with Action 2.
 */
using Games.GlobeDefine;
using Games.Item;
using Shark;
using UnityEngine;

public class VIPTaskItem : ComponentBase
{
    public GameObject m_Item;
    public GameObject m_RedPoint;
    public GameObject m_Finish;
    public UILabel m_TaskName;
    public UILabel m_TaskProgress;
    public UILabel m_TaskDesc;
    private FB_VipHaoLi m_TabVipHaoLiData;
    private int m_StageIndex;
    private int m_TaskIndex;
    void InitInspector()
    {
        var attr = this.GetAttrList();
        m_Item = attr.m_lstGameObj[0];
        m_RedPoint = attr.m_lstGameObj[1];
        m_Finish = attr.m_lstGameObj[2];
        m_TaskName = attr.m_lstLabel[0];
        m_TaskProgress = attr.m_lstLabel[1];
        m_TaskDesc = attr.m_lstLabel[2];
        // The listener is on the row's own game object, so a tap anywhere on the row reaches
        // OnClick.
        UIEventListener.Get(gameObject).onClick = OnClick;
    }
    //显示前端处理
    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    public override void OnEnable()
    {
    }
    public void Init(FB_VipHaoLi vTab, int stageIndex, int taskIndex)
    {
        m_TabVipHaoLiData = vTab;
        m_StageIndex = stageIndex;
        m_TaskIndex = taskIndex;
        CItem itemData = new CItem();
        itemData.ItemId = m_TabVipHaoLiData.GetRewardIDList(taskIndex);
        itemData.ItemCount = m_TabVipHaoLiData.GetRewardNumberList(taskIndex);
        var uiItem = CheckAndAddComp<UIItemCtrl>(m_Item);
        uiItem.ChangeItem(itemData, Utils.GetBitNumOfItemShowTypeList(17003));
        uiItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        // stageIndex is 1-based, hence the -1; OnClick repeats the same Data/TaskList lookup with
        // the stored indices.
        SMDVipHaoliTaskUnit taskData = GameManager.gameManager.PlayerDataPool.VipHaoliData.Data[m_StageIndex - 1].TaskList[m_TaskIndex];
        m_RedPoint.SetActive(taskData.Status == 1);
        m_Finish.SetActive(taskData.Status == 2);
        // Task names are consecutive dictionary entries starting at 1662013, one per task index.
        m_TaskName.text = StrDictionary.GetClientDictionaryString(1662013 + taskIndex);
        m_TaskDesc.text = m_TabVipHaoLiData.GetTaskList(m_TaskIndex);
        // Status 0 shows a red "(0/1)"; any other status shows "(1/1)" in the parsed green.
        m_TaskProgress.text = taskData.Status == 0 ? "(0/1)" : "(1/1)";
        Color color;
        ColorUtility.TryParseHtmlString("#22BC74", out color);
        m_TaskProgress.color = taskData.Status == 0 ? Color.red : color;
    }

    void OnClick(GameObject go)
    {
        var vipData = GameManager.gameManager.PlayerDataPool.VipHaoliData;
        if (vipData.Data[m_StageIndex - 1].TaskList[m_TaskIndex].Status == 0)//未完成
        {
            int uiId = m_TabVipHaoLiData.GetUiInfoIdList(m_TaskIndex);
            int param = m_TabVipHaoLiData.GetParamIdList(m_TaskIndex);
            if (uiId > 0)
            {
                // A param of -1 caches nothing for the target UI, but the show callback still
                // fires Event_OnDiamondTabSelect with that param.
                if (param > -1)
                    UIManager.AddCacheUIInfoToUI(uiId, param);
                UIManager.ShowUI(uiId, (bSyncc, vParams) =>
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, param);
                });
            }
        }
        else if (vipData.Data[m_StageIndex - 1].TaskList[m_TaskIndex].Status == 1)//完成
        {
            CG_VipHaoli_Ask ask = new CG_VipHaoli_Ask();
            ask.Action = 2;
            ask.Param = m_TaskIndex;
            NetworkSystem.Instance.SendMessage(ask);
        }
    }
}
