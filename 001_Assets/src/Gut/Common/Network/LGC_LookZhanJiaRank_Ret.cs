/*
 * Message body with a repeated SMDZhanJiaPlayerData list and required PlayerGuid, PlayerRankId and
 * World fields. It is laid out the same as GC_LookZhanJiaRank_Ret, so a body written from one
 * decodes into the other.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace Shark
{
	[Message(1481)]
	[ProtoContract]
	public class LGC_LookZhanJiaRank_Ret
	{
		[ProtoMember(1, TypeName = "Shark.SMDZhanJiaPlayerData", DataFormat = DataFormat.Default)]
		public List<SMDZhanJiaPlayerData> PlayerList = new List<SMDZhanJiaPlayerData>();
		/// <summary>
		/// Flag backing PlayerGuidSpecified. A received body that omits field 2 leaves this flag
		/// false and PlayerGuid at zero.
		/// </summary>
		private bool PlayerGuidHasVal = false;
		public long _PlayerGuid;
		[ProtoMember(2, IsRequired = true)]
		public long PlayerGuid
		{
			get { return _PlayerGuid; }
			set { _PlayerGuid = value;PlayerGuidHasVal = true; }
		}
		public bool PlayerGuidSpecified { get { long __dummy = this.PlayerGuid;return PlayerGuidHasVal; } }
		private bool PlayerRankIdHasVal = false;
		public int _PlayerRankId;
		[ProtoMember(3, IsRequired = true)]
		public int PlayerRankId
		{
			get { return _PlayerRankId; }
			set { _PlayerRankId = value;PlayerRankIdHasVal = true; }
		}
		public bool PlayerRankIdSpecified { get { int __dummy = this.PlayerRankId;return PlayerRankIdHasVal; } }
		private bool WorldHasVal = false;
		public string _World;
		[ProtoMember(4, IsRequired = true)]
		public string World
		{
			get { return _World; }
			set { _World = value;WorldHasVal = true; }
		}
		/// <summary>
		/// World is checked for null as well as for assignment.
		/// </summary>
		public bool WorldSpecified { get { return World != null && WorldHasVal;} }
	}
}
