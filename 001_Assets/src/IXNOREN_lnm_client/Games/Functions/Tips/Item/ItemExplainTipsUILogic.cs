/*
 * Fills an item description tooltip and accumulates m_Height for layout. The tooltip shows
 * description text with a profession-requirement suffix, an optional daily use-limit line, an
 * optional season tag, and a consumption and expiry line. Awake reads labels and objects from the
 * attribute list by index. Only the first label and the first two objects are required; the rest
 * stay null when the list is shorter. Init must run first because it resets m_Height to 28, and
 * AddLimitLabel, InitSeasonData and InitCostMoneyAndTime each add 50 when they show their section.
 * bShowLimit, set by AddLimitLabel and InitCostMoneyAndTime, decides what HideLine does.
 */
using Shark;
using System.Text;
using UnityEngine;

public class ItemExplainTipsUILogic : ComponentBase
{
    UILabel m_DescLab;
    UIWidget m_widget;

    GameObject m_Line;

    AttributeList attriList = null;
    public int m_Height = 0;
   
    UILabel m_LimitLabel;
    GameObject m_LimitLabelRoot;
    GameObject m_LimitLine;
    bool bShowLimit = false;

    UILabel m_SeasonLabel;
    GameObject m_SeasonLabelRoot;
    GameObject m_SeasonLine;
    public override void Awake()
    {
        attriList = GetAttrList();
        m_DescLab = attriList.m_lstLabel[0];
        if (attriList.m_lstLabel.Count > 1)
        {
            m_LimitLabel = attriList.m_lstLabel[1];
        }
        if (attriList.m_lstLabel.Count > 2)
        {
            m_SeasonLabel = attriList.m_lstLabel[2];
        }
        m_Line = attriList.m_lstGameObj[0];
        m_widget = attriList.m_lstGameObj[1].GetComponent<UIWidget>();
        if (attriList.m_lstGameObj.Count > 2)
        {
            m_LimitLabelRoot = attriList.m_lstGameObj[2];
            m_LimitLabelRoot.SetActive(false);
        } 
        if (attriList.m_lstGameObj.Count > 3)
        {
            m_LimitLine = attriList.m_lstGameObj[3];
        }
        if (attriList.m_lstGameObj.Count > 4)
        {
            m_SeasonLabelRoot = attriList.m_lstGameObj[4];
            m_SeasonLabelRoot.SetActive(false);
        }
        if (attriList.m_lstGameObj.Count > 5)
        {
            m_SeasonLine = attriList.m_lstGameObj[5];
        }
    }

    /// <summary>
    /// vData 显示物品解释信息
    /// </summary>
    /// <param name="vData"></param>
    public void Init(FB_CommonItem vData)
    {
        m_Line.SetActive(true);
        m_Height = 28;
        // A null result means no profession suffix is appended.
        FB_ChangeJobBase vChange = FB_ChangeJobBaseProvider.Instance.GetDataById(vData.MenPaiRequire);
        string tips = vData.Tips;
        if (vChange != null)
        {
            // Integer division by 10 compares groups of profession values. For example, 23 and 21
            // both give 2, so string 1771 is used; otherwise 1770 is used.
            if ((GameManager.Instance.PlayerDataPool.AttrData.MenPai / 10) == (vData.MenPaiRequire / 10))
            {
                tips += StrDictionary.GetClientDictionaryString(1771, vChange.MenPaiName);
            }
            else
                tips += StrDictionary.GetClientDictionaryString(1770, vChange.MenPaiName);
        }

        // Swaps one color tag for another and turns "#r" and literal backslash-n sequences into
        // real line breaks before the label measures its height.
        tips = tips.Replace("[43596b]", "[C4C4C4]").Replace("#r", "\n").Replace("\\n", "\n");
        m_DescLab.text = tips;
        // The label height is read after the text is set. For example, a height of 400 gives 428,
        // capped to 340, and the widget becomes 348. The cap applies before AddLimitLabel adds 50,
        // so the final m_Height can exceed 340.
        m_Height += m_DescLab.height;
        if (m_Height > 340)
        {
            m_Height = 340;
        }
        m_widget.height = m_Height + 8;

        AddLimitLabel(vData.UseLimitNum > 0, vData);
    }

