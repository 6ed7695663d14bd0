/*
 * Holds a protobuf-net message with two repeated int lists and two optional int fields, Integral
 * and RewIndex. The lists start empty and decoding appends to them; the two scalars carry
 * Specified flags that only their property setters raise.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDDorveraKunDuoBaoData
	{
		/// <summary>
		/// The attribute sets no IsPacked option, so these repeated ints are written unpacked: each
		/// element becomes its own tagged value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"RewList", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> RewList = new List<int>();
		public int _Integral;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Integral
		{
			get { return _Integral; }
			set
			{
				_Integral = value;
				IntegralHasVal = true;
			}
		}
		public bool IntegralSpecified
		{
			get { return IntegralHasVal; }
		}
		internal bool IntegralHasVal;
		// 各积分任务完成的次数：任务序号 * 1000 + 次数
		[global::ProtoBuf.ProtoMember(3, Name=@"FunIntegralCount", DataFormat = global::ProtoBuf.DataFormat.Default, TypeName = "Shark.int")]
		public List<int> FunIntegralCount = new List<int>();
		// 这次夺宝转盘停在的奖励格
		public int _RewIndex;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"RewIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewIndex
		{
			get { return _RewIndex; }
			set
			{
				_RewIndex = value;
				RewIndexHasVal = true;
			}
		}
		public bool RewIndexSpecified
		{
			get { return RewIndexHasVal; }
		}
		internal bool RewIndexHasVal;
	}
}
