/*
 * Pairs an int Id with an int Num as a protobuf-net message and serves as the element type of
 * SMDJiLingData.JiLingBagList.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDJiLingBagUnit
	{
		public int _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get { return _Id; }
			set
			{
				_Id = value;
				IdHasVal = true;
			}
		}
		public bool IdSpecified
		{
			get { return IdHasVal; }
		}
		internal bool IdHasVal;
		/// <summary>
		/// On a decoded element that lacked tag 2, Num stays 0 and NumSpecified stays false.
		/// </summary>
		public int _Num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Num
		{
			get { return _Num; }
			set
			{
				_Num = value;
				NumHasVal = true;
			}
		}
		public bool NumSpecified
		{
			get { return NumHasVal; }
		}
		internal bool NumHasVal;
	}
}
