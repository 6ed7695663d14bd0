/*
 * A protobuf-net contract pairing an int Id with a long ExpireTime, where each setter raises a
 * private flag that its Specified property reads back; for example, new SMDWingUnit { Id = 5 }
 * reports IdSpecified true and ExpireTimeSpecified false.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1914)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDWingUnit
    {
        public SMDWingUnit()
        {
        }
		
		private bool IdHasVal;
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get { return _Id; }
			set 
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified { get { var val = Id;
return IdHasVal; } }
		
		private bool ExpireTimeHasVal;
		public long _ExpireTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long ExpireTime
		{
			get { return _ExpireTime; }
			set 
			{
				_ExpireTime = value;
				ExpireTimeHasVal = true;
			}
		}
		public bool ExpireTimeSpecified { get { var val = ExpireTime;
return ExpireTimeHasVal; } }
    }
}
