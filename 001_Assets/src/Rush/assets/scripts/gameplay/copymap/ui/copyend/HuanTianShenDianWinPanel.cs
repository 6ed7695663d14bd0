/*
 * Builds the HuanTianShenDian end screen from a GC_HuanTianShenDianEnd message. Init writes the
 * elapsed time, fills the grid with one cloned cell per reward, starts an experience count-up and
 * immediately starts the parent's exit countdown. Update steps the experience label on each call
 * until it reaches the total. Both the mask click and the end of the countdown run MaskOnClck,
 * which sends the leave request and closes the parent.
 */
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class HuanTianShenDianWinPanel : CopyEndBasePanel
{
    public UILabel m_TimeLabel;
    public UIGrid m_Grid;
    public UILabel m_ExitTime;
    public GameObject m_ItemCtrl;
    public UILabel m_ExpNum;
    private GameObject itemRoot01;
    private Obj_MainPlayer vMainPlayer => Singleton<ObjManager>.Instance.MainPlayer;

    /// <summary>
    /// m_jingHuaSum is the final experience and m_jingHuaCouter is the value currently shown; the
    /// flag stays on from StartShowJingHuaCount until Update writes the final value.
    /// </summary>
    private long m_jingHuaSum;
    private bool m_bIsOnShowJingHuaCount = false;
    private long m_jingHuaCouter = 0;
    private const int ExpItemId = 150000003;

    public override void Awake()
    {
        SetAttributes();
        // Made only once per instance and reused by every Init as the holder passed to
        // HideChildren and GetChild.
        if (itemRoot01 == null) itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Index order must match the prefab's attribute list: object 0 is the grid, object 1 the cell
    /// template, label 0 the time, label 1 the exit countdown and label 2 the experience.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList list = GetAttrList();
        m_Grid = list.m_lstGameObj[0].GetComponent<UIGrid>();
        m_ItemCtrl = list.m_lstGameObj[1];
        m_TimeLabel = list.m_lstLabel[0];
        m_ExitTime = list.m_lstLabel[1];
        m_ExpNum = list.m_lstLabel[2];
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public override void Init(PveCopyEndUI parent, object vObjMsg)
    {
        // Any other message type makes Init return before m_parent is set, so no countdown starts.
        GC_HuanTianShenDianEnd vMsg = vObjMsg as GC_HuanTianShenDianEnd;
        if (vMsg == null) return;
        m_parent = parent;


        UIManager.SetLabel(m_TimeLabel, UITool.GetTimeStringBySec(vMsg.Time));

        NGUITools.HideChildren(m_Grid, itemRoot01);

        StartShowJingHuaCount(vMsg.Exp);

        // Entry i of ItemNumList is the count for entry i of ItemIdList, so the count list must be
        // at least as long as the id list.
        for (int i = 0; i < vMsg.ItemIdList.Count; i++)
        {
            CItem itemNumInfo = new CItem();
            itemNumInfo.ItemId = vMsg.ItemIdList[i];

            GameObject newChild = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemCtrl);
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(newChild);
            itemCtrl.ChangeItem(itemNumInfo);
            newChild.SetActive(true);

            // Requires the template to contain a NumLabel child that has a UILabel.
            newChild.transform.Find("NumLabel").GetComponent<UILabel>().text = vMsg.ItemNumList[i].ToString();
        }

        // Lays out the grid once, after all the cells are active.
        m_Grid.Reposition();

        if (m_parent != null)
        {
            m_parent.StartCountDown();
        }
    }

    /// <summary>
    /// 按钮一，退出操作
    /// </summary>
    public override void MaskOnClck()
    {
        CG_OptOnCSEnd msg = new CG_OptOnCSEnd();

        //已经是队长，队长可以返回组队副本
        if (vMainPlayer.IsTeamLeader())
        {
            msg.OptRequest = (int)EOptOnCSEnd.EOptOnCSE_Leave;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            msg.OptRequest = (int)EOptOnCSEnd.EOptOnCSE_LeaveSingle;
            NetworkSystem.Instance.SendMessage(msg);
        }

        vMainPlayer.CancelAllMoveOpt(false, false);


        if (m_parent != null)
        {
            m_parent.ClosePanel();
        }
    }

    public override void UpdateReturnBtnCountDownTxt(int counter)
    {
        UIManager.SetLabel(m_ExitTime, StrDictionary.GetClientDictionaryString(50403, counter));
    }

    /// <summary>
    /// When the countdown expires, the player is sent down the same leave path as a click.
    /// </summary>
    public override void CountDownEnd()
    {
        MaskOnClck();//系统强制退出当前副本
    }

    public override void Update()
    {
        if (m_bIsOnShowJingHuaCount)
        {
            if (m_jingHuaCouter < m_jingHuaSum)
            {
                // The comparison comes before the step, so the last step can carry the counter
                // past the sum; the next call then shows the exact sum. For 200 experience the
                // step is 6, which gives 198 after 33 steps and 204 after the 34th.
                m_jingHuaCouter += System.Math.Max(1L, (long)(m_jingHuaSum * 0.03f));
                m_ExpNum.text = Utils.GetExpString(m_jingHuaCouter);
            }
            else
            {
                m_ExpNum.text = Utils.GetExpString(m_jingHuaSum);
                m_bIsOnShowJingHuaCount = false;
            }
        }
    }

    private void StartShowJingHuaCount(long nSum)
    {
        m_jingHuaSum = nSum;
        m_jingHuaCouter = 0;
        m_bIsOnShowJingHuaCount = true;
    }
}
