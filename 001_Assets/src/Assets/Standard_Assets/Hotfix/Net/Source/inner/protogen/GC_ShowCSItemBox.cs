/*
 * Carries two box ids, FirstBoxId and SecondBoxId, as protobuf fields 1 and 2 under message number
 * 482. Each Specified property reflects only whether its setter has been called.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)482)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShowCSItemBox
	{
		private bool FirstBoxIdHasVal;
		public int _FirstBoxId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "FirstBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FirstBoxId
		{
			get { return this._FirstBoxId; }
			set {FirstBoxIdHasVal = true;  this._FirstBoxId = value; }
		}
		public bool FirstBoxIdSpecified
		{
			get { bool ret = ((int)this.FirstBoxId!=default(int)); return FirstBoxIdHasVal;  }
		}
		private bool SecondBoxIdHasVal;
		public int _SecondBoxId;
		/// <summary>
		/// Each box id has its own flag, so a sender that sets only FirstBoxId leaves
		/// SecondBoxIdSpecified false while SecondBoxId reads 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "SecondBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int SecondBoxId
		{
			get { return this._SecondBoxId; }
			set {SecondBoxIdHasVal = true;  this._SecondBoxId = value; }
		}
		public bool SecondBoxIdSpecified
		{
			get { bool ret = ((int)this.SecondBoxId!=default(int)); return SecondBoxIdHasVal;  }
		}
	}
}
