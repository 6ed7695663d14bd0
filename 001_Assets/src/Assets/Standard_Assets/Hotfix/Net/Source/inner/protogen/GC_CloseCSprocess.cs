/*
 * Carries one int Id as protobuf field 1 under message number 502; IdSpecified turns true on the
 * first setter call.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)502)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_CloseCSprocess
	{
		private bool IdHasVal;
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return this._Id; }
			set {IdHasVal = true;  this._Id = value; }
		}
		public bool IdSpecified
		{
			get { bool ret = ((int)this.Id!=default(int)); return IdHasVal;  }
		}
	}
}
