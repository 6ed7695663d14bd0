/*
 * Shows one mission row: the reward item, the description, a progress bar and a button chosen by
 * the finish state, and it sends the reward claim. The parent list calls InitItem on each refresh
 * with the player's record. InitItem also sets tableId and m_SortId, which the parent's comparer
 * reads.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;

public class ChangeJob8MissionItem : ComponentBase
{
    private UIItemCtrl m_MssionCtrl;
    private UILabel m_MissionType;
    private UILabel m_MissionLimit;
    private UIProgressBar m_Bar;
    private UILabel m_BarLabel;
    private GameObject m_DoneBtn;
    private GameObject m_GetBtn;
    private GameObject m_NoOpenBtn;
    private GameObject m_BarEffect;


    private int m_bitNum;
    /// <summary>
    /// Stays -1 until InitItem sees state 0, 1 or 2; the parent sorts on it in ascending order.
    /// </summary>
    public int m_SortId = -1;
    public int tableId = -1;
    private SMDChangeJobEightMissionData m_Data;
    public override void Awake()
    {
        InitInspector();
    }

    void InitInspector()
    {
        m_bitNum = Utils.GetBitNumOfItemShowTypeList(13300);
        List<GameObject> mList = GetAttrList().m_lstGameObj;
        m_MssionCtrl = this.CheckAndAddComp<UIItemCtrl>(mList[0], true);
        m_MissionType = mList[1].GetComponent<UILabel>();
        m_MissionLimit = mList[2].GetComponent<UILabel>();
        m_Bar = mList[3].GetComponent<UIProgressBar>();
        m_BarLabel = mList[4].GetComponent<UILabel>();
        m_DoneBtn = mList[5];
        m_GetBtn = mList[6];
        m_NoOpenBtn = mList[7];
        m_BarEffect = mList[8];
        // The effect object serves as the bar's thumb.
        m_Bar.thumb = m_BarEffect.transform;
        UIEventListener.Get(m_GetBtn).onClick = GetBtnOnClick;
    }

    public void InitItem(SMDChangeJobEightMissionData vData)
    {
        m_Data = vData;
        FB_ChangeJob8Mission vMission =  FB_ChangeJob8MissionProvider.Instance.GetDataById(m_Data.MissionId);
        // With no table row, only m_Data changes; tableId, the sort key and the display keep their
        // earlier values.
        if (vMission == null)
        {
            return;
        }
        tableId = vMission.MissionId;

        CItem vCItem = new CItem();
        vCItem.ItemId = vMission.RewardId;
        vCItem.ItemCount = vMission.RewardNum;
        m_MssionCtrl.ChangeItem(vCItem, m_bitNum);
        m_MssionCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_MissionLimit.text = StrDictionary.GetClientDictionaryString(vMission.MissionDesc, vMission.MissionTargetNum);
        // Example: progress 3 of target 10 gives 0.3 and the label "3/10". At zero progress the
        // effect is hidden.
        float vBarNum = (float)m_Data.CurProgress / (float)vMission.MissionTargetNum;
        m_Bar.value = vBarNum;
        m_BarEffect.SetActive(m_Bar.value > 0);
        m_BarLabel.text = m_Data.CurProgress + "/" + vMission.MissionTargetNum;
        UpdateState();
        SetSortId();
    }

    public void UpdateState()
    {
        // States 0, 1 and 2 each show exactly one of the three buttons; any other value hides all
        // three.
        m_DoneBtn.SetActive(m_Data.IsFinishState == 2);
        m_GetBtn.SetActive(m_Data.IsFinishState == 1);
        m_NoOpenBtn.SetActive(m_Data.IsFinishState == 0);
    }

    void SetSortId()
    {
        // Any other state leaves m_SortId as the previous call left it.
        switch (m_Data.IsFinishState)
        {
            case 0:
                m_SortId = 0;
                break;
            case 1:
                m_SortId = -1;
                break;
            case 2:
                m_SortId = 1;
                break;
            default:
                break;
        }
    }

    public void GetBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Only a claimable mission sends the request. The row is not changed here, so the shown
        // state remains until the data is refreshed.
        if (m_Data.IsFinishState==1)
        {
            CG_GetChangeJob8MissionRewared_Ask vAsk = new CG_GetChangeJob8MissionRewared_Ask();
            vAsk.MissionId = m_Data.MissionId;
            NetworkSystem.Instance.SendMessage(vAsk);
        }
    }
}
