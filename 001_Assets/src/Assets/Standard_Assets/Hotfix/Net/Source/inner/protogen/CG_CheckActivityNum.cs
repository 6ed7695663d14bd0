/*
 * Carries one int Type as protobuf field 1 under message number 509; TypeSpecified stays false
 * until the Type setter runs, even if that setter stores zero.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)509)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_CheckActivityNum
	{
		private bool TypeHasVal;
		public int _Type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return this._Type; }
			set {TypeHasVal = true;  this._Type = value; }
		}
		public bool TypeSpecified
		{
			get { bool ret = ((int)this.Type!=default(int)); return TypeHasVal;  }
		}
	}
}
