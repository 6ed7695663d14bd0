/*
 * Carries tip text plus an optional channel id, tip type and one int parameter as protobuf fields
 * 1 to 4 under message number 494. The string's Specified needs a non-null value and a setter
 * call, while each int's Specified needs only the setter call.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)494)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_Tips
	{
		private bool StrContentHasVal;
		public string _StrContent;
		/// <summary>
		/// Only StrContent is required; it is written as a length prefix followed by UTF-8 bytes,
		/// so "ok" takes a tag byte, a length byte of 2 and two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "StrContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string StrContent
		{
			get { return this._StrContent; }
			set {StrContentHasVal = true;  this._StrContent = value; }
		}
		public bool StrContentSpecified
		{
			get { return this.StrContent!=null && this.StrContentHasVal;  }
		}
		private bool ChannelIdHasVal;
		public int _ChannelId;
		/// <summary>
		/// Fields 2 to 4 are optional; to tell a sent 0 from an absent value, a reader checks the
		/// matching Specified property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "ChannelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChannelId
		{
			get { return this._ChannelId; }
			set {ChannelIdHasVal = true;  this._ChannelId = value; }
		}
		public bool ChannelIdSpecified
		{
			get { bool ret = ((int)this.ChannelId!=default(int)); return ChannelIdHasVal;  }
		}
		private bool TipsTypeHasVal;
		public int _TipsType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "TipsType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int TipsType
		{
			get { return this._TipsType; }
			set {TipsTypeHasVal = true;  this._TipsType = value; }
		}
		public bool TipsTypeSpecified
		{
			get { bool ret = ((int)this.TipsType!=default(int)); return TipsTypeHasVal;  }
		}
		private bool IntParam1HasVal;
		public int _IntParam1;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "IntParam1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IntParam1
		{
			get { return this._IntParam1; }
			set {IntParam1HasVal = true;  this._IntParam1 = value; }
		}
		public bool IntParam1Specified
		{
			get { bool ret = ((int)this.IntParam1!=default(int)); return IntParam1HasVal;  }
		}
	}
}
