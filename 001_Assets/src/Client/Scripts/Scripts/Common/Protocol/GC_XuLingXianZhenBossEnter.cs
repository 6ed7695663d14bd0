/*
 * Message with one required long CountDown; CountDownSpecified reports whether its setter has run,
 * so a CountDown = 0 assigned through the property still counts as set.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1588)]
    [ProtoContract]
    public class GC_XuLingXianZhenBossEnter
    {
        private bool CountDownHasVal = false;
        public long _CountDown;
        [ProtoMember(1, IsRequired = true)]
        public long CountDown
        {
            get { return _CountDown; }
            set { CountDownHasVal=true; _CountDown = value; }
        }
        public bool CountDownSpecified
        {
            get { long obj_CountDown = CountDown; return CountDownHasVal; }
        }
    }
}
