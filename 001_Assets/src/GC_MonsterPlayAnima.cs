/*
 * Message 578 with two required ints, an object id and an animation id. Each is stored through a
 * setter that raises an internal HasVal flag reported by its Specified property.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(578)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_MonsterPlayAnima
	{
		public int _ObjId;
		public int _AnimaId;
		/// <summary>
		/// Setting only ObjId leaves AnimaIdSpecified false and AnimaId at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ObjId
		{
			get { return _ObjId; }
			set 
			{
				_ObjId = value;
				ObjIdHasVal = true;
			}
		}
		public bool ObjIdSpecified
		{
			get { var value = ObjId; return ObjIdHasVal; }
		}
		internal bool ObjIdHasVal;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AnimaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int AnimaId
		{
			get { return _AnimaId; }
			set 
			{
				_AnimaId = value;
				AnimaIdHasVal = true;
			}
		}
		public bool AnimaIdSpecified
		{
			get { var value = AnimaId; return AnimaIdHasVal; }
		}
		internal bool AnimaIdHasVal;
	}
}
