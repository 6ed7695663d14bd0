/*
 * Renders one staged ticket mission: its progress text, the reward for its next stage, and a go-to
 * button, a claim button or an obtained icon. InitInfo looks the mission up by StarCraftMissionId
 * and works out the next stage from the last entry of RewardStageIDs. It stores the mission so
 * GoToBtnClick can open the mission's UI and GetBtnClick can request the TASK reward for its ID.
 */
using UnityEngine;

using Shark;
using Games.GlobeDefine;

public class RacingTaskItemLogic : ComponentBase
{
    GameObject m_AwardItem;
    GameObject m_GetIcon;
    UILabel m_DescLabel;
    GameObject m_GoToBtn;
    GameObject m_GetBtn;

    UIItemCtrl m_AwardItemCtrl;

    FB_XingYuTicketMission _XingYuTicketMission;
    int m_BitNum;

    public override void Awake()
    {
        InitInspector();
    }
    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {

    }
    void InitInspector()
    {
        AttributeList attrinfo = GetAttrList();

        m_AwardItem = attrinfo.m_lstGameObj[0];
        // The award slot's UIItemCtrl is fetched once here and reused on every InitInfo call.
        m_AwardItemCtrl = CheckAndAddComp<UIItemCtrl>(m_AwardItem);
        m_GetIcon = attrinfo.m_lstGameObj[1];
        m_DescLabel = attrinfo.m_lstLabel[0];
        attrinfo.m_lstUIButton[0].onClick.Add(new EventDelegate(GoToBtnClick));
        attrinfo.m_lstUIButton[1].onClick.Add(new EventDelegate(GetBtnClick));
        m_GoToBtn = attrinfo.m_lstUIButton[0].gameObject;
        m_GetBtn = attrinfo.m_lstUIButton[1].gameObject;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(18002);
    }

    public void InitInfo(SMDStarCraftMissionData sMDStarCraftMission)
    {
        if(sMDStarCraftMission == null)
        {
            return;
        }

        // If no config is found, the method returns without changing the display or the stored
        // mission.
        FB_XingYuTicketMission _XingYuTicket = FB_XingYuTicketMissionProvider.Instance.GetDataById(sMDStarCraftMission.StarCraftMissionId);
        if(_XingYuTicket == null)
        {
            return;
        }
        _XingYuTicketMission = _XingYuTicket;

        // The loop leaves the last claimed stage id in pieceDataId. An empty list leaves -1, so
        // stage pieceDataId + 1 = 0 is treated as next.
        int pieceDataId = -1;
        for (int i = 0; i < sMDStarCraftMission.RewardStageIDs.Count; i++)
        {
            pieceDataId = sMDStarCraftMission.RewardStageIDs[i];
        }

        // This branch means the final stage is claimed. The decrement keeps the later stage
        // lookups at pieceDataId + 1 on the final stage. For example, with StageCount 3 and a last
        // id of 2, stage 2 is still the one shown.
        if (pieceDataId == _XingYuTicket.StageCount - 1)
        {
            pieceDataId -= 1;
            if (m_GoToBtn.activeSelf)
            {
                m_GoToBtn.SetActive(false);
            }
            if (m_GetBtn.activeSelf)
            {
                m_GetBtn.SetActive(false);
            }
            if (!m_GetIcon.activeSelf)
            {
                m_GetIcon.SetActive(true);
            }
        }
        else
        {
            if (m_GetIcon.activeSelf)
            {
                m_GetIcon.SetActive(false);
            }
            // The claim button appears once CurProgress reaches the threshold of the next stage.
            // Below that threshold, the go-to button is shown instead.
            if (sMDStarCraftMission.CurProgress >= _XingYuTicket.GetStageList(pieceDataId + 1))
            {
                if (m_GoToBtn.activeSelf)
                {
                    m_GoToBtn.SetActive(false);
                }

                if (!m_GetBtn.activeSelf)
                {
                    m_GetBtn.SetActive(true);
                }
            }
            else
            {
                if (!m_GoToBtn.activeSelf)
                {
                    m_GoToBtn.SetActive(true);
                }
                if (m_GetBtn.activeSelf)
                {
                    m_GetBtn.SetActive(false);
                }
            }
        }
        m_DescLabel.text = string.Format(_XingYuTicket.MissionDesc, sMDStarCraftMission.CurProgress, _XingYuTicket.GetStageList(pieceDataId + 1));

        int menPiaoRate = GameManager.gameManager.XingYuRacingManager.MenPiaoRate;

        Games.Item.CItem item = m_AwardItemCtrl.Item;
        if (item == null)
        {
            item = new Games.Item.CItem();
        }
        item.CleanUp();
        item.ItemId = 160400001;
        // The stage reward is scaled by MenPiaoRate as a percentage and truncated. For example, 33
        // × 150 / 100 = 49.5 becomes 49.
        float rewardCount = _XingYuTicket.GetStageRewardList(pieceDataId + 1) * menPiaoRate / 100f;
        item.ItemCount = (int)rewardCount;
        m_AwardItemCtrl.ChangeItem(item, m_BitNum);
        m_AwardItemCtrl.SetBtnOnClickNoneBtn();
    }

    void GoToBtnClick()
    {
        UIManager.CloseUI(634, true, false, null);
        // The callback runs after the target UI opens. It first records UiNum in the UI cache,
        // then fires an event that depends on which UI id was opened.
        UIManager.ShowUI(_XingYuTicketMission.UI, (bool bSync, object[] vParam) =>
        {
            UIManager.AddCacheUIInfo(_XingYuTicketMission.UiNum);
            // For UI ids 231, 385 and 628, UiNum is forwarded to select a tab in the opened
            // screen.
            if (_XingYuTicketMission.UI == 231 ||
                _XingYuTicketMission.UI == 385 ||
                _XingYuTicketMission.UI == 628)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, _XingYuTicketMission.UiNum);
            }
            // For UI 314, the panel-select event fires with Type_Exp and activity 37, but only if
            // that activity's config exists.
            if (_XingYuTicketMission.UI == 314)
            {
                var fb_Activity = FB_ActivityBaseProvider.Instance.GetDataById(37);
                if (fb_Activity != null)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_SelectEnterPanel, ECopySceneEnterType.Type_Exp, fb_Activity);
                }
            }
        });
    }
    void GetBtnClick()
    {
        CG_XingYuReward_Ask ask = new CG_XingYuReward_Ask();
        ask.RewardType = (int)RACING_AWARD_TYPE.TASK;
        // This uses the mission stored by the last successful InitInfo call.
        ask.Id = _XingYuTicketMission.ID;
        NetworkSystem.Instance.SendMessage(ask);
    }
}
