/*
 * Message id 1355 with one required int, LockStatus. Assigning 0 through the setter still marks it
 * specified, which differs from never assigning it.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)1355)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_OpenAncientSealLock
	{
		private bool LockStatusHasVal;
		public int _LockStatus;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int LockStatus
		{
			get { return _LockStatus;}
			set { _LockStatus=value;LockStatusHasVal=true;}
		}
		public bool LockStatusSpecified
		{
			get { var __n=LockStatus;return LockStatusHasVal; }
		}
	}

}
