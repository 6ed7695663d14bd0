/*
 * Runs the paged pose window. InitComponents sizes the pages and page dots from the pose table and
 * the per-page count. InitPoseItems then fills the cells in table order, and Refresh reruns that
 * fill and hides the unlock tip. Each frame the scroll offset becomes a page index that selects
 * the matching dot. Item clicks reach OnClick and pass to the clicked PoseItem, which may call
 * ShowTip; ShowTip stores the pose id that OnLinkClick later uses to open the achievement panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class PoseUILogic : ComponentBase
{
    public GameObject m_Page;
    public int m_IconCountPerPage; // 每页放的图标数量
    public GameObject m_Container;
    public UIPanel m_Panel;

    List<PosePage> m_PageList = new List<PosePage>();


    public GameObject m_PagePoint;
    public GameObject m_PointContainer;
    List<UIToggle> m_PointList = new List<UIToggle>();

    public GameObject m_PoseTip; // 显示解锁方式的tip
    public UISprite m_TipPoseIcon;
    public UILabel m_TipNameLabel;
    public UILabel m_TipDescLabel;

    int m_nCurrentPage = 0;

    public override void Awake()
    {
        m_Page                   = transform.Find("PosePage").gameObject;
        m_Container              = transform.Find("Root/Scroll View/Grid").gameObject;
        m_PagePoint              = transform.Find("PagePoint").gameObject;
        m_PointContainer         = transform.Find("Root/Points").gameObject;
        m_PoseTip                = transform.Find("Root/PoseTip").gameObject;
        AttributeList attrList   = GetAttrList();
        m_Panel                  = attrList.m_lstGameObj[0].GetComponent<UIPanel>();
        m_TipPoseIcon            = attrList.m_lstGameObj[1].GetComponent<UISprite>();
        m_TipNameLabel           = attrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_TipDescLabel           = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        // Must be above zero, because the page arithmetic below divides by it.
        m_IconCountPerPage       = attrList.m_lstIntValue[0];
        List<UIButton> btnList   = attrList.m_lstUIButton;

        btnList[0].onClick.Add(new EventDelegate(OnLinkClick));
        btnList[1].onClick.Add(new EventDelegate(CloseTip));
        btnList[2].onClick.Add(new EventDelegate(OnClose));

        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public void Refresh()
    {
        InitPoseItems();
        m_PoseTip.SetActive(false);
    }

    public override void Update()
    {
        // The page is the panel's leftward offset in whole panel widths, truncated toward zero:
        // with width 800, an x of -1700 gives 2.125 and so page 2, and any positive x gives 0.
        int nCurrent = (int)(-(m_Panel.transform.localPosition.x / m_Panel.width));
        if (nCurrent != m_nCurrentPage)
        {
            m_nCurrentPage = nCurrent;
            OnPageChange();
        }
    }

    public void OnClose()
    {
        this.gameObject.SetActive(false);
    }

    void InitComponents()
    {
        List<FB_PoseBase> poseBaseLst = FB_PoseBaseProvider.Instance.ListData;
        // For example, 10 poses at 4 per page give 3 pages with 2 on the last; 8 poses give 2
        // pages, and the zero remainder becomes a full last page of 4. With no poses, no page or
        // dot is made.
        int nPageCount = Mathf.CeilToInt((float)poseBaseLst.Count / (float)m_IconCountPerPage);
        int nLastPageCount = poseBaseLst.Count % m_IconCountPerPage;
        if (nLastPageCount == 0)
        {
            nLastPageCount = m_IconCountPerPage;
        }

        for (int i = 0; i < nPageCount; i++)
        {
            // There is one dot per page, in page order, so a page index is also an index into
            // m_PointList.
            var pointObj = NGUITools.AddChild(m_PointContainer, m_PagePoint, false);
            pointObj.SetActive(true);
            m_PointList.Add(pointObj.GetComponent<UIToggle>());
        }

        for(int i = 0; i < nPageCount; i++)
        {
            var pageObj = NGUITools.AddChild(m_Container, m_Page, false);
            pageObj.SetActive(true);
            PosePage page = this.CheckAndAddComp<PosePage>(pageObj, true, null);
            if (i == nPageCount - 1)
            {
                page.Init(this, nLastPageCount);
            }
            else
            {
                page.Init(this, m_IconCountPerPage);
            }
            m_PageList.Add(page);
        }
    }

    public void InitPoseItems()
    {
        List<FB_PoseBase> poseBaseLst = FB_PoseBaseProvider.Instance.ListData;
        int nIndex = 0;
        for(int i = 0; i < poseBaseLst.Count; i++)
        {
            var pose = poseBaseLst[i];
            // Pose i lands on page i / count at slot i % count, which matches the sizes
            // InitComponents gave each page, so m_PageList must already be built.
            int nPage = nIndex / m_IconCountPerPage;
            int nInPage = nIndex % m_IconCountPerPage;
            m_PageList[nPage].SetItem(nInPage, pose);
            ++nIndex;
        }
        // Selects the first dot without changing m_nCurrentPage, so Update still compares against
        // its last value.
        SetPage(0);
    }

    void UpdatePose()
    {
        for (int i = 0; i < m_PageList.Count; ++i)
        {
            m_PageList[i].UpdatePose();
        }
    }

    public void OnClick(GameObject go)
    {
        PoseItem item = ComponentFactory.Inst.GetComponent<PoseItem>(go);
        if(item != null)
        {
            item.OnItemClick();
        }
    }

    public void OnPageChange()
    {
        SetPage(m_nCurrentPage);
    }

    /// <summary>
    /// 设置当前页名
    /// </summary>
    /// <param name="nIndex"></param>
    void SetPage(int nIndex)
    {
        if(nIndex >= 0 && nIndex < m_PointList.Count)
        {
            // An out-of-range index, such as a scroll past the last page, leaves the dots
            // unchanged.
            m_PointList[nIndex].Set(true, true);
        }
    }

    /// <summary>
    /// Holds the pose id of the tip set by ShowTip; -1 means no tip has been opened, so the link
    /// does nothing.
    /// </summary>
    int m_nCurrentLockPoseId = -1;
    public void OnLinkClick()
    {
        if (m_nCurrentLockPoseId != -1)
        {
            // 成就界面的跳转
            FB_PoseBase database = FB_PoseBaseProvider.Instance.GetDataById(m_nCurrentLockPoseId);
            if (database != null)
            {
                // An AchievementID of -1 means there is no achievement to jump to, so the tip
                // stays open.
                if (database.AchievementID != -1)
                {
                    UIManager.ShowUI(UIInfo.AchievementPanel, (args, dataList) =>
                    {
                        int nTypeIndex = -1;
                        if (null != dataList && dataList.Length > 0)
                        {
                            // When the panel's callback data is present, it gives the achievement
                            // type index to broadcast; otherwise -1 is sent.
                            nTypeIndex = (int)dataList[0];
                        }
                        CEventManager.Instance.FireEvent<int>(EEventType.Event_SwitchToAchievementPanel, nTypeIndex);
                    }, database.AchievementID);
                    m_PoseTip.SetActive(false);
                }
            }
        }
    }

    public void ShowTip(Vector3 vPos, int nId)
    {
        m_nCurrentLockPoseId = nId;
        FB_PoseBase database = FB_PoseBaseProvider.Instance.GetDataById(nId);
        if (database != null)
        {
            m_PoseTip.transform.position = vPos;
            m_PoseTip.SetActive(true);
            m_TipPoseIcon.spriteName = database.IconPath;
            m_TipNameLabel.text = database.Name;
            m_TipDescLabel.text = StrDictionary.GetClientDictionaryString(database.UnlockID);
        }
    }

    public void CloseTip()
    {
        m_PoseTip.SetActive(false);
    }
}
