using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::ProtoBuf.ProtoContract()]
	public class SMDDorveraKunDuoBaoData
	{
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
	}
}
