/*
 * Hosts the two gift slots of the limited-time sale window and a countdown to
 * ServerCfg.XianShiQiangGouEndTime. Awake binds the label, attaches a XianShiQiangGouGift to each
 * slot object and starts a per-frame timer. The timer's Update refreshes the countdown and both
 * slots' remaining counts.
 */
using System;
using UnityEngine;
using Shark;
using Games.Item;

/// <summary>
/// 限时抢购
/// </summary>
public class XianShiQiangGouUI : ComponentBase
{
    //Attr 一定要用getcomponent
    
    private XianShiQiangGouGift m_Gift1;
    private XianShiQiangGouGift m_Gift2;
    private UILabel m_TimeLabel;

    private void InitAttr()
    {
        AttributeList attlist = gameObject.GetComponent<AttributeList>();
        m_TimeLabel = attlist.m_lstLabel[0];
        m_Gift1 = CheckAndAddComp<XianShiQiangGouGift>(attlist.m_lstGameObj[0]);
        m_Gift2 = CheckAndAddComp<XianShiQiangGouGift>(attlist.m_lstGameObj[1]);
        attlist.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickClose)));
    }

    public override void Awake ()
	{
        InitAttr();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    /// <summary>
    /// Seconds component from the last refresh; -1 forces a write on the first frame.
    /// </summary>
    private int m_lastSecond = -1;    
    
    public override void Update()
    {
        TimeSpan leftTime = GameManager.gameManager.ServerCfg.XianShiQiangGouEndTime - new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        // The label text is rebuilt only when the seconds component changes, while the slot limits
        // below are updated on every frame.
        if (m_lastSecond != leftTime.Seconds)
        {
            // Shows the two largest nonzero units: 2 days 5 hours reads as days and hours, and 3
            // hours 10 minutes as hours and minutes. Once the end time passes, all components are
            // zero or negative and the dictionary text is shown instead.
            if (leftTime.Days > 0)
            {
                m_TimeLabel.text = leftTime.Days + Utils.Day + leftTime.Hours + Utils.Hour;
            }
            else if (leftTime.Hours > 0)
            {
                m_TimeLabel.text = leftTime.Hours + Utils.Hour + leftTime.Minutes + Utils.Minute;
            }
            else if(leftTime.Minutes>0)
            {
                m_TimeLabel.text = leftTime.Minutes + Utils.Minute + leftTime.Seconds + Utils.Second;
            }
            else if (leftTime.Seconds > 0)
            {
                m_TimeLabel.text = leftTime.Seconds +Utils.Second;
            }
            else
            {
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1671001);
            }
            m_lastSecond = leftTime.Seconds;
        }
        m_Gift1.UpdateLimitNum();
        m_Gift2.UpdateLimitNum();
    }

    private void OnClickClose()
    {
        UIManager.CloseUI(UIInfo.XianShiQiangGouUI);
    }

}
