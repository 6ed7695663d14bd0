/*
 * Request message with one required int Id; IdSpecified becomes true only after the Id setter
 * runs, whatever the value.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1601)]
    [ProtoContract]
    public class CG_RequestShenZhiJingLevelUp_Ask
    {
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { IdHasVal=true; _Id = value; }
        }
        public bool IdSpecified
        {
            get { int obj_Id = Id; return IdHasVal; }
        }
    }
}
