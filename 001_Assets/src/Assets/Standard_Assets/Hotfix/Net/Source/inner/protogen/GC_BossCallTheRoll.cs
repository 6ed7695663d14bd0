/*
 * Carries nIdString and ChannelId as varint ints plus an optional UserName string, as protobuf
 * fields 1 to 3 under message number 506.
 */
namespace Shark
{
	[global::MessageAttribute((ushort)506)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BossCallTheRoll
	{
		private bool nIdStringHasVal;
		public int _nIdString;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "nIdString", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nIdString
		{
			get { return this._nIdString; }
			set {nIdStringHasVal = true;  this._nIdString = value; }
		}
		public bool nIdStringSpecified
		{
			get { bool ret = ((int)this.nIdString!=default(int)); return nIdStringHasVal;  }
		}
		private bool ChannelIdHasVal;
		public int _ChannelId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "ChannelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChannelId
		{
			get { return this._ChannelId; }
			set {ChannelIdHasVal = true;  this._ChannelId = value; }
		}
		public bool ChannelIdSpecified
		{
			get { bool ret = ((int)this.ChannelId!=default(int)); return ChannelIdHasVal;  }
		}
		private bool UserNameHasVal;
		public string _UserName;
		/// <summary>
		/// UserName is the only optional member here; protobuf-net writes a string as a length
		/// prefix followed by its UTF-8 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "UserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string UserName
		{
			get { return this._UserName; }
			set {UserNameHasVal = true;  this._UserName = value; }
		}
		public bool UserNameSpecified
		{
			// Unlike the int members, this needs both a setter call and a non-null value, so
			// setting UserName to null leaves it false.
			get { return this.UserName!=null && this.UserNameHasVal;  }
		}
	}
}
