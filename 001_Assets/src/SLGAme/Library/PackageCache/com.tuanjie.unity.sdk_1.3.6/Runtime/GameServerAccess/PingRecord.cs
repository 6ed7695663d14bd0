namespace Shark
{
#if !UNITY_WEBGL || UNITY_EDITOR
    public class PingRecord
    {
        public long m_Ping;
        public long m_TimeDifferental;
    }
#endif
}
