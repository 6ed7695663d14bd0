/*
 * Protobuf contract with one required int, ObjId. ObjIdSpecified becomes true only through the
 * ObjId setter, not by writing _ObjId.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(352)]
	[ProtoContract]
	public class CG_PetGetOffMount_Ask
	{
		public int _ObjId;

		private bool ObjIdHasVal;
		
		[ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get
			{
				return this._ObjId;
			}
			set
			{
				this._ObjId = value;
				this.ObjIdHasVal = true;
			}
		}

		public bool ObjIdSpecified
		{
			get
			{
				int objId = this.ObjId;
				return this.ObjIdHasVal;
			}
		}
		
	}
}
