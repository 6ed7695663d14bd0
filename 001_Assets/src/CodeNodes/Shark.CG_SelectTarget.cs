/*
 * Carries one required integer ObjId as a protobuf-net message, and its setter raises a flag that
 * ObjIdSpecified reports back.
 */
namespace Shark
{
    [global::MessageAttribute((ushort)76)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SelectTarget
	{
		
		private bool ObjIdHasVal = false;
		public int _ObjId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get {  return _ObjId; }
			set { _ObjId = value; ObjIdHasVal = true; }
		}
		public bool ObjIdSpecified {
			get { var __x__ = ObjId; return ObjIdHasVal; }
		}

	}
}
