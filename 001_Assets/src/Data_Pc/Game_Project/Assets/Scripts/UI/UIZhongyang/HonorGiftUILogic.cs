/*
 * Builds and refreshes the ladder honor reward list. CheckLadderHonorState sorts the entries from
 * FB_LadderHonorProvider into three groups, shown in order: claimable, then not yet reached, then
 * claimed. UpdateHonorList creates one row per entry from a template. UpdateLadderHonorPanel later
 * reuses those rows by index, both when the update event fires and when the panel is enabled. The
 * event is registered in Awake and removed only in OnDestroy, so it stays registered while the
 * panel is disabled.
 */
using Shark;
using Games.LegendFriend;
using Shark;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class HonorGiftUILogic : ComponentBase
{
    /// <summary>
    /// Rebuilt on each refresh; each entry lands in exactly one of the three lists.
    /// </summary>
    List<FB_LadderHonor> m_GetList = new List<FB_LadderHonor>();
    List<FB_LadderHonor> m_NoOpList = new List<FB_LadderHonor>();
    List<FB_LadderHonor> m_DoneList = new List<FB_LadderHonor>();
    private UIScrollView m_HonorScrollView;
    private UIGrid m_HonorGrid;
    private GameObject m_HonoGiftItemObj;
    private UILabel m_HonorPoint;
    private UILabel m_TimitLimit;
    private SMDLadderData LadderData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.LadderData;
        }
    }

    void InitInspector()
    {
        var lstGo = GetAttrList().m_lstGameObj;
        m_HonorScrollView = lstGo[0].GetComponent<UIScrollView>();
        m_HonorGrid = lstGo[1].GetComponent<UIGrid>();
        m_HonoGiftItemObj = lstGo[2];
        m_HonorPoint = lstGo[3].GetComponent<UILabel>();
        m_TimitLimit = lstGo[4].GetComponent<UILabel>();
    }
    public override void Awake()
    {
        InitInspector();
        HandelOnEnable();
        // Start is called from Awake here, and it builds the rows that UpdateLadderHonorPanel
        // reuses.
        Start();
    }

    private void Start()
    {
        UpdateHonorList();
        InitTimeLimit();
        UpdatePosition();
        InitHonorPoint();
    }

    private void HandelOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLadderHonorPanel, UpdateLadderHonorPanel);
    }

    public override void OnEnable()
    {
        // Refreshes by reusing rows, relying on the children that UpdateHonorList created.
        UpdateLadderHonorPanel();
        UpdatePosition();
        InitHonorPoint();
    }


    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLadderHonorPanel, UpdateLadderHonorPanel);
    }

    public void UpdateHonorList()
    {
        // Adds a new child for every entry; existing children are not removed here.
        m_GetList.Clear();
        m_NoOpList.Clear();
        m_DoneList.Clear();
        List<FB_LadderHonor> listData = FB_LadderHonorProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            CheckLadderHonorState(listData[i]);
        }
        for (int j = 0; j < m_GetList.Count; j++)
        {
            GameObject itemObj = NGUITools.AddChild(m_HonorGrid.gameObject, m_HonoGiftItemObj);
            CheckAndAddComp<HonorGiftItem>(itemObj).InitItem(m_GetList[j]);
        }
        for (int k = 0; k < m_NoOpList.Count; k++)
        {
            GameObject itemObj = NGUITools.AddChild(m_HonorGrid.gameObject, m_HonoGiftItemObj);
            CheckAndAddComp<HonorGiftItem>(itemObj).InitItem(m_NoOpList[k]);
        }
        for (int l = 0; l < m_DoneList.Count; l++)
        {
            GameObject itemObj = NGUITools.AddChild(m_HonorGrid.gameObject, m_HonoGiftItemObj);
            CheckAndAddComp<HonorGiftItem>(itemObj).InitItem(m_DoneList[l]);
        }
        m_HonorGrid.Reposition();
        m_HonorScrollView.ResetPosition();
    }

    void CheckLadderHonorState(FB_LadderHonor vData)
    {
        int honor = LadderData.Honor;
        // Not reached takes priority over the claimed bit: an entry needing more honor than the
        // player has goes to m_NoOpList whatever its bit says.
        if (vData.HonorNeed > honor)
        {
            m_NoOpList.Add(vData);
        }
        else if (BitOperator.GetBitFlag(LadderData.HonorBonusFlag, vData.ID))
        {
            m_DoneList.Add(vData);
        }
        else
        {
            m_GetList.Add(vData);
        }
    }

    public void UpdatePosition()
    {
        m_HonorGrid.Reposition();
        m_HonorScrollView.ResetPosition();
    }

    public void UpdateLadderHonorPanel()
    {
        m_GetList.Clear();
        m_NoOpList.Clear();
        m_DoneList.Clear();
        List<FB_LadderHonor> listData = FB_LadderHonorProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            CheckLadderHonorState(listData[i]);
        }
        // Reuses children in the same group order. With 3 claimable, 2 not reached and 4 claimed,
        // children 0–2, 3–4 and 5–8 receive them. The total entry count does not change, so the
        // rows still line up when entries move between groups.
        int filledCount = 0;
        int startIndex = 0;
        for (int j = filledCount; j < m_GetList.Count; j++)
        {
            GameObject itemObj = m_HonorGrid.transform.GetChild(j).gameObject;
            CheckAndAddComp<HonorGiftItem>(itemObj).InitItem(m_GetList[j]);
            filledCount++;
        }
        startIndex = filledCount;
        for (int k = startIndex; k < startIndex + m_NoOpList.Count; k++)
        {
            GameObject itemObj = m_HonorGrid.transform.GetChild(k).gameObject;
            CheckAndAddComp<HonorGiftItem>(itemObj).InitItem(m_NoOpList[k - startIndex]);
            filledCount++;
        }
        startIndex = filledCount;
        for (int l = startIndex; l < startIndex + m_DoneList.Count; l++)
        {
            GameObject itemObj = m_HonorGrid.transform.GetChild(l).gameObject;
            CheckAndAddComp<HonorGiftItem>(itemObj).InitItem(m_DoneList[l - startIndex]);
            filledCount++;
        }
        m_HonorGrid.Reposition();
        m_HonorScrollView.ResetPosition();
    }

    public void InitHonorPoint()
    {
        // Skips the label when the ladder data is null.
        if (LadderData != null)
        {
            m_HonorPoint.text = LadderData.Honor.ToString();
        }
    }

    public void InitTimeLimit()
    {
        m_TimitLimit.text = LadderUtils.GetRefreshTime();
    }
}
