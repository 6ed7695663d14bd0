/*
 * Fills one row of the ladder mission list from a mission unit: reward icon and count, a label
 * picked by target position, a progress bar and one of three button states. InitItem binds the
 * widgets itself, so it must run before the row is used, and the get button claims the reward for
 * the row's index.
 */
using System.Collections.Generic;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

public class LadderMissionItem : ComponentBase
{
    private UIItemCtrl m_MssionCtrl;
    private UILabel m_MissionType;
    private UILabel m_MissionLimit;

    private UIProgressBar m_Bar;
    private UILabel m_BarLabel;
    private GameObject m_DoneBtn;
    private GameObject m_GetBtn;
    private GameObject m_NoOpenBtn;

    private GameObject m_jinDuTiaoEffect;

    private Shark.SMDLadderMissionUnit m_Data;
    private int m_Index;

    /// <summary>
    /// Bit count for the ladder item-show type, passed to ChangeItem with the reward item.
    /// </summary>
    private int m_bitNum;

    private void InitInspector()
    {
        this.m_bitNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowTypeListDataIndex.Ladder);

        AttributeList attribute = GetAttrList();
        List<GameObject> goList = attribute.m_lstGameObj;

        this.m_MssionCtrl = this.CheckAndAddComp<UIItemCtrl>(goList[0]);
        this.m_MissionType = goList[1].GetComponent<UILabel>();
        this.m_MissionLimit = goList[2].GetComponent<UILabel>();

        this.m_Bar = goList[3].GetComponent<UIProgressBar>();
        this.m_BarLabel = goList[4].GetComponent<UILabel>();
        this.m_DoneBtn = goList[5];
        this.m_GetBtn = goList[6];
        this.m_NoOpenBtn = goList[7];

        this.m_jinDuTiaoEffect = goList[8];

        UIEventListener.Get(this.m_GetBtn).onClick = GetBtnOnClick;
    }

    /// <summary>
    /// Looks up the table row with ID MissionType + 1 and leaves the row unfilled when it is
    /// missing.
    /// </summary>
    public void InitItem(Shark.SMDLadderMissionUnit vData, int nIdx)
    {
        InitInspector();
        m_Data = vData;
        m_Index = nIdx;

        Shark.FB_LadderMission vFbData = Shark.FB_LadderMissionProvider.Instance.GetDataById(m_Data.MissionType + 1);
        if (vFbData != null)
        {
            int targetIndex = 0;
            // targetIndex is the last position whose target equals MissionTarget, or 0 when none
            // matches; it picks both the reward count and which of three labels is shown, and any
            // index above 2 leaves the label unchanged.
            for (int i = 0; i < vFbData.TargetListLength; i++)
            {
                if (vFbData.GetTargetList(i) == m_Data.MissionTarget)
                {
                    targetIndex = i;
                }
            }
            Games.Item.CItem vItem = new Games.Item.CItem();
            vItem.ItemId = vFbData.ShowId;
            vItem.ItemCount = vFbData.GetHonorList(targetIndex);

            this.m_MssionCtrl.ChangeItem(vItem, m_bitNum);
            switch (targetIndex)
            {
                case 0:
                    this.m_MissionType.text = StrDictionary.GetClientDictionaryString(1662283);
                    break;
                case 1:
                    this.m_MissionType.text = StrDictionary.GetClientDictionaryString(1662284);
                    break;
                case 2:
                    this.m_MissionType.text = StrDictionary.GetClientDictionaryString(1662285);
                    break;
            }

            this.m_MissionLimit.text = StrDictionary.GetClientDictionaryString(vFbData.IdStrDic, m_Data.MissionTarget);
            // Float division, so progress 3 of 5 gives 0.6 on the bar.
            float value = ((float)m_Data.CurProgress / m_Data.MissionTarget);
            this.m_Bar.value = value;

            StringBuilder kBuild = MyStrBuilder.Get();
            kBuild.Append(m_Data.CurProgress);
            kBuild.Append("/");
            kBuild.Append(m_Data.MissionTarget);
            string strTemp = kBuild.ToString();
            MyStrBuilder.Recycle(kBuild);

            this.m_BarLabel.text = strTemp;

            bool bCondition = this.m_Bar.value > 0;
            this.m_jinDuTiaoEffect.SetActive(bCondition);

            // All three buttons are cleared first, then exactly one is turned on: done if already
            // awarded, get if progress reached the target, otherwise not-open.
            this.m_DoneBtn.SetActive(false);
            this.m_GetBtn.SetActive(false);
            this.m_NoOpenBtn.SetActive(false);

            if (m_Data.IsAward)
            {
                this.m_DoneBtn.SetActive(true);
                return;
            }

            if (value >= 1f)
            {
                this.m_GetBtn.SetActive(true);
                return;
            }

            this.m_NoOpenBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Ignored in IsInOtherWorld or when already awarded; otherwise sends a reward request for the
    /// row index given to InitItem.
    /// </summary>
    public void GetBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        if (Utils.IsInOtherWorld()) return;
        if (!m_Data.IsAward)
        {
            CG_LadderData vNet = new CG_LadderData();
            vNet.LadderType = (int)eLadderSystem.SystemMission;
            vNet.MissionId = m_Index;
            NetworkSystem.Instance.SendMessage(vNet);
        }
    }
}
