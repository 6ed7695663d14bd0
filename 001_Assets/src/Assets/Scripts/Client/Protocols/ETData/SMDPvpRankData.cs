/*
 * Holds one player's PvP ranking record as a protobuf-net contract under tags 1 to 11. It covers
 * identity, win and loss counts, current and best streaks, score, rank, a timestamp, and realm and
 * VIP levels. Every member pairs a value with a private HasVal flag: the setter stores the value
 * and raises the flag, and the Specified property reports it. PlayerNameSpecified also requires a
 * non-null name. No code in the class relates one member to another.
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


	[global::Message((ushort)1857)]
	[global::ProtoBuf.ProtoContract]
	public class SMDPvpRankData 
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

		/// <summary>
		/// WinningStreak and MaxWinningStreak are stored independently. Nothing here keeps the
		/// current streak at or below the maximum.
		/// </summary>
		private bool WinningStreakHasVal; public int _WinningStreak;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int WinningStreak
		{
			get { return _WinningStreak; }
			set { _WinningStreak = value; WinningStreakHasVal = true; }
		}
		public bool WinningStreakSpecified
		{
			get { var __ = this.WinningStreak; return this.WinningStreakHasVal; }
		}

		private bool MaxWinningStreakHasVal; public int _MaxWinningStreak;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int MaxWinningStreak
		{
			get { return _MaxWinningStreak; }
			set { _MaxWinningStreak = value; MaxWinningStreakHasVal = true; }
		}
		public bool MaxWinningStreakSpecified
		{
			get { var __ = this.MaxWinningStreak; return this.MaxWinningStreakHasVal; }
		}

		/// <summary>
		/// Setting Score to 0 makes ScoreSpecified true, while a fresh object holds the same 0 with
		/// ScoreSpecified false. The flag is the only way to tell these two cases apart.
		/// </summary>
		private bool ScoreHasVal; public int _Score;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int Score
		{
			get { return _Score; }
			set { _Score = value; ScoreHasVal = true; }
		}
		public bool ScoreSpecified
		{
			get { var __ = this.Score; return this.ScoreHasVal; }
		}

		private bool RankHasVal; public int _Rank;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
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
		/// TimeStamp is kept as a raw long, and this class applies no unit or conversion to it.
		/// </summary>
		private bool TimeStampHasVal; public long _TimeStamp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public long TimeStamp
		{
			get { return _TimeStamp; }
			set { _TimeStamp = value; TimeStampHasVal = true; }
		}
		public bool TimeStampSpecified
		{
			get { var __ = this.TimeStamp; return this.TimeStampHasVal; }
		}

		private bool RealmLevelHasVal; public int _RealmLevel;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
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
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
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
