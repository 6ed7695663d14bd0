/*
 * Reports a winning-streak result between a winning side and a losing side as a protobuf-net
 * contract. Each side has a name, a list of guids and a list of match counts, alongside the streak
 * length and an IsShutDown flag. Names and scalars use the value-plus-flag pattern, and the four
 * lists start empty and carry no flag.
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


	[global::Message((ushort)1859)]
	[global::ProtoBuf.ProtoContract]
	public class SMDPvpWinningStreak 
	{
		private bool PlayerNameWinHasVal; public string _PlayerNameWin;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string PlayerNameWin
		{
			get { return _PlayerNameWin; }
			set { _PlayerNameWin = value; PlayerNameWinHasVal = true; }
		}
		public bool PlayerNameWinSpecified
		{
			get { return PlayerNameWinHasVal && PlayerNameWin!=null; }
		}
		/// <summary>
		/// PlayerGuidWin and PlayerMatchNumWin, like their Lose counterparts, are separate lists.
		/// Nothing here ties their lengths together or pairs their entries by index.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
		public List<long> PlayerGuidWin = new List<long>();

		private bool PlayerNameLoseHasVal; public string _PlayerNameLose;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string PlayerNameLose
		{
			get { return _PlayerNameLose; }
			set { _PlayerNameLose = value; PlayerNameLoseHasVal = true; }
		}
		public bool PlayerNameLoseSpecified
		{
			get { return PlayerNameLoseHasVal && PlayerNameLose!=null; }
		}
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.long")]
		public List<long> PlayerGuidLose = new List<long>();
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
		public List<int> PlayerMatchNumWin = new List<int>();
		[global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
		public List<int> PlayerMatchNumLose = new List<int>();

		private bool WinningStreakHasVal; public int _WinningStreak;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int WinningStreak
		{
			get { return _WinningStreak; }
			set { _WinningStreak = value; WinningStreakHasVal = true; }
		}
		public bool WinningStreakSpecified
		{
			get { var __ = this.WinningStreak; return this.WinningStreakHasVal; }
		}

		/// <summary>
		/// IsShutDown = false still counts as set, so IsShutDownSpecified separates an explicit
		/// false from a value never assigned.
		/// </summary>
		private bool IsShutDownHasVal; public bool _IsShutDown;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public bool IsShutDown
		{
			get { return _IsShutDown; }
			set { _IsShutDown = value; IsShutDownHasVal = true; }
		}
		public bool IsShutDownSpecified
		{
			get { var __ = this.IsShutDown; return this.IsShutDownHasVal; }
		}
	}
}
