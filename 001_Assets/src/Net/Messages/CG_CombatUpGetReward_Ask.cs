/*
 * Request naming the combat-up section to claim; CurSectionIDSpecified reports whether the setter
 * has run, so a fresh message reports false.
 */
using ProtoBuf;

namespace Shark
{
	// 战力提升领奖
	[global::MessageAttribute((ushort)2298)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_CombatUpGetReward_Ask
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
	}
}
