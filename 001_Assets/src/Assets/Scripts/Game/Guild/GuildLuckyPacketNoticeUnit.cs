/*
 * Shows one guild lucky-packet notice: Awake binds the time, sender and content labels from
 * AttributeList slots 0 to 2, and SetGuildLuckyPacketNoticeUnit formats the packet's time and
 * chooses the content text by packet type.
 */
using UnityEngine;
using Shark;
using System.Text;

public class GuildLuckyPacketNoticeUnit : ComponentBase
{  
    public UILabel m_TimeLabel;
    public UILabel m_NameLabel;
    public UILabel m_ContentLabel;

    public override void Awake()
    {
        AttributeList components = transform.GetComponent<AttributeList>();
        m_TimeLabel = components.m_lstGameObj[0].GetComponent<UILabel>();
        m_NameLabel = components.m_lstGameObj[1].GetComponent<UILabel>();
        m_ContentLabel = components.m_lstGameObj[2].GetComponent<UILabel>();
    }

    public void SetGuildLuckyPacketNoticeUnit(SMDGuildLuckyPacket LuckyPacket)
    {
        // Time is read as DateTime ticks, which are 100-nanosecond units counted from year 1, not
        // as a Unix timestamp.
        System.DateTime countTime = new System.DateTime(LuckyPacket.Time);

        StringBuilder sb = MyStrBuilder.Get();
        sb.Append(countTime.Year);
        sb.Append("-");
        sb.Append(countTime.Month);
        sb.Append("-");
        sb.Append(countTime.Day);
        sb.Append(" ");
        sb.Append(countTime.Hour);
        sb.Append(":");
        // Only the minute is zero-padded, so hour 9 and minute 7 become 9:07, while month, day and
        // hour are written without padding.
        if (countTime.Minute < 10)
        {
            sb.Append("0");
        }
        sb.Append(countTime.Minute);
        string mValueString = sb.ToString();
        // The text is copied out with ToString before the builder is passed to Recycle.
        MyStrBuilder.Recycle(sb);
        m_TimeLabel.text = mValueString;
        m_NameLabel.text = LuckyPacket.SenderName;
        {
            // Announcement must parse as an int dictionary id or int.Parse throws; types 1, 2 and
            // 4 pass different arguments, and any other type leaves the content label's previous
            // text in place.
            if (LuckyPacket.Type == 1)
            {
                if(LuckyPacket.RechargeSpecified)
                    m_ContentLabel.text = StrDictionary.GetClientDictionaryString(int.Parse(LuckyPacket.Announcement), LuckyPacket.Recharge, LuckyPacket.MoneyNum);
                else
               {
                    m_ContentLabel.text = StrDictionary.GetClientDictionaryString(int.Parse(LuckyPacket.Announcement),LuckyPacket.MoneyNum);
                }
            }
            else if (LuckyPacket.Type == 2)
            {
                m_ContentLabel.text = StrDictionary.GetClientDictionaryString(int.Parse(LuckyPacket.Announcement),LuckyPacket.Content);
            }
            else if (LuckyPacket.Type == 4)
            {
                m_ContentLabel.text = StrDictionary.GetClientDictionaryString(int.Parse(LuckyPacket.Announcement), LuckyPacket.Recharge);
            }
        }
       
    }
}
