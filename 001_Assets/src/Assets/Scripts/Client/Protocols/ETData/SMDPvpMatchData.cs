/*
 * Describes one PvP match entry as a protobuf-net contract. It holds a player id and name, a team
 * id, a leader guid, and three per-player lists of guids, levels and realm values. The scalars and
 * the name use the value-plus-flag pattern, while the lists have no flag and start empty.
 */
namespace Shark
{
	using lprocessing;
	using datetime;
	using System.Collections.Generic;
	using System.Text;
	using UnityEngine;
using Network;
using Resource;
using ProtoBuf;
using ETSerialize;
using ETSerialize.ETDatabase;
using ETClient;
using Title = Resource.Title;
using StringBuilder = System.Text.StringBuilder;
using UnityEngine.UI;
using ProtoBuf.Meta;


	[global::Message((ushort)1856)]
	[global::ProtoBuf.ProtoContract]
	public class SMDPvpMatchData 
	{
		private bool PlayerIdHasVal; public long _PlayerId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long PlayerId
		{
			get { return _PlayerId; }
			set { _PlayerId = value; PlayerIdHasVal = true; }
		}
		public bool PlayerIdSpecified
		{
			get { var __ = this.PlayerId; return this.PlayerIdHasVal; }
		}

		private bool PlayerNameHasVal; public string _PlayerName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public string PlayerName
		{
			get { return _PlayerName; }
			set { _PlayerName = value; PlayerNameHasVal = true; }
		}
		public bool PlayerNameSpecified
		{
			get { return PlayerNameHasVal && PlayerName!=null; }
		}
		/// <summary>
		/// These three lists (tags 5 to 7) are declared before tags 3 and 4, but wire order follows
		/// the tags. Nothing here keeps them the same length or aligned by index, so code that
		/// reads them side by side must check each Count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.long")]
		public List<long> PlayerGuidList = new List<long>();
		[global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
		public List<int> PlayerLevelList = new List<int>();
		[global::ProtoBuf.ProtoMember(7, TypeName = "Shark.int")]
		public List<int> PlayerRealmList = new List<int>();

		private bool TeamIdHasVal; public int _TeamId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int TeamId
		{
			get { return _TeamId; }
			set { _TeamId = value; TeamIdHasVal = true; }
		}
		public bool TeamIdSpecified
		{
			get { var __ = this.TeamId; return this.TeamIdHasVal; }
		}

		private bool LeaderGuidHasVal; public long _LeaderGuid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public long LeaderGuid
		{
			get { return _LeaderGuid; }
			set { _LeaderGuid = value; LeaderGuidHasVal = true; }
		}
		public bool LeaderGuidSpecified
		{
			get { var __ = this.LeaderGuid; return this.LeaderGuidHasVal; }
		}
	}
}
