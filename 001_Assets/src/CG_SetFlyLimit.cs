/*
 * Message 587 carrying one required bool. The setter raises IsLimitHasVal, and IsLimitSpecified
 * returns it.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(587)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_SetFlyLimit
	{
		public bool _IsLimit;
		/// <summary>
		/// The bool is written as a varint of 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsLimit
		{
			get { return _IsLimit; }
			set 
			{
				_IsLimit = value;
				IsLimitHasVal = true;
			}
		}
		public bool IsLimitSpecified
		{
			get { var value = IsLimit; return IsLimitHasVal; }
		}
		internal bool IsLimitHasVal;
	}
}
