/*
 * Describes one entry of a PvP top-players list as a protobuf-net contract under tags 1 to 7. It
 * holds rank, name, win and loss counts, score, and realm and VIP levels. It carries a subset of
 * the SMDPvpRankData members, but the tag numbers differ, so the two types are not interchangeable
 * on the wire.
 */
namespace Shark
{
	using lprocessing;
	using datetime;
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


	[global::Message((ushort)1858)]
	[global::ProtoBuf.ProtoContract]
	public class SMDPvpTopPlayer 
	{
		/// <summary>
		/// Rank is tag 1 here, whereas SMDPvpRankData places its Rank at tag 8. Setting Rank = 3
		/// stores 3 in _Rank and raises RankHasVal, after which RankSpecified reports true. Reading
		/// Rank never changes the flag.
		/// </summary>
		private bool RankHasVal; public int _Rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Rank
		{
			get { return _Rank; }
			set { _Rank = value; RankHasVal = true; }
		}
		public bool RankSpecified
		{
			get { var __ = this.Rank; return this.RankHasVal; }
		}

		/// <summary>
		/// A null PlayerName leaves PlayerNameSpecified false even after it has been assigned.
		/// </summary>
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

		private bool WinNumHasVal; public int _WinNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int WinNum
		{
			get { return _WinNum; }
			set { _WinNum = value; WinNumHasVal = true; }
		}
		public bool WinNumSpecified
		{
			get { var __ = this.WinNum; return this.WinNumHasVal; }
		}

		private bool LoseNumHasVal; public int _LoseNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int LoseNum
		{
			get { return _LoseNum; }
			set { _LoseNum = value; LoseNumHasVal = true; }
		}
		public bool LoseNumSpecified
		{
			get { var __ = this.LoseNum; return this.LoseNumHasVal; }
		}

		private bool ScoreHasVal; public int _Score;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int Score
		{
			get { return _Score; }
			set { _Score = value; ScoreHasVal = true; }
		}
		public bool ScoreSpecified
		{
			get { var __ = this.Score; return this.ScoreHasVal; }
		}

		private bool RealmLevelHasVal; public int _RealmLevel;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int RealmLevel
		{
			get { return _RealmLevel; }
			set { _RealmLevel = value; RealmLevelHasVal = true; }
		}
		public bool RealmLevelSpecified
		{
			get { var __ = this.RealmLevel; return this.RealmLevelHasVal; }
		}

		private bool VipLevelHasVal; public int _VipLevel;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int VipLevel
		{
			get { return _VipLevel; }
			set { _VipLevel = value; VipLevelHasVal = true; }
		}
		public bool VipLevelSpecified
		{
			get { var __ = this.VipLevel; return this.VipLevelHasVal; }
		}
	}
}
