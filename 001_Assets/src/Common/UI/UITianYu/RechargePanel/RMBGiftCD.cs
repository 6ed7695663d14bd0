/*
 * Plain holder pairing a recharge id with a cooldown time, exposed through get/set properties.
 */
using Shark;

public class RMBGiftCD
{
    int m_RMBId;
    public int RMBId
    {
        get { return m_RMBId; }
        set { m_RMBId = value; }
    }

    long m_CDTime;
    public long CDTime
    {
        get { return m_CDTime; }
        set { m_CDTime = value; }
    }
}
