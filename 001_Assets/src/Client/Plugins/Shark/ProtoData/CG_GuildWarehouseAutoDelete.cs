/*
 * Message id 1356 with one required bool. IsNeedSpecified turns true only after the IsNeed setter
 * runs, even when the value set is false.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1356)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GuildWarehouseAutoDelete
	{
		private bool IsNeedHasVal;
		public bool _IsNeed;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsNeed
		{
			get { return _IsNeed;}
			set { _IsNeed=value;IsNeedHasVal=true;}
		}
		public bool IsNeedSpecified
		{
			get { var __n=IsNeed;return IsNeedHasVal; }
		}
	}

}
