/*
 * One entry in the activity-type tab list. InitItem binds a config row and shows its name, and
 * SetSelectTrue and SetSelectFalse switch the highlight and the text color. InitRedPoint sets the
 * red point from the type id and the activities passed in. InitItem must run before InitRedPoint,
 * which reads m_Data; until then Id returns -1.
 */
using Shark;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityTypeItem : ComponentBase
{
    private UILabel m_NameLabel;
    private GameObject m_RedPoint;
    private GameObject m_Select;

    private FB_ActivityType m_Data;
    public FB_ActivityType ActivityTypeData { get { return m_Data; } }

    /// <summary>
    /// 对应活动类型id
    /// </summary>
    public int Id
    {
        get
        {
            if (m_Data != null)
                return m_Data.Id;
            return -1;
        }
    }

    private void InitInspector()
    {
        var attr = gameObject.GetComponent<AttributeList>();
        m_NameLabel = attr.m_lstLabel[0];
        m_RedPoint = attr.m_lstGameObj[0];
        m_Select = attr.m_lstGameObj[1];
    }

    public override void Awake()
    {
        InitInspector();
    }

    public void InitItem(FB_ActivityType vData)
    {
        m_Data = vData;
        m_NameLabel.text = m_Data.Name;
    }

    private bool FindRedPoint()
    {
        bool Red = false;
        // Scans an inclusive range of mission data ids; any value whose last two decimal digits
        // are not 00 turns the point on, e.g. 203 counts but 200 does not.
        for (int i = (int)EMissionDataId.MD_BIG_7DAY_GIFT; i <= (int)EMissionDataId.MD_BIG_7DAY_GIFT_MAX; i++)
        {
            if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)i) % 100 != 0)
            {
                Red = true;
                break;
            }
        }
        return Red;
    }

    #region 执行事件
    /// <summary>
    /// 关闭选中表现效果
    /// </summary>
    public void SetSelectFalse()
    {
        // The two select states use different hex text colors.
        m_Select.SetActive(false);
        m_NameLabel.color = Utils.GetColorByString("B8D7FF", false);
    }
    /// <summary>
    /// 打开选中表现效果
    /// </summary>
    public void SetSelectTrue()
    {
        m_Select.SetActive(true);
        m_NameLabel.color = Utils.GetColorByString("2d303c", false);
    }
    /// <summary>
    /// 红点逻辑
    /// </summary>
    public void InitRedPoint(List<FB_ActivityBase> vDataList)
    {
        if (vDataList == null)
        {
            return;
        }

        // listRed keeps the activities flagged for a red point that are not yet in
        // CacheActivityIds.
        List<FB_ActivityBase> listRed = new List<FB_ActivityBase>();
        List<FB_ActivityBase> listCanJoin = new List<FB_ActivityBase>();
        for (int i = 0; i < vDataList.Count; i++)
        {
            FB_ActivityBase activityBase = vDataList[i];
            if (activityBase.IsRedPoint)
            {
                if (!GameManager.gameManager.PlayerDataPool.CacheActivityIds.Contains(activityBase.ID))
                {
                    listRed.Add(activityBase);
                }
            }
        }

        //每日必做活动初始判断自身
        if (m_Data.Id == (int)EActivityType.Type_FindReward)
        {
            if (FindRedPoint())
            {
                m_RedPoint.SetActive(true);
            }
            else
            {
                m_RedPoint.SetActive(false);
            }
        }
        else if (m_Data.Id == (int)EActivityType.Type_NoOpen)
        {
            //往期活动数据列表数量大于0
            if (vDataList.Count > 0)
            {
                // For the Type_NoOpen tab, any activity passed in turns the point on, whatever its
                // red-point flag.
                m_RedPoint.SetActive(true);
            }
            else
            {
                m_RedPoint.SetActive(false);
            }
        }
        else
        {
            // Other types show the point only when GetCanJoinList puts at least one entry from
            // listRed into listCanJoin.
            ActivityUtils.GetCanJoinList(listRed, ref listCanJoin, true);

            //可领取数量大于0
            if (listCanJoin.Count > 0)
            {
                m_RedPoint.SetActive(true);
            }
            else
            {
                m_RedPoint.SetActive(false);
            }
        }

        // Runs last, so type id 5 never shows a red point, whatever the branches above set.
        if (m_Data.Id == 5)
        {
            m_RedPoint.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Only Type_FindReward and Type_NoOpen are compared in this class.
    /// </summary>
    enum EActivityType
    {
        Type_Daily = 1,
        Type_TimeLimit = 2,
        Type_Festival = 3,
        Type_NoOpen = 4,
        Type_FindReward = 7,//每日必做
    }
}
