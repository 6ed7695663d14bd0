/*
 * Protobuf message with two required fields, a long UserGuid and an int UserLevelGap, where each
 * Specified property reports whether that value's setter has ever run.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(1930)]
	[ProtoContract()]
	public class SMDLvRewardPlayerData
	{
		[ProtoMember(1, IsRequired = true)]
		public long UserGuid
		{
			get
			{
				return _UserGuid;
			}
			set
			{
				_UserGuid = value;
				// Only assigning through the property sets this flag, so writing the public
				// backing field directly leaves UserGuidSpecified false.
				UserGuidHasVal = true;
			}
		}
		public bool UserGuidSpecified
		{
			get
			{
				var _ = UserGuid;
				return UserGuidHasVal;
			}
		}
		private bool UserGuidHasVal;
		public long _UserGuid;
		[ProtoMember(2, IsRequired = true)]
		public int UserLevelGap
		{
			get
			{
				return _UserLevelGap;
			}
			set
			{
				_UserLevelGap = value;
				UserLevelGapHasVal = true;
			}
		}
		public bool UserLevelGapSpecified
		{
			get
			{
				var _ = UserLevelGap;
				return UserLevelGapHasVal;
			}
		}
		private bool UserLevelGapHasVal;
		public int _UserLevelGap;
	}
}
