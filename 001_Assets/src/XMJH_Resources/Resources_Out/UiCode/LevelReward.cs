/*
 * Panel that shows a level compensation reward and lets the player claim it. Awake binds the
 * labels and buttons, wires close and claim, sets the text and then runs InitPanel. InitPanel
 * looks up the reward row by a mission data value and fills every grid child with the reward at
 * the same index. A mission flag decides whether the claim button or the claimed marker is
 * visible. Pressing claim switches to the marker at once and sends the claim request.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

internal class LevelRewardUI : ComponentBase
{
    private GameObject m_GetFlag;

    private UIButton m_LingQuBtn;

    private UIGrid m_Grid;

    private int m_BitNum;

    private UILabel m_Title;

    private UILabel m_Desc;

    public override void Awake()
    {
        InitAttr();
        OnEnable();
        InitPanel();
    }

    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        m_GetFlag = attrList.m_lstGameObj[0];
        m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        List<UIButton> m_lstUIButton = attrList.m_lstUIButton;
        m_lstUIButton[0].onClick.Add(new EventDelegate(CloseUI));
        m_LingQuBtn = m_lstUIButton[1];
        m_LingQuBtn.onClick.Add(new EventDelegate(RewardBtnOnClick));
        m_Title = attrList.m_lstLabel[0];
        m_Desc = attrList.m_lstLabel[1];
        m_Title.text = StrDictionary.GetClientDictionaryString(2000300);
        m_Desc.text = StrDictionary.GetClientDictionaryString(2000301);
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(10500);
    }

    private void InitPanel()
    {
        // The stored mission data value is used as the row id. With no row, the grid and buttons
        // keep their authored state.
        int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_DayFiftyWSLottery);
        FB_LevelCompensate dataById = FB_LevelCompensateProvider.Instance.GetDataById(missionDataById);
        if (dataById == null)
        {
            return;
        }

        // Child i shows reward i, so the grid's child count sets how many reward entries are read.
        for (int i = 0; i < m_Grid.transform.childCount; i++)
        {
            GameObject itemObj = m_Grid.GetChild(i).gameObject;
            UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj);
            Games.Item.CItem item = new Games.Item.CItem { ItemId = dataById.GetRewardList(i), ItemCount = dataById.GetRewardNumList(i) };
            uIItemCtrl.ChangeItem(item, m_BitNum);
            uIItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }

        // A set flag means already claimed, so only the marker is shown.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFI_DayFiftyWSLottery))
        {
            m_LingQuBtn.gameObject.SetActive(value: false);
            m_GetFlag.SetActive(value: true);
        }
        else
        {
            m_LingQuBtn.gameObject.SetActive(value: true);
            m_GetFlag.SetActive(value: false);
        }
    }

    private void CloseUI()
    {
        UIManager.CloseUI(505);
    }

    private void RewardBtnOnClick()
    {
        // The button is hidden locally before any server reply, so it cannot be clicked again
        // while the panel stays open.
        m_LingQuBtn.gameObject.SetActive(value: false);
        m_GetFlag.SetActive(value: true);
        CG_LevelRewardAsk msg = new CG_LevelRewardAsk();
        NetworkSystem.Instance.SendMessage(msg);
    }
}
