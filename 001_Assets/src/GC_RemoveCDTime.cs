/*
 * Message 585 with one required CDTimeId int. The setter raises CDTimeIdHasVal, and
 * CDTimeIdSpecified reports it.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(585)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RemoveCDTime
	{
		public int _CDTimeId;
		/// <summary>
		/// TwosComplement writes the id as a varint, so a negative id costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CDTimeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CDTimeId
		{
			get { return _CDTimeId; }
			set 
			{
				_CDTimeId = value;
				CDTimeIdHasVal = true;
			}
		}
		public bool CDTimeIdSpecified
		{
			get { var value = CDTimeId; return CDTimeIdHasVal; }
		}
		internal bool CDTimeIdHasVal;
	}
}
