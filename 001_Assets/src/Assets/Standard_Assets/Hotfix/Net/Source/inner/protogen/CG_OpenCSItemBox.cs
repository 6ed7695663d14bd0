/*
 * Carries one box id as protobuf field 1 under message number 483, with a flag that the BoxId
 * setter raises and BoxIdSpecified reads back.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)483)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_OpenCSItemBox
	{
		private bool BoxIdHasVal;
		public int _BoxId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "BoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int BoxId
		{
			get { return this._BoxId; }
			set {BoxIdHasVal = true;  this._BoxId = value; }
		}
		public bool BoxIdSpecified
		{
			get { bool ret = ((int)this.BoxId!=default(int)); return BoxIdHasVal;  }
		}
	}
}
