/*
 * Message body holding two optional int fields, TabId and Type. Each one's Specified property
 * reports true only after its setter has run, so protobuf-net writes a field only once it has been
 * assigned.
 */
using System;
using ProtoBuf;


namespace Shark
{
	[Message(1498)]
	[ProtoContract]
	public class CG_GetPaintingReward
	{
		private bool TabIdHasVal = false;
		public int _TabId;
		[ProtoMember(1, IsRequired = false)]
		public int TabId
		{
			get { return _TabId; }
			set { _TabId = value;TabIdHasVal = true; }
		}
		public bool TabIdSpecified { get { int __dummy = this.TabId;return TabIdHasVal; } }
		private bool TypeHasVal = false;
		public int _Type;
		[ProtoMember(2, IsRequired = false)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value;TypeHasVal = true; }
		}
		public bool TypeSpecified { get { int __dummy = this.Type;return TypeHasVal; } }
	}
}
