/*
 * Protobuf-net message with one required int Id, the same shape as CG_BloodMis_Ask. IdSpecified
 * reports whether Id has been assigned.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(519)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BloodMis_Ret
	{
		public int _Id;
		private bool IdHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get { return _Id; } 
			set { _Id = value; IdHasVal = true; } 
		}
		public bool IdSpecified { get { var value = Id; return IdHasVal; } }
	}
}
