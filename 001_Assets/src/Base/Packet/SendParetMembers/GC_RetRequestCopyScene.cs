/*
 * Carries eight lists of long values, two ints and three bools as protobuf-net fields 1 to 13 of
 * message number 213. The lists take field numbers 1 to 6, 9 and 10 and are created empty with
 * each instance, so they are never null after construction. The ints at 7 and 8 are required,
 * while the bools at 11 to 13 are optional. Scalar members follow the setter-and-flag pattern; the
 * lists carry no flag, so an empty list is the only sign that nothing was sent for them.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)213)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_RetRequestCopyScene
	{
		/// <summary>
		/// On decode protobuf-net adds incoming values to this existing list rather than replacing
		/// it, so a reused instance keeps old entries unless the caller clears it first.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserViolatePos = new System.Collections.Generic.List<long>();

		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserViolateLvl = new System.Collections.Generic.List<long>();

		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserViolateTimes = new System.Collections.Generic.List<long>();

		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserViolateJQ = new System.Collections.Generic.List<long>();

		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserViolateJingJie = new System.Collections.Generic.List<long>();

		[global::ProtoBuf.ProtoMember(6, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserDead = new System.Collections.Generic.List<long>();

		private bool IdScriptHasVal = false;
		public int _IdScript;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int IdScript
		{
			get { return _IdScript; }
			set { _IdScript = value;IdScriptHasVal = true; }
		}
		public bool IdScriptSpecified
		{
			get { return (this.IdScript != null && IdScriptHasVal); }
		}

		private bool IdObjHasVal = false;
		public int _IdObj;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int IdObj
		{
			get { return _IdObj; }
			set { _IdObj = value;IdObjHasVal = true; }
		}
		public bool IdObjSpecified
		{
			get { return (this.IdObj != null && IdObjHasVal); }
		}

		/// <summary>
		/// Field numbers 9 and 10 come after the two required ints at 7 and 8, so the list fields
		/// are not contiguous on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserViolateStory = new System.Collections.Generic.List<long>();

		[global::ProtoBuf.ProtoMember(10, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> UserViolateFly = new System.Collections.Generic.List<long>();

		private bool UserHaveMissionHasVal = false;
		public bool _UserHaveMission;
		/// <summary>
		/// Optional bool: protobuf-net may skip writing false, in which case the receiver's setter
		/// never runs and UserHaveMissionSpecified stays false rather than showing a false value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public bool UserHaveMission
		{
			get { return _UserHaveMission; }
			set { _UserHaveMission = value;UserHaveMissionHasVal = true; }
		}
		public bool UserHaveMissionSpecified
		{
			get { return (this.UserHaveMission != null && UserHaveMissionHasVal); }
		}

		private bool TeamLeaderLevelHasVal = false;
		public bool _TeamLeaderLevel;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public bool TeamLeaderLevel
		{
			get { return _TeamLeaderLevel; }
			set { _TeamLeaderLevel = value;TeamLeaderLevelHasVal = true; }
		}
		public bool TeamLeaderLevelSpecified
		{
			get { return (this.TeamLeaderLevel != null && TeamLeaderLevelHasVal); }
		}

		private bool NotTeamLeaderHasVal = false;
		public bool _NotTeamLeader;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public bool NotTeamLeader
		{
			get { return _NotTeamLeader; }
			set { _NotTeamLeader = value;NotTeamLeaderHasVal = true; }
		}
		public bool NotTeamLeaderSpecified
		{
			get { return (this.NotTeamLeader != null && NotTeamLeaderHasVal); }
		}

	}
}
