using System.Collections.Generic;

namespace Shark
{
	public partial class SMDDestinyLevelUpData
	{
		// 淬炼各部位的当前等级 (DestinyManager.SetTemperData / GetTemperData)
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
		public List<int> DestinyTemperList = new List<int>();

		// 培养数据
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
		public List<int> DestinyCultureList = new List<int>();
	}
}