    void AddLimitLabel(bool bAdd, FB_CommonItem vData)
    {
        bShowLimit = bAdd;
        if (bAdd)
        {
            if (m_LimitLabelRoot != null)
            {
                m_LimitLabelRoot.SetActive(true);
            }
            // The stored value packs a period id above the last two digits and a count below them.
            // For 1234, 12 is compared with the daily timeId, and if it matches the count is 34;
            // otherwise a stale period counts as 0.
            int missionCount = GameManager.gameManager.MissionManager.Missions.
        GetMissionDataById((EMissionDataId)vData.LimitMDId);
            var timeId = TimeCheckHelp.CheckRefreshTime(missionCount, ERefreshType.Day);
            int CurCount = 0;

            if(missionCount / 100 == timeId)
            {
                 CurCount = (int)GameManager.gameManager.MissionManager.Missions.
                GetMissionDataById((EMissionDataId)vData.LimitMDId)%100;
            }
            else
            {
                CurCount = 0;
            }
            // The first tag is used once the count reaches the limit, for example 3 uses with a
            // limit of 3; the second is used otherwise.
            string colorTips = CurCount >= vData.UseLimitNum ? "[ff5d6b]" : "[5fffb9]";
            string str = StrDictionary.GetClientDictionaryString(1663015, colorTips + CurCount, vData.UseLimitNum);
            if(m_LimitLabel != null)
            {
                m_LimitLabel.text = str;
            }
            // Height is added even when m_LimitLabel is null.
            m_Height += 50;
        }
    }
    public void InitSeasonData(int seasonId)
    {
        var seasonSDdata = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(seasonId);
        // An unknown season id hides the tag and adds no height.
        if(seasonSDdata == null)
        {
            m_SeasonLabelRoot.SetActive(false);
            return;
        }
        m_SeasonLabel.text = seasonSDdata.Tag;
        m_SeasonLabelRoot.SetActive(true);
        m_Height += 50;
    }
    public void InitCostMoneyAndTime(FB_CommonItem vData, UILabel m_TimeLabel, Games.Item.CItem vItem)
    {
        FB_BagTreasure detail = FB_BagTreasureProvider.Instance.GetDataById(vData.Id);
        if (detail == null)
        {
            // Returns without touching labels, height or bShowLimit.
            return;
        }
        if (m_LimitLabelRoot != null)
        {
            m_LimitLabelRoot.SetActive(true);
        }
        var curTimeTemp = new System.DateTime(ServerTimeHelper.CurServerTime * 10000 - 864000000000L);
        var endtime = -vData.ExistTime;
        
        // After negation, the last two digits are the day and the next two the month, and the
        // remaining digits plus 2000 give the year, at midnight.
        var resetTimeTemp = new System.DateTime((endtime/10000)+2000, (endtime / 100)%100, (endtime%100));
        // 比较时间是否过期
        if (resetTimeTemp < curTimeTemp)
        {
          // When expired, a consumable shows its full count over the limit, while any other item
          // hides the limit section.
          if(vItem.GetIsConsumption())
            {
                m_LimitLabel.text = new StringBuilder().Append(StrDictionary.GetClientDictionaryString(1662144))
                    .Append(detail.GetParamList(0).ToString()).Append("/").Append(detail.GetParamList(0)).ToString();
                m_TimeLabel.text = new StringBuilder().Append("[5FFFB9fF]").Append( StrDictionary.GetClientDictionaryString(1662143)).ToString();
            }
            else
            {
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1662145);
                m_LimitLabelRoot.SetActive(false);
            }
        }
        else
        {
            // Remaining time and consumption are shown only while today's consumption is below the
            // first parameter.
            if (GameManager.gameManager.PlayerDataPool.TodayConsumption < detail.GetParamList(0))
            {
                long restTimeNum = GameManager.gameManager.PlayerDataPool.TodayConsumption;
                System.TimeSpan timeLeft = resetTimeTemp - curTimeTemp;
                // 比较时间
                if (timeLeft.Hours>0 )
                {
                    m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1662146) + timeLeft.Hours + Utils.Hour + timeLeft.Minutes + Utils.Minute;
                }
                else
                {
                    int minute2 = timeLeft.Minutes;
                    if(timeLeft.Minutes == 0)
                    {
                        // A span under a minute is shown as 1 so the label never reads zero
                        // minutes.
                        minute2 = 1;
                    }
                    m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1662146) + minute2 + Utils.Minute;   
                }

                m_LimitLabel.text = new StringBuilder().Append(StrDictionary.GetClientDictionaryString(1662144)).Append("[ff5d6b]")
                    .Append(restTimeNum).Append("/").Append(detail.GetParamList(0)).ToString();
            }
            else
            {
                m_LimitLabel.text = new StringBuilder().Append(StrDictionary.GetClientDictionaryString(1662144)).Append("[5fffb9]")
                    .Append(detail.GetParamList(0).ToString()).Append("/").Append(detail.GetParamList(0)).ToString();
                m_TimeLabel.text = new StringBuilder().Append("[5FFFB9fF]").Append(StrDictionary.GetClientDictionaryString(1662143)).ToString();
            }
        }

        // Derived from the root's own active flag, so the expired non-consumable path leaves it
        // false and adds no height.
        bShowLimit = m_LimitLabelRoot.gameObject.activeSelf;
        if(bShowLimit)
        {
            m_Height += 50;
        }
    }

    /// <summary>
    /// Call after the sections are filled. Without a limit section the main line is hidden; with
    /// one, the main line stays and the limit line is hidden.
    /// </summary>
    public void HideLine()
    {
        if(!bShowLimit)
        {
            m_Line.SetActive(false);
        }
        else 
        {
            m_Line.SetActive(true);
            if (m_LimitLine != null)
                m_LimitLine.SetActive(false);
        }
    }
}
