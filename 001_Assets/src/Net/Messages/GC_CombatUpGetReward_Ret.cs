/*
 * Message 2255 returns a section id and an int result as fields 1 and 2, each with its own
 * presence flag.
 */
using ProtoBuf;

namespace Shark
{
	// 战力提升领奖回复
	[global::MessageAttribute((ushort)2255)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_CombatUpGetReward_Ret
	{
		private bool CurSectionIDHasVal;
		public int _CurSectionID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int CurSectionID
		{
			get {return _CurSectionID;}
			set {_CurSectionID = value;
			CurSectionIDHasVal = true;}
		}
		public bool CurSectionIDSpecified { get {_ = CurSectionID; return CurSectionIDHasVal;} }

		/// <summary>
		/// Result and CurSectionID are flagged separately, so one can be Specified while the other
		/// is not.
		/// </summary>
		private bool ResultHasVal;
		public int _Result;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Result
		{
			get {return _Result;}
			set {_Result = value;
			ResultHasVal = true;}
		}
		public bool ResultSpecified { get {_ = Result; return ResultHasVal;} }
	}
}
