/*
 * Shows a name, a countdown to an end time and a scene point count on a head label. InitAttr binds
 * the three labels once, from attribute slots 0, 1 and 2. SetLifeEndTime stores the end time.
 * UpdateTime runs only when the owner calls MyUpdate, and it rewrites the countdown only when the
 * whole-second value changes.
 */
using Shark;
using UnityEngine;
using Games;
using Object = System.Object;

/// <summary>
/// 据点HeadInfo
/// </summary>
public class GroupPointHeadInfo : BaseHeadInfo
{
    UILabel m_Name;
    UILabel m_Timelabel;
    UILabel m_ScenePoint;
    public BillBoard m_BillBoard;

    private AttributeList m_AttriList;

    public override void Awake()
    {
        InitAttr();
    }

    void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_Name = m_AttriList.m_lstLabel[0];
            m_Timelabel = m_AttriList.m_lstLabel[1];
            m_ScenePoint = m_AttriList.m_lstLabel[2];
        }
    }

    public void MyUpdate()
    {
        UpdateTime();
    }

    public void SetName(string strName)
    {
        UIManager.SetLabel(m_Name, strName);
    }

    /// <summary>
    /// 据点生命到期时间
    /// </summary>
    long EndTime = -1;

    /// <summary>
    /// A negative time hides the countdown and leaves EndTime as it was. Otherwise the label is
    /// shown only while the end time has not yet passed.
    /// </summary>
    public void SetLifeEndTime(long nTime)
    {
        if (nTime < 0)
        {
            m_Timelabel.gameObject.SetActive(false);
            return;
        }

        EndTime = nTime;
        m_Timelabel.gameObject.SetActive(nTime >= ServerTimeHelper.CurServerTime);
        UpdateTime();
    }

    public void UpdateScenePoint(int nPoint)
    {
        m_ScenePoint.gameObject.SetActive(nPoint > 0);
        if (nPoint > 0)
        {
            UIManager.SetLabel(m_ScenePoint, nPoint.ToString());
        }            
    }

    private void UpdateTime()
    {
        if (EndTime < 0)
        {
            return;
        }

        if (EndTime <= ServerTimeHelper.CurServerTime)
        {
            return;
        }

        if (!m_Timelabel.gameObject.activeSelf)
        {
            return;
        }
        // The millisecond gap is truncated to whole seconds, so 65,500 ms left gives 65. nTime1
        // keeps the last value written, so the text is rebuilt at most once per second.
        int time = (int)((EndTime - ServerTimeHelper.CurServerTime) / 1000);
        if (nTime1 != time)
        {
            nTime1 = time;
            SetTimeNameText(time);
        }
    }

    private void SetTimeNameText(int nLeftTime)
    {
        string timeText = StrDictionary.GetClientDictionaryString(46315, UITool.GetTimeFromSecondFillZero(nLeftTime));
        UIManager.SetLabel(m_Timelabel, timeText);
    }

    int nTime1 = -1;
}
