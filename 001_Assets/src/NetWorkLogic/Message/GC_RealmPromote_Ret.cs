using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	// The answer to a realm promotion: 0 when it is done, else the reason it is refused (RealmData.Promote shows it).
	// No file of the tree gives its message id: it takes the next id above GC_ServerConfig's.
	[global::Message(2229)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RealmPromote_Ret
	{
		public int _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set
			{
				_result = value;
				resultHasVal = true;
			}
		}
		public bool resultSpecified
		{
			get { return resultHasVal; }
		}
		internal bool resultHasVal;
	}
}
