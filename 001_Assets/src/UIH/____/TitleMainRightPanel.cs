/*
 * Fills the right side of the title screen: the worn title's name or image, its remaining time, an
 * owned-to-total count, and a sorted list of attribute bonuses summed over all owned titles. Init
 * must run before UpdateByTitleList. It caches the honor data, and on its first call only it also
 * stores the label's original colour and effect style and the total title count. UpdateByTitleList
 * redraws the upper area and then the attribute list. A timed title starts a timer that redraws
 * the remaining time each tick and decrements m_seconds; CancleUpdateTime removes it whenever the
 * panel switches to no time or forever.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class TitleMainRightPanel : ComponentBase
{
    public UILabel m_curTitleNameLabel;
    public GameObject m_hasTimeContainer;
    public GameObject m_noTimeContainer;
    GameObject m_foreverContainer;
    public UILabel m_expiredLabel;
    public UILabel m_titleSumLabel;

    public UISprite m_curTitleNameSprite;
    public GameObject m_effectPoint;

    public GameObject itemRoot01;
    public UIScrollView m_passiveScrollview;
    public UIGrid m_passiveGrid;
    public GameObject m_prfbPassivePropTableItem;
    public GameObject m_noPassiveShowAttr;

    HonorData m_honorData;
    long m_seconds;

    Color m_orgTitleColor;
    UILabel.Effect m_orgTitleEffectStyle;

    int m_nTitleSum;
    UISpriteAnimation m_effectAnimation;
    UISprite m_effectSprite;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_curTitleNameLabel = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        m_hasTimeContainer = attrList.m_lstGameObj[1];
        m_noTimeContainer = attrList.m_lstGameObj[2];
        m_expiredLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_titleSumLabel = attrList.m_lstGameObj[4].GetComponent<UILabel>();
        m_curTitleNameSprite = attrList.m_lstGameObj[5].GetComponent<UISprite>();
        m_effectPoint = attrList.m_lstGameObj[6];
        m_passiveScrollview = attrList.m_lstGameObj[7].GetComponent<UIScrollView>();
        m_passiveGrid = attrList.m_lstGameObj[8].GetComponent<UIGrid>();
        m_prfbPassivePropTableItem = attrList.m_lstGameObj[9];
        m_noPassiveShowAttr = attrList.m_lstGameObj[10];
        m_effectSprite = attrList.m_lstGameObj[11].GetComponent<UISprite>();
        m_effectAnimation = attrList.m_lstGameObj[11].GetComponent<UISpriteAnimation>();
        m_foreverContainer = attrList.m_lstGameObj[15];

        // Created only when none is assigned; it is handed to the child create and hide helpers in
        // FillScrollView along with the grid.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        this.CheckAndAddComp<WrapScrollViewContent>(m_passiveGrid.gameObject);
    }

    public void Init()
    {
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData;

        // The original colour and effect style are captured only once, before any quality colour
        // is applied, so the no-title case can restore them later.
        if (m_bFirstTimeInit)
        {
            m_bFirstTimeInit = false;
            m_curTitleNameLabel.text = "";
            m_orgTitleColor = m_curTitleNameLabel.color;
            m_orgTitleEffectStyle = m_curTitleNameLabel.effectStyle;
            m_curTitleNameLabel.gameObject.SetActive(true);
            m_curTitleNameSprite.gameObject.SetActive(false);
            m_effectPoint.SetActive(false);
            m_hasTimeContainer.SetActive(false);
            m_noTimeContainer.SetActive(true);
            m_foreverContainer.SetActive(false);

            // The total is computed on the first Init only and is not updated for titles gained
            // afterwards.
            m_nTitleSum = GetTitleSum();
        }
    }
    bool m_bFirstTimeInit = true;

    public void UpdateByTitleList()
    {
        FillRightUpper();
        FillScrollView();
    }


    /// <summary>
    /// Adds each class's TitleNum plus one for each IsShowAfterGetting title the player holds data
    /// for. For example, classes of 10 and 5 plus two such titles owned give 17.
    /// </summary>
    int GetTitleSum()
    {
        int nCount = 0;
        List<FB_TitleClass> list = FB_TitleClassProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            nCount += list[i].TitleNum;
        }

        List<FB_TitleBase> list2 = FB_TitleBaseProvider.Instance.ListData;
        for (int i = 0; i < list2.Count; ++i)
        {
            if (list2[i].IsShowAfterGetting && m_honorData.GetTitleSMDData(list2[i].ID) != null)
            {
                nCount++;
            }
        }

        return nCount;
    }

    void FillRightUpper()
    {
        StringBuilder sb = new StringBuilder();
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData;
        // Id 0 means no title is worn: the countdown stops, a placeholder string shows in the
        // original colour with no outline effect, and the no-time container is shown.
        if (m_honorData.CurrentTitleId == 0)
        {
            CancleUpdateTime();
            m_curTitleNameLabel.text = StrDictionary.GetClientDictionaryString(1667023);
            m_curTitleNameLabel.color = m_orgTitleColor;
            m_curTitleNameLabel.effectStyle = UILabel.Effect.None;
            m_hasTimeContainer.SetActive(false);
            m_noTimeContainer.SetActive(true);
            m_foreverContainer.SetActive(false);
            m_curTitleNameLabel.gameObject.SetActive(true);
            m_curTitleNameSprite.gameObject.SetActive(false);
            m_effectPoint.SetActive(false);
        }
        else
        {
            // Restores the effect style that the no-title branch clears.
            m_curTitleNameLabel.effectStyle = m_orgTitleEffectStyle;
            FB_TitleBase tb = FB_TitleBaseProvider.Instance.GetDataById(m_honorData.CurrentTitleId);
            if (tb != null)
            {
                int quality = tb.Quality;
                if (130000001 == tb.ID && GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId == tb.ID)
                {
                    int pos = GameManager.gameManager.PlayerDataPool.GuildPosition;
                    m_curTitleNameLabel.text = GameManager.gameManager.PlayerDataPool.HonorData.MakeGuildTitleName(GameManager.gameManager.PlayerDataPool.GuildName, pos);
                }
                else
                {
                    m_curTitleNameLabel.text = tb.Name;
                }
                UIManager.Set1stLevelUILabelColorByQuality(m_curTitleNameLabel, quality);
                // Text titles keep the label; any other type shows the icon sprite instead.
                m_curTitleNameLabel.gameObject.SetActive(tb.Type == (int)ETitleType.Name);
                m_curTitleNameSprite.gameObject.SetActive(!m_curTitleNameLabel.gameObject.activeSelf);
                if (m_curTitleNameSprite.gameObject.activeSelf)
                {
                    m_curTitleNameSprite.spriteName = tb.Icon;

                }
                if (m_curTitleNameSprite.gameObject.activeSelf)
                {
                    // An animated effect takes the place of the static sprite; atlas and prefix
                    // are reassigned only when the effect name changes.
                    if (!string.IsNullOrEmpty(tb.EffectName))
                    {
                        if(effectName != tb.EffectName)
                        {
                            UIManager.SetTitleAtlas(m_effectSprite, tb.AtlasId);
                            m_effectAnimation.namePrefix = tb.EffectName;
                            effectName = tb.EffectName;
                        }
                        m_effectPoint.SetActive(true);
                        m_curTitleNameSprite.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_effectPoint.SetActive(false);
                    }
                }
                else
                {
                    m_effectPoint.SetActive(false);
                }

                // A stored expire time above zero counts down from the millisecond difference,
                // e.g. ExpireTime 10,000,000 and server time 6,400,000 give 3600 seconds. A VIP
                // title is forever when the RedVipDegree mission flag is set and otherwise counts
                // down from the VIP time. Any other title is forever.
                SMDTitleUnitData data = m_honorData.GetTitleSMDData(m_honorData.CurrentTitleId);
                if (data != null && data.ExpireTime > 0)
                {
                    long seconds = (data.ExpireTime - ServerTimeHelper.CurServerTime) / 1000;
                    StartCountDown(seconds);
                }
                else if (tb.IsVip)
                {
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.RedVipDegree))
                    {
                        CancleUpdateTime();
                        m_hasTimeContainer.SetActive(false);
                        m_noTimeContainer.SetActive(false);
                        m_foreverContainer.SetActive(true);
                    }
                    else
                    {
                        // Only CurServerTime is divided by 1000 here, since division binds before
                        // subtraction. For example, VipTime 5000 and server time 4,000,000 give
                        // 1000 seconds; zero or less shows the no-time container.
                        long seconds = GameManager.gameManager.PlayerDataPool.VipTime - ServerTimeHelper.CurServerTime / 1000;
                        if (seconds > 0)
                        {
                            StartCountDown(seconds);
                        }
                        else
                        {
                            CancleUpdateTime();
                            m_hasTimeContainer.SetActive(false);
                            m_noTimeContainer.SetActive(true);
                            m_foreverContainer.SetActive(false);
                        }
                    }
                }
                else
                {
                    CancleUpdateTime();
                    m_hasTimeContainer.SetActive(false);
                    m_noTimeContainer.SetActive(false);
                    m_foreverContainer.SetActive(true);
                }
            }
            else
            {
                // Without a table row the label stays visible with whatever text it had.
                m_curTitleNameLabel.gameObject.SetActive(true);
                m_curTitleNameSprite.gameObject.SetActive(false);
                m_effectPoint.SetActive(false);
            }
        }

        sb.Remove(0, sb.Length);
        // Shows owned against total; for example, 4 owned titles with a total of 17 give 4/17.
        sb.Append(m_honorData.TitleList.Count).Append("/").Append(m_nTitleSum);
        m_titleSumLabel.text = sb.ToString();
        sb = null;
    }
    string effectName = "";
    void StartCountDown(long nSeconds)
    {
        m_seconds = nSeconds;
        // Any earlier timer is removed first so only one countdown ticks at a time.
        CancleUpdateTime();

        m_hasTimeContainer.SetActive(true);
        m_noTimeContainer.SetActive(false);
        m_foreverContainer.SetActive(false);
        // The first value is drawn at once so the label is not stale until the first tick; the
        // timer id is kept for CancleUpdateTime.
        UpdateTime(null);
        m_TimerId = CreateAndAddTimer(0, 1, -1, false, UpdateTime);
    }

    void UpdateTime(object o)
    {
        // Ticks are ignored while the time container is hidden. Each shown tick draws the value
        // and then decrements it, so after zero the label switches to the expired text.
        if (m_hasTimeContainer.activeSelf)
        {
            m_expiredLabel.text = MakeLeftTimeStr(m_seconds);
            m_seconds--;
        }
    }

    /// <summary>
    /// Starts at 0, so a cancel before any countdown passes 0 to RemoveTimer.
    /// </summary>
    int m_TimerId = 0;
    public void CancleUpdateTime()
    {
        RemoveTimer(m_TimerId);
    }

    public static string MakeLeftTimeStr(long totalSeconds)
    {
        // Negative input returns a fixed dictionary string instead of a time.
        if (totalSeconds < 0)
        {
            return StrDictionary.GetClientDictionaryString(1667024);
        }

        long totalDays, leftHours, leftSeconds, leftMinutes;
        totalDays = totalSeconds / (24 * 3600);
        leftHours = (totalSeconds % (24 * 3600)) / 3600;
        // leftSeconds is the remainder within the current hour, and whole minutes are truncated
        // from it; seconds are never shown. For example, 90061 seconds give 1 day, 1 hour and 61
        // left seconds, so 1 minute, while 119 seconds also show 1 minute.
        leftSeconds = (totalSeconds % (24 * 3600)) % 3600;
        leftMinutes = leftSeconds / 60;
        // 只有不到一分钟,显示1分钟
        if (leftMinutes == 0 && leftSeconds > 0)
        {
            leftMinutes = 1;
        }
        StringBuilder sb = new StringBuilder();
        sb.Append(totalDays).Append(Utils.Day);
        // Hours and minutes are padded to two digits; days are not.
        if (leftHours < 10)
        {
            sb.Append("0").Append(leftHours);
        }
        else
        {
            sb.Append(leftHours);
        }
        sb.Append(Utils.Hour);
        if (leftMinutes < 10)
        {
            sb.Append("0").Append(leftMinutes);
        }
        else
        {
            sb.Append(leftMinutes);
        }
        sb.Append(Utils.Minute);
        return sb.ToString();
    }

    /// <summary>
    /// Sums each attribute type's value over every owned title that has a table row, skipping slots
    /// whose type is -1. For example, two titles giving type 5 values 10 and 20 yield {5: 30}.
    /// </summary>
    private Dictionary<int, int> ParseTitleList(List<SMDTitleUnitData> list)
    {
        FB_TitleBase tb;
        Dictionary<int, int> d = new Dictionary<int, int>();
        for (int i = 0; i < list.Count; i++)
        {
            tb = FB_TitleBaseProvider.Instance.GetDataById(list[i].Id);

            if (tb != null)
            {
                int type;
                for (int j = 0; j < tb.OwnAttrIDListLength; j++)
                {
                    type = tb.GetOwnAttrIDList(j);
                    if (type != -1)
                    {
                        if (!d.ContainsKey(type))
                        {
                            d.Add(type, tb.GetOwnAttrValueList(j));
                        }
                        else
                        {
                            int value = d[type] + tb.GetOwnAttrValueList(j);
                            d[type] = value;
                        }
                    }
                }
            }
        }

        return d;
    }

    private void FillScrollView()
    {
        // With no owned titles a placeholder replaces the scroll view.
        if (m_honorData.TitleList.Count == 0)
        {
            m_noPassiveShowAttr.SetActive(true);
            m_passiveScrollview.gameObject.SetActive(false);
        }
        else
        {
            m_noPassiveShowAttr.SetActive(false);
            m_passiveScrollview.gameObject.SetActive(true);

            GameObject child;
            Dictionary<int, int> attrDict = ParseTitleList(m_honorData.TitleList);
            List<int> keys = new List<int>(attrDict.Keys);
            // Attribute types are listed in ascending order.
            keys.Sort((int x, int y) =>
            {
                return (int)x - (int)y;
            });


            // Grows the grid by the shortfall or hides children beyond the key count; for example,
            // 3 keys with 5 children hide children 3 and 4.
            int nDiff = keys.Count - m_passiveGrid.transform.childCount;
            if (nDiff > 0)
            {
                for (int i = 0; i < nDiff; i++)
                {
                    child = NGUITools.GetChild(m_passiveGrid.gameObject, itemRoot01, m_prfbPassivePropTableItem);
                }
            }
            else if (nDiff < 0)
            {
                for (int i = keys.Count; i < m_passiveGrid.transform.childCount; i++)
                {
                    NGUITools.HideChild(itemRoot01, m_passiveGrid.transform.GetChild(i).gameObject);
                }
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < keys.Count; i++)
            {
                // Children within range are reused in order; the create call is a fallback if the
                // grid still has fewer children than keys.
                if (i < m_passiveGrid.transform.childCount)
                {
                    child = m_passiveGrid.transform.GetChild(i).gameObject;
                }
                else
                {
                    child = NGUITools.GetChild(m_passiveGrid.gameObject, itemRoot01, m_prfbPassivePropTableItem);
                }

                PassivePropTableItem item = this.CheckAndAddComp<PassivePropTableItem>(child);
                sb.Remove(0, sb.Length);
                sb.Append("#{").Append(keys[i]).Append("}");
                // The attribute type serves both as the dictionary string id for the name and as
                // the EPropertyType used to format the value, which is shown with a leading plus.
                item.m_nameLabel.text = StrDictionary.GetClientDictionaryString(keys[i]) + ":";
                sb.Remove(0, sb.Length);
                sb.Append("+").Append(UIManager.GetAttrValueTxt(attrDict[keys[i]], (EPropertyType)keys[i], 0));
                item.m_valueLabel.text = sb.ToString();
            }

            // The grid is laid out again and scrolled back to the start after children were added
            // or hidden.
            m_passiveGrid.Reposition();
            m_passiveScrollview.ResetPosition();
            sb = null;
        }
    }
}
