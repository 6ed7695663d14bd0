/*
 * Drives a three-tab task screen. The left grid lists the current tab's missions from
 * GetCurTaskByType, and the right grid lists every FB_XingYuTicketBonus entry. Awake binds
 * widgets, registers InitPanel for Event_UpdateXingYuData, and runs InitPanel once. The first run
 * selects the Challenge tab, and later runs keep whichever tab is chosen. Rows are reused or
 * cloned grid children, and RacingTaskItemLogic or RacingTaskAwardItem components are added to
 * them on demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Shark;
using Games.GlobeDefine;

public class RacingTaskLogic : ComponentBase
{
    /// <summary>
    /// Values 1–3 equal the btnList index plus one, and are also the type number passed to the
    /// manager. Default means no tab has been chosen yet; it must not reach SetBtnSelect, where it
    /// would index at -2.
    /// </summary>
    enum BtnType
    {
        Default = -1,
        Challenge = 1,
        Consumption = 2,
        Active = 3,
    }

    UIScrollView m_Scroll_TaskList;
    UIGrid m_Grid_TaskList;
    UIScrollView m_Scroll_AwardList;
    UIGrid m_Grid_AwardList;
    GameObject m_TaskItem;
    GameObject m_AwardItem;
    GameObject m_UICommonItem;

    UILabel m_HintLabel;
    UILabel m_ZhanLingLabel;

    /// <summary>
    /// The order is challenge, consumption, active, matching the enum values minus one.
    /// </summary>
    List<GameObject> btnList;

    BtnType curBtnType = BtnType.Default;

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        InitPanel();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateXingYuData, InitPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateXingYuData, InitPanel);
    }
    void InitInspector()
    {
        AttributeList attrinfo = GetAttrList();

        m_Scroll_TaskList = attrinfo.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid_TaskList = attrinfo.m_lstGameObj[1].GetComponent<UIGrid>();
        m_Scroll_AwardList = attrinfo.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_Grid_AwardList = attrinfo.m_lstGameObj[3].GetComponent<UIGrid>();
        m_TaskItem = attrinfo.m_lstGameObj[4];
        m_AwardItem = attrinfo.m_lstGameObj[5];
        m_UICommonItem = attrinfo.m_lstGameObj[6];

        m_HintLabel = attrinfo.m_lstLabel[0];
        m_ZhanLingLabel = attrinfo.m_lstLabel[1];

        // The title bar is set up with id 634, the same id that BtnZhanLingOnClick closes.
        CheckAndAddComp<UICommonTitle>(m_UICommonItem).Init(634,true,false,MONEYTYPE.MONEYTYPE_DiamondAndGold,MONEYTYPE.MONEYTYPE_Unknown,MONEYTYPE.MONEYTYPE_XingYuTicket,MONEYTYPE.MONEYTYPE_Max);
        
        btnList = new List<GameObject>();
        btnList.Add(attrinfo.m_lstUIButton[0].gameObject);
        btnList.Add(attrinfo.m_lstUIButton[1].gameObject);
        btnList.Add(attrinfo.m_lstUIButton[2].gameObject);

        attrinfo.m_lstUIButton[0].onClick.Add(new EventDelegate(BtnChallengeOnClick));
        attrinfo.m_lstUIButton[1].onClick.Add(new EventDelegate(BtnConsumptionOnClick));
        attrinfo.m_lstUIButton[2].onClick.Add(new EventDelegate(BtnActiveOnClick));
        attrinfo.m_lstUIButton[3].onClick.Add(new EventDelegate(BtnZhanLingOnClick));
        attrinfo.m_lstUIButton[4].onClick.Add(new EventDelegate(TipInfoBtnOnClick));
    }

    void InitPanel()
    {
        int menPiaoRate = GameManager.gameManager.XingYuRacingManager.MenPiaoRate;
        m_HintLabel.text = StrDictionary.GetClientDictionaryString("#{1662921}", menPiaoRate);
        // On the first run, selecting Challenge also refreshes the left list through SetBtnSelect.
        // Later runs only refresh the list for the tab already chosen.
        if(curBtnType == BtnType.Default)
        {
            BtnChallengeOnClick();
        }
        else
        {
            UpdateLeftTaskInfo();
        }

        UpdateRightAwardInfo();
        UpdateBtnRedPoint();
    }

    void BtnChallengeOnClick()
    {
        curBtnType = BtnType.Challenge;
        SetBtnSelect();
    }

    void BtnConsumptionOnClick()
    {
        curBtnType = BtnType.Consumption;
        SetBtnSelect();
    }

    void BtnActiveOnClick()
    {
        curBtnType = BtnType.Active;
        SetBtnSelect();
    }

    void BtnZhanLingOnClick()
    {
        UIManager.CloseUI(634, true, false, null);
        UIManager.ShowUI(631);
    }

    /// <summary>
    /// First every tab is reset so child 0 is hidden and child 1 shown. Then the chosen tab flips
    /// to child 0 shown and child 1 hidden. Each tab button therefore needs at least two children.
    /// </summary>
    void SetBtnSelect()
    {
        GameObject selectImage;
        for (int i = 0; i < btnList.Count; i++)
        {
            selectImage = btnList[i].transform.GetChild(0).gameObject as GameObject;
            if(selectImage.activeSelf)
            {
                selectImage.SetActive(false);
            }
            selectImage = btnList[i].transform.GetChild(1).gameObject as GameObject;
            if (!selectImage.activeSelf)
            {
                selectImage.SetActive(true);
            }
        }

        selectImage = btnList[(int)curBtnType - 1].transform.GetChild(0).gameObject as GameObject;
        if (!selectImage.activeSelf)
        {
            selectImage.SetActive(true);
        }
        selectImage = btnList[(int)curBtnType - 1].transform.GetChild(1).gameObject as GameObject;
        if (selectImage.activeSelf)
        {
            selectImage.SetActive(false);
        }

        UpdateLeftTaskInfo();
    }

    /// <summary>
    /// Rows are reused by index and cloned from m_TaskItem when the mission list outgrows the grid.
    /// Rows beyond the list are hidden, not destroyed.
    /// </summary>
    void UpdateLeftTaskInfo()
    {
        List<SMDStarCraftMissionData> sMDStarCrafts = GameManager.gameManager.XingYuRacingManager.GetCurTaskByType((int)curBtnType);
        for (int i = 0; i < sMDStarCrafts.Count; i++)
        {
            GameObject taskItem;
            if (i >= m_Grid_TaskList.transform.childCount)
            {
                taskItem = UnityEngine.Object.Instantiate(m_TaskItem, m_Grid_TaskList.transform);
            }
            else
            {
                taskItem = m_Grid_TaskList.transform.GetChild(i).gameObject as GameObject;
            }
            if(!taskItem.activeSelf)           
            {
                taskItem.SetActive(true);
            }
            RacingTaskItemLogic racingTaskLogic = CheckAndAddComp<RacingTaskItemLogic>(taskItem);
            racingTaskLogic.InitInfo(sMDStarCrafts[i]);

        }
        for (int i = sMDStarCrafts.Count; i < m_Grid_TaskList.transform.childCount; i++)
        {
            GameObject taskItem = m_Grid_TaskList.transform.GetChild(i).gameObject as GameObject;
            taskItem.SetActive(false);
        }
        m_Grid_TaskList.Reposition();
        m_Scroll_TaskList.ResetPosition();
    }

    void UpdateRightAwardInfo()
    {
        Dictionary<int, FB_XingYuTicketBonus> FB_XingYuTicketBonusMap = FB_XingYuTicketBonusProvider.Instance.GetData();

        int i = 0;
        GameObject awardItem;
        // Rows follow the dictionary's enumeration order, not any sort by ID or limit.
        foreach (FB_XingYuTicketBonus it in FB_XingYuTicketBonusMap.Values)
        {
            if (i >= m_Grid_AwardList.transform.childCount)
            {
                awardItem = UnityEngine.Object.Instantiate(m_AwardItem, m_Grid_AwardList.transform);
            }
            else
            {
                awardItem = m_Grid_AwardList.transform.GetChild(i).gameObject as GameObject;
            }
            // i is increased after a row is chosen, so when the loop ends it equals the number of
            // bonus rows used. The hiding loop below starts from there.
            i++;
            if (!awardItem.activeSelf)
            {
                awardItem.SetActive(true);
            }
            RacingTaskAwardItem racingTaskAward = CheckAndAddComp<RacingTaskAwardItem>(awardItem);
            racingTaskAward.InitInfo(it);
        }

        for (; i < m_Grid_AwardList.transform.childCount; i++)
        {
            GameObject awardItem1 = m_Grid_AwardList.transform.GetChild(i).gameObject as GameObject;
            if (awardItem1.activeSelf)
            {
                awardItem1.SetActive(false);
            }
        }
        m_Grid_AwardList.Reposition();
        m_Scroll_AwardList.ResetPosition();
    }

    void UpdateBtnRedPoint()
    {
        GameObject redPoint;
        for (int i = 0; i < btnList.Count; i++)
        {
            redPoint = btnList[i].transform.Find("RedPoint").gameObject as GameObject;
            // i + 1 turns the list position back into the BtnType value for that tab. Each tab
            // button must also have a child named "RedPoint".
            bool isActive = GameManager.gameManager.XingYuRacingManager.GetTaskRedPointByType(i+ 1);
            if (redPoint.activeSelf != isActive)
            {
                redPoint.SetActive(isActive);
            }
        }    
    }
    void TipInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        string title = StrDictionary.GetClientDictionaryString("#{1662837}");
        // Any literal backslash-n pair in the dictionary text becomes a real line break before the
        // help box opens.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString("#{1662838}").Replace("\\n", "\n"), title, NGUIText.Alignment.Left);
    }
}
