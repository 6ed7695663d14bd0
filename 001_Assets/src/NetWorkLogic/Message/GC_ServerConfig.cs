/*
 * Carries the server configuration as a protobuf-net contract whose tags run from 1 to 234 with no
 * gaps. Each scalar member pairs a public backing field with a property whose setter also raises a
 * private HasVal flag, and an XxxSpecified property reports that flag. protobuf-net writes a
 * member only while its Specified is true, and its deserializer assigns through the setters, so
 * each member that came over the wire reports Specified. The string and SMDActivityTrigger members
 * also need a non-null value to count. The five List members start empty, carry no flag and
 * collect repeated entries.
 */
using System.Collections.Generic;

namespace Shark
{
	// The server's configuration, sent after the login: the server's opening date and the time windows, world levels and
	// base ids of the running activities (recharge, festival shop/drop/sign-in, merged-server events, card events, ...).
	// GCServerConfigHandler copies it into GameManager.ServerCfg (ServerConfig). Times are DateTime ticks, the opening
	// date is yyyymmdd. The members are the ones the client reads; the tags follow the order they are read in.
	// No file of the tree gives its message id: it takes the first id above all others (GameOpcode, EMessageCode).
	[global::Message(2228)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ServerConfig
	{
		/// <summary>
		/// Only the DataServerOpen setter sets this flag and nothing in the class clears it. Once
		/// the property is assigned, even with 0, the member stays marked as sent for the life of
		/// the instance.
		/// </summary>
		private bool DataServerOpenHasVal;
		/// <summary>
		/// The public backing field has no ProtoMember attribute, so protobuf-net goes through the
		/// property. A value written here directly is kept in memory but stays off the wire unless
		/// the flag was already raised.
		/// </summary>
		public int _DataServerOpen;
		/// <summary>
		/// Tags 1 to 15 fit their key in one byte. The protobuf key is the tag shifted left three
		/// bits, or'ed with wire type 0 for varints, so tag 1 gives (1 &lt;&lt; 3) | 0 = 8, a
		/// single varint byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public int DataServerOpen
		{
			get { return _DataServerOpen; }
			// To decode the yyyymmdd int, value / 10000 is the year, value / 100 % 100 the month
			// and value % 100 the day; an absent member reads 0 and decodes to 0 in all three
			// parts.
			set { _DataServerOpen = value; DataServerOpenHasVal = true; }
		}
		/// <summary>
		/// protobuf-net finds this property by the member name plus Specified. A false result keeps
		/// tag 1 out of the output, and a parsed message that held tag 1 has set the flag through
		/// the setter.
		/// </summary>
		public bool DataServerOpenSpecified { get { return DataServerOpenHasVal; } }

		private bool ActivityRechargeStartHasVal;
		/// <summary>
		/// A tick count of at least 2^56, about 228 years past DateTime.MinValue, needs all nine
		/// 7-bit groups of a varint, so each such time costs nine bytes after its key.
		/// </summary>
		public long _ActivityRechargeStart;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public long ActivityRechargeStart
		{
			get { return _ActivityRechargeStart; }
			// Assigning 0 still raises the flag and sends tag 2 with the value 0. Leaving the
			// property untouched sends nothing; the reader's field then also reads 0, and the two
			// cases differ only in ActivityRechargeStartSpecified.
			set { _ActivityRechargeStart = value; ActivityRechargeStartHasVal = true; }
		}
		public bool ActivityRechargeStartSpecified { get { return ActivityRechargeStartHasVal; } }

		/// <summary>
		/// protobuf-net's default encoding for an int with no DataFormat is a plain varint, not
		/// ZigZag. Values 0 to 127 take one byte, and a negative value takes ten because it is
		/// sign-extended to 64 bits.
		/// </summary>
		private bool ActivityRechargeWorldLvlHasVal;
		public int _ActivityRechargeWorldLvl;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public int ActivityRechargeWorldLvl
		{
			get { return _ActivityRechargeWorldLvl; }
			set { _ActivityRechargeWorldLvl = value; ActivityRechargeWorldLvlHasVal = true; }
		}
		public bool ActivityRechargeWorldLvlSpecified { get { return ActivityRechargeWorldLvlHasVal; } }

		/// <summary>
		/// Tags 2 to 5 read start, world level, award index and end; the fire-work, all-people and
		/// rank groups repeat that four-member layout.
		/// </summary>
		private bool ActivityRechargeAwardIndexHasVal;
		public int _ActivityRechargeAwardIndex;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int ActivityRechargeAwardIndex
		{
			get { return _ActivityRechargeAwardIndex; }
			set { _ActivityRechargeAwardIndex = value; ActivityRechargeAwardIndexHasVal = true; }
		}
		public bool ActivityRechargeAwardIndexSpecified { get { return ActivityRechargeAwardIndexHasVal; } }

		/// <summary>
		/// End minus ActivityRechargeStart, both in ticks, divided by TimeSpan.TicksPerDay
		/// (864,000,000,000) gives the span in days, so a difference of 2,592,000,000,000 ticks is
		/// 3 days. The end has its own flag, so a start can arrive without an end.
		/// </summary>
		private bool ActivityRechargeEndHasVal;
		public long _ActivityRechargeEnd;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public long ActivityRechargeEnd
		{
			get { return _ActivityRechargeEnd; }
			set { _ActivityRechargeEnd = value; ActivityRechargeEndHasVal = true; }
		}
		public bool ActivityRechargeEndSpecified { get { return ActivityRechargeEndHasVal; } }

		/// <summary>
		/// Tags 6 to 9 hold the fire-work group in the same start, world level, award index, end
		/// order, and each of the four carries its own flag.
		/// </summary>
		private bool ActivityFireWorkStartHasVal;
		public long _ActivityFireWorkStart;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public long ActivityFireWorkStart
		{
			get { return _ActivityFireWorkStart; }
			set { _ActivityFireWorkStart = value; ActivityFireWorkStartHasVal = true; }
		}
		public bool ActivityFireWorkStartSpecified { get { return ActivityFireWorkStartHasVal; } }

		/// <summary>
		/// An int world level written as a plain varint; 127 is the largest value that fits one
		/// byte after the one-byte key for tag 7.
		/// </summary>
		private bool ActivityFireWorkWorldLvlHasVal;
		public int _ActivityFireWorkWorldLvl;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false)]
		public int ActivityFireWorkWorldLvl
		{
			get { return _ActivityFireWorkWorldLvl; }
			set { _ActivityFireWorkWorldLvl = value; ActivityFireWorkWorldLvlHasVal = true; }
		}
		public bool ActivityFireWorkWorldLvlSpecified { get { return ActivityFireWorkWorldLvlHasVal; } }

		/// <summary>
		/// Value and Specified are independent: a parsed message without tag 8 leaves the index at
		/// 0 and ActivityFireWorkAwardIndexSpecified false, which is how "no index" differs from
		/// "index 0".
		/// </summary>
		private bool ActivityFireWorkAwardIndexHasVal;
		public int _ActivityFireWorkAwardIndex;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false)]
		public int ActivityFireWorkAwardIndex
		{
			get { return _ActivityFireWorkAwardIndex; }
			set { _ActivityFireWorkAwardIndex = value; ActivityFireWorkAwardIndexHasVal = true; }
		}
		public bool ActivityFireWorkAwardIndexSpecified { get { return ActivityFireWorkAwardIndexHasVal; } }

		/// <summary>
		/// Start and end are separate longs with no ordering check. An end below its start is
		/// stored as received, and a span computed from the two comes out negative.
		/// </summary>
		private bool ActivityFireWorkEndHasVal;
		public long _ActivityFireWorkEnd;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public long ActivityFireWorkEnd
		{
			get { return _ActivityFireWorkEnd; }
			set { _ActivityFireWorkEnd = value; ActivityFireWorkEndHasVal = true; }
		}
		public bool ActivityFireWorkEndSpecified { get { return ActivityFireWorkEndHasVal; } }

		/// <summary>
		/// Tags 10 to 13 hold the all-people group in the same start, world level, award index, end
		/// order.
		/// </summary>
		private bool ActivityAllPeopleStartHasVal;
		public long _ActivityAllPeopleStart;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public long ActivityAllPeopleStart
		{
			get { return _ActivityAllPeopleStart; }
			set { _ActivityAllPeopleStart = value; ActivityAllPeopleStartHasVal = true; }
		}
		public bool ActivityAllPeopleStartSpecified { get { return ActivityAllPeopleStartHasVal; } }

		/// <summary>
		/// Nothing ties the members of one group together, so a message may carry this world level
		/// while leaving the group's start and end unsent.
		/// </summary>
		private bool ActivityAllPeopleWorldLvlHasVal;
		public int _ActivityAllPeopleWorldLvl;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public int ActivityAllPeopleWorldLvl
		{
			get { return _ActivityAllPeopleWorldLvl; }
			set { _ActivityAllPeopleWorldLvl = value; ActivityAllPeopleWorldLvlHasVal = true; }
		}
		public bool ActivityAllPeopleWorldLvlSpecified { get { return ActivityAllPeopleWorldLvlHasVal; } }

		/// <summary>
		/// On the wire this member takes its one-byte key for tag 12, then one to five varint bytes
		/// for a non-negative value; 300, for example, is written as 0xAC 0x02.
		/// </summary>
		private bool ActivityAllPeopleAwardIndexHasVal;
		public int _ActivityAllPeopleAwardIndex;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public int ActivityAllPeopleAwardIndex
		{
			get { return _ActivityAllPeopleAwardIndex; }
			set { _ActivityAllPeopleAwardIndex = value; ActivityAllPeopleAwardIndexHasVal = true; }
		}
		public bool ActivityAllPeopleAwardIndexSpecified { get { return ActivityAllPeopleAwardIndexHasVal; } }

		/// <summary>
		/// A whole week from start to end is 7 × 864,000,000,000 = 6,048,000,000,000 ticks.
		/// </summary>
		private bool ActivityAllPeopleEndHasVal;
		public long _ActivityAllPeopleEnd;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public long ActivityAllPeopleEnd
		{
			get { return _ActivityAllPeopleEnd; }
			set { _ActivityAllPeopleEnd = value; ActivityAllPeopleEndHasVal = true; }
		}
		public bool ActivityAllPeopleEndSpecified { get { return ActivityAllPeopleEndHasVal; } }

		/// <summary>
		/// Tags 14 to 17 hold the rank group; its start keeps the ActivityRank prefix, while the
		/// next two members use AActivityRank.
		/// </summary>
		private bool ActivityRankStartHasVal;
		public long _ActivityRankStart;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false)]
		public long ActivityRankStart
		{
			get { return _ActivityRankStart; }
			set { _ActivityRankStart = value; ActivityRankStartHasVal = true; }
		}
		public bool ActivityRankStartSpecified { get { return ActivityRankStartHasVal; } }

		/// <summary>
		/// protobuf-net matches members by tag number, not by name. The AActivityRank prefix of
		/// this member and the next can be renamed in code without changing what tag 15 reads, but
		/// changing the tag would move the data.
		/// </summary>
		private bool AActivityRankWorldLvlHasVal;
		public int _AActivityRankWorldLvl;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false)]
		public int AActivityRankWorldLvl
		{
			get { return _AActivityRankWorldLvl; }
			set { _AActivityRankWorldLvl = value; AActivityRankWorldLvlHasVal = true; }
		}
		public bool AActivityRankWorldLvlSpecified { get { return AActivityRankWorldLvlHasVal; } }

		/// <summary>
		/// Tag 16 is the first whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128 exceeds the
		/// seven bits one varint byte holds, so the key is written 0x80 0x01. Every member from
		/// here on pays that extra byte.
		/// </summary>
		private bool AActivityRankAwardIndexHasVal;
		public int _AActivityRankAwardIndex;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false)]
		public int AActivityRankAwardIndex
		{
			get { return _AActivityRankAwardIndex; }
			set { _AActivityRankAwardIndex = value; AActivityRankAwardIndexHasVal = true; }
		}
		public bool AActivityRankAwardIndexSpecified { get { return AActivityRankAwardIndexHasVal; } }

		/// <summary>
		/// The rank end closes the last of the four start, world level, award index, end groups;
		/// the members after it no longer follow that layout.
		/// </summary>
		private bool ActivityRankEndHasVal;
		public long _ActivityRankEnd;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false)]
		public long ActivityRankEnd
		{
			get { return _ActivityRankEnd; }
			set { _ActivityRankEnd = value; ActivityRankEndHasVal = true; }
		}
		public bool ActivityRankEndSpecified { get { return ActivityRankEndHasVal; } }

		/// <summary>
		/// These guild-battle values are ints, unlike the long times. int.MaxValue ticks is only
		/// about 214.7 seconds, so they cannot carry the tick counts the long members use.
		/// </summary>
		private bool GuildBattleReadyTimeHasVal;
		public int _GuildBattleReadyTime;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false)]
		public int GuildBattleReadyTime
		{
			get { return _GuildBattleReadyTime; }
			set { _GuildBattleReadyTime = value; GuildBattleReadyTimeHasVal = true; }
		}
		public bool GuildBattleReadyTimeSpecified { get { return GuildBattleReadyTimeHasVal; } }

		/// <summary>
		/// Each of the four guild-battle ints at tags 18 to 21 has its own flag, so any subset of
		/// them can arrive; the absent ones read 0.
		/// </summary>
		private bool GuildBattleOneStartTimeHasVal;
		public int _GuildBattleOneStartTime;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false)]
		public int GuildBattleOneStartTime
		{
			get { return _GuildBattleOneStartTime; }
			set { _GuildBattleOneStartTime = value; GuildBattleOneStartTimeHasVal = true; }
		}
		public bool GuildBattleOneStartTimeSpecified { get { return GuildBattleOneStartTimeHasVal; } }

		/// <summary>
		/// A plain int varint under tag 20; values up to 16,383 fit in two bytes after the two-byte
		/// key, since two varint bytes carry 14 bits.
		/// </summary>
		private bool GuildBattleEndTwoStartTimeHasVal;
		public int _GuildBattleEndTwoStartTime;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false)]
		public int GuildBattleEndTwoStartTime
		{
			get { return _GuildBattleEndTwoStartTime; }
			set { _GuildBattleEndTwoStartTime = value; GuildBattleEndTwoStartTimeHasVal = true; }
		}
		public bool GuildBattleEndTwoStartTimeSpecified { get { return GuildBattleEndTwoStartTimeHasVal; } }

		/// <summary>
		/// The last guild-battle int. A negative value would be sign-extended and written as ten
		/// varint bytes, because no ZigZag DataFormat is set.
		/// </summary>
		private bool GuildBattleNotBeginTimeHasVal;
		public int _GuildBattleNotBeginTime;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false)]
		public int GuildBattleNotBeginTime
		{
			get { return _GuildBattleNotBeginTime; }
			set { _GuildBattleNotBeginTime = value; GuildBattleNotBeginTimeHasVal = true; }
		}
		public bool GuildBattleNotBeginTimeSpecified { get { return GuildBattleNotBeginTimeHasVal; } }

		/// <summary>
		/// Tags 22 to 29 are four start and end pairs: one-recharge, one-consume, total-recharge
		/// and total-consume.
		/// </summary>
		private bool OneRechargeStartTimeHasVal;
		public long _OneRechargeStartTime;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false)]
		public long OneRechargeStartTime
		{
			get { return _OneRechargeStartTime; }
			set { _OneRechargeStartTime = value; OneRechargeStartTimeHasVal = true; }
		}
		public bool OneRechargeStartTimeSpecified { get { return OneRechargeStartTimeHasVal; } }

		/// <summary>
		/// If a start arrives without this end, the end reads 0, so any comparison of a positive
		/// current tick count against it as "now &lt; end" fails.
		/// </summary>
		private bool OneRechargeEndTimeHasVal;
		public long _OneRechargeEndTime;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false)]
		public long OneRechargeEndTime
		{
			get { return _OneRechargeEndTime; }
			set { _OneRechargeEndTime = value; OneRechargeEndTimeHasVal = true; }
		}
		public bool OneRechargeEndTimeSpecified { get { return OneRechargeEndTimeHasVal; } }

		/// <summary>
		/// Each pair member stands alone on the wire; the one-consume start may arrive while the
		/// one-recharge pair is unsent, and neither affects the other's flags.
		/// </summary>
		private bool OneConsumeStartTimeHasVal;
		public long _OneConsumeStartTime;
		[global::ProtoBuf.ProtoMember(24, IsRequired = false)]
		public long OneConsumeStartTime
		{
			get { return _OneConsumeStartTime; }
			set { _OneConsumeStartTime = value; OneConsumeStartTimeHasVal = true; }
		}
		public bool OneConsumeStartTimeSpecified { get { return OneConsumeStartTimeHasVal; } }

		/// <summary>
		/// A one-day window from OneConsumeStartTime ends 864,000,000,000 ticks later, and a
		/// twelve-hour window ends 432,000,000,000 ticks later.
		/// </summary>
		private bool OneConsumeEndTimeHasVal;
		public long _OneConsumeEndTime;
		[global::ProtoBuf.ProtoMember(25, IsRequired = false)]
		public long OneConsumeEndTime
		{
			get { return _OneConsumeEndTime; }
			set { _OneConsumeEndTime = value; OneConsumeEndTimeHasVal = true; }
		}
		public bool OneConsumeEndTimeSpecified { get { return OneConsumeEndTimeHasVal; } }

		/// <summary>
		/// The total-recharge window uses tags 26 and 27, each written only once its setter has
		/// run.
		/// </summary>
		private bool TotalRechargeStartTimeHasVal;
		public long _TotalRechargeStartTime;
		[global::ProtoBuf.ProtoMember(26, IsRequired = false)]
		public long TotalRechargeStartTime
		{
			get { return _TotalRechargeStartTime; }
			set { _TotalRechargeStartTime = value; TotalRechargeStartTimeHasVal = true; }
		}
		public bool TotalRechargeStartTimeSpecified { get { return TotalRechargeStartTimeHasVal; } }

		/// <summary>
		/// TimeSpan.TicksPerHour is 36,000,000,000, so an end 180,000,000,000 ticks after the start
		/// marks a five-hour window.
		/// </summary>
		private bool TotalRechargeEndTimeHasVal;
		public long _TotalRechargeEndTime;
		[global::ProtoBuf.ProtoMember(27, IsRequired = false)]
		public long TotalRechargeEndTime
		{
			get { return _TotalRechargeEndTime; }
			set { _TotalRechargeEndTime = value; TotalRechargeEndTimeHasVal = true; }
		}
		public bool TotalRechargeEndTimeSpecified { get { return TotalRechargeEndTimeHasVal; } }

		/// <summary>
		/// The total-consume window uses tags 28 and 29, the last of the four pairs that start at
		/// tag 22.
		/// </summary>
		private bool TotalConsumeStartTimeHasVal;
		public long _TotalConsumeStartTime;
		[global::ProtoBuf.ProtoMember(28, IsRequired = false)]
		public long TotalConsumeStartTime
		{
			get { return _TotalConsumeStartTime; }
			set { _TotalConsumeStartTime = value; TotalConsumeStartTimeHasVal = true; }
		}
		public bool TotalConsumeStartTimeSpecified { get { return TotalConsumeStartTimeHasVal; } }

		/// <summary>
		/// This is the last member of the four pairs; the next group, TianXingBaoGe, puts its end
		/// tag before its start.
		/// </summary>
		private bool TotalConsumeEndTimeHasVal;
		public long _TotalConsumeEndTime;
		[global::ProtoBuf.ProtoMember(29, IsRequired = false)]
		public long TotalConsumeEndTime
		{
			get { return _TotalConsumeEndTime; }
			set { _TotalConsumeEndTime = value; TotalConsumeEndTimeHasVal = true; }
		}
		public bool TotalConsumeEndTimeSpecified { get { return TotalConsumeEndTimeHasVal; } }

		/// <summary>
		/// Here the end takes tag 30 and the start tag 31, the reverse of the pairs above.
		/// protobuf-net keys by tag, so swapping the two numbers would exchange start and end in
		/// every message already written in this layout.
		/// </summary>
		private bool TianXingBaoGeEndTimeHasVal;
		public long _TianXingBaoGeEndTime;
		[global::ProtoBuf.ProtoMember(30, IsRequired = false)]
		public long TianXingBaoGeEndTime
		{
			get { return _TianXingBaoGeEndTime; }
			set { _TianXingBaoGeEndTime = value; TianXingBaoGeEndTimeHasVal = true; }
		}
		public bool TianXingBaoGeEndTimeSpecified { get { return TianXingBaoGeEndTimeHasVal; } }

		/// <summary>
		/// The TianXingBaoGe start uses tag 31; declaration order in the class has no effect on the
		/// wire, only the tag does.
		/// </summary>
		private bool TianXingBaoGeStartTimeHasVal;
		public long _TianXingBaoGeStartTime;
		[global::ProtoBuf.ProtoMember(31, IsRequired = false)]
		public long TianXingBaoGeStartTime
		{
			get { return _TianXingBaoGeStartTime; }
			set { _TianXingBaoGeStartTime = value; TianXingBaoGeStartTimeHasVal = true; }
		}
		public bool TianXingBaoGeStartTimeSpecified { get { return TianXingBaoGeStartTimeHasVal; } }

		/// <summary>
		/// XianShiQiangGou repeats the end-first order, with the end at tag 32 and the start at 33.
		/// </summary>
		private bool XianShiQiangGouEndTimeHasVal;
		public long _XianShiQiangGouEndTime;
		[global::ProtoBuf.ProtoMember(32, IsRequired = false)]
		public long XianShiQiangGouEndTime
		{
			get { return _XianShiQiangGouEndTime; }
			set { _XianShiQiangGouEndTime = value; XianShiQiangGouEndTimeHasVal = true; }
		}
		public bool XianShiQiangGouEndTimeSpecified { get { return XianShiQiangGouEndTimeHasVal; } }

		/// <summary>
		/// The XianShiQiangGou start uses tag 33. Like every long here it is a varint, so an
		/// assigned 0 costs one byte and is still written.
		/// </summary>
		private bool XianShiQiangGouStartTimeHasVal;
		public long _XianShiQiangGouStartTime;
		[global::ProtoBuf.ProtoMember(33, IsRequired = false)]
		public long XianShiQiangGouStartTime
		{
			get { return _XianShiQiangGouStartTime; }
			set { _XianShiQiangGouStartTime = value; XianShiQiangGouStartTimeHasVal = true; }
		}
		public bool XianShiQiangGouStartTimeSpecified { get { return XianShiQiangGouStartTimeHasVal; } }

		/// <summary>
		/// Start and duration are two ints, not a long pair. An end derived as start + duration in
		/// int arithmetic wraps negative once the sum passes 2,147,483,647.
		/// </summary>
		private bool PetExpCriticalStartTimeHasVal;
		public int _PetExpCriticalStartTime;
		[global::ProtoBuf.ProtoMember(34, IsRequired = false)]
		public int PetExpCriticalStartTime
		{
			get { return _PetExpCriticalStartTime; }
			set { _PetExpCriticalStartTime = value; PetExpCriticalStartTimeHasVal = true; }
		}
		public bool PetExpCriticalStartTimeSpecified { get { return PetExpCriticalStartTimeHasVal; } }

		/// <summary>
		/// An unsent duration reads 0, so start + duration equals the start and the window is
		/// empty.
		/// </summary>
		private bool PetExpCriticalDurationHasVal;
		public int _PetExpCriticalDuration;
		[global::ProtoBuf.ProtoMember(35, IsRequired = false)]
		public int PetExpCriticalDuration
		{
			get { return _PetExpCriticalDuration; }
			set { _PetExpCriticalDuration = value; PetExpCriticalDurationHasVal = true; }
		}
		public bool PetExpCriticalDurationSpecified { get { return PetExpCriticalDurationHasVal; } }

		/// <summary>
		/// YunGou window in ticks at tags 36 and 37; a half-hour span is 18,000,000,000 ticks (30 ×
		/// TimeSpan.TicksPerMinute, 600,000,000).
		/// </summary>
		private bool YunGouStartTimeHasVal;
		public long _YunGouStartTime;
		[global::ProtoBuf.ProtoMember(36, IsRequired = false)]
		public long YunGouStartTime
		{
			get { return _YunGouStartTime; }
			set { _YunGouStartTime = value; YunGouStartTimeHasVal = true; }
		}
		public bool YunGouStartTimeSpecified { get { return YunGouStartTimeHasVal; } }

		/// <summary>
		/// The YunGou end has a flag separate from the start's, so one may arrive without the
		/// other.
		/// </summary>
		private bool YunGouEndTimeHasVal;
		public long _YunGouEndTime;
		[global::ProtoBuf.ProtoMember(37, IsRequired = false)]
		public long YunGouEndTime
		{
			get { return _YunGouEndTime; }
			set { _YunGouEndTime = value; YunGouEndTimeHasVal = true; }
		}
		public bool YunGouEndTimeSpecified { get { return YunGouEndTimeHasVal; } }

		/// <summary>
		/// TunGouType is an int code placed after the YunGou pair; the class defines no values for
		/// it, and unsent it reads 0.
		/// </summary>
		private bool TunGouTypeHasVal;
		public int _TunGouType;
		[global::ProtoBuf.ProtoMember(38, IsRequired = false)]
		public int TunGouType
		{
			get { return _TunGouType; }
			set { _TunGouType = value; TunGouTypeHasVal = true; }
		}
		public bool TunGouTypeSpecified { get { return TunGouTypeHasVal; } }

		/// <summary>
		/// This member is an int despite its Is prefix, so more than two values can arrive: a test
		/// against 1 and a test against nonzero disagree when 2 is sent. Unsent, it reads 0.
		/// </summary>
		private bool IsCanShowCDKHasVal;
		public int _IsCanShowCDK;
		[global::ProtoBuf.ProtoMember(39, IsRequired = false)]
		public int IsCanShowCDK
		{
			get { return _IsCanShowCDK; }
			set { _IsCanShowCDK = value; IsCanShowCDKHasVal = true; }
		}
		public bool IsCanShowCDKSpecified { get { return IsCanShowCDKHasVal; } }

		/// <summary>
		/// FesCarnival puts its end first at tag 40 and its start at 41, like TianXingBaoGe; the
		/// tag numbers, not the names, fix which is which.
		/// </summary>
		private bool FesCarnivalEndTimeHasVal;
		public long _FesCarnivalEndTime;
		[global::ProtoBuf.ProtoMember(40, IsRequired = false)]
		public long FesCarnivalEndTime
		{
			get { return _FesCarnivalEndTime; }
			set { _FesCarnivalEndTime = value; FesCarnivalEndTimeHasVal = true; }
		}
		public bool FesCarnivalEndTimeSpecified { get { return FesCarnivalEndTimeHasVal; } }

		/// <summary>
		/// As a DateTime tick count, this value converts back with new DateTime(value), which
		/// throws for values below 0 or above DateTime.MaxValue.Ticks.
		/// </summary>
		private bool FesCarnivalStartTimeHasVal;
		public long _FesCarnivalStartTime;
		[global::ProtoBuf.ProtoMember(41, IsRequired = false)]
		public long FesCarnivalStartTime
		{
			get { return _FesCarnivalStartTime; }
			set { _FesCarnivalStartTime = value; FesCarnivalStartTimeHasVal = true; }
		}
		public bool FesCarnivalStartTimeSpecified { get { return FesCarnivalStartTimeHasVal; } }

		/// <summary>
		/// The FesRandomShop window uses tags 42 and 43 in start-then-end order again; an absent
		/// start reads 0, and new DateTime(0) is DateTime.MinValue.
		/// </summary>
		private bool FesRandomShopStartTimeHasVal;
		public long _FesRandomShopStartTime;
		[global::ProtoBuf.ProtoMember(42, IsRequired = false)]
		public long FesRandomShopStartTime
		{
			get { return _FesRandomShopStartTime; }
			set { _FesRandomShopStartTime = value; FesRandomShopStartTimeHasVal = true; }
		}
		public bool FesRandomShopStartTimeSpecified { get { return FesRandomShopStartTimeHasVal; } }

		/// <summary>
		/// Comparing two tick counts is a plain long comparison, so end &gt; start holds exactly
		/// when the end moment is later.
		/// </summary>
		private bool FesRandomShopEndTimeHasVal;
		public long _FesRandomShopEndTime;
		[global::ProtoBuf.ProtoMember(43, IsRequired = false)]
		public long FesRandomShopEndTime
		{
			get { return _FesRandomShopEndTime; }
			set { _FesRandomShopEndTime = value; FesRandomShopEndTimeHasVal = true; }
		}
		public bool FesRandomShopEndTimeSpecified { get { return FesRandomShopEndTimeHasVal; } }

		/// <summary>
		/// This is the first festival sign-in window. A second one comes at tags 117 and 118 with
		/// its own flags, so the two can be sent independently.
		/// </summary>
		private bool FestivalSignInStartHasVal;
		public long _FestivalSignInStart;
		[global::ProtoBuf.ProtoMember(44, IsRequired = false)]
		public long FestivalSignInStart
		{
			get { return _FestivalSignInStart; }
			set { _FestivalSignInStart = value; FestivalSignInStartHasVal = true; }
		}
		public bool FestivalSignInStartSpecified { get { return FestivalSignInStartHasVal; } }

		/// <summary>
		/// End of the first sign-in window at tag 45; an eight-byte varint covers tick counts from
		/// 2^49 up to just under 2^56.
		/// </summary>
		private bool FestivalSignInEndHasVal;
		public long _FestivalSignInEnd;
		[global::ProtoBuf.ProtoMember(45, IsRequired = false)]
		public long FestivalSignInEnd
		{
			get { return _FestivalSignInEnd; }
			set { _FestivalSignInEnd = value; FestivalSignInEndHasVal = true; }
		}
		public bool FestivalSignInEndSpecified { get { return FestivalSignInEndHasVal; } }

		/// <summary>
		/// FestivalMonster start at tag 46; its key is 46 &lt;&lt; 3 = 368, written 0xF0 0x02.
		/// </summary>
		private bool FestivalMonsterStartHasVal;
		public long _FestivalMonsterStart;
		[global::ProtoBuf.ProtoMember(46, IsRequired = false)]
		public long FestivalMonsterStart
		{
			get { return _FestivalMonsterStart; }
			set { _FestivalMonsterStart = value; FestivalMonsterStartHasVal = true; }
		}
		public bool FestivalMonsterStartSpecified { get { return FestivalMonsterStartHasVal; } }

		/// <summary>
		/// If this end is unsent while the start is sent, it reads 0, below every positive start.
		/// </summary>
		private bool FestivalMonsterEndHasVal;
		public long _FestivalMonsterEnd;
		[global::ProtoBuf.ProtoMember(47, IsRequired = false)]
		public long FestivalMonsterEnd
		{
			get { return _FestivalMonsterEnd; }
			set { _FestivalMonsterEnd = value; FestivalMonsterEndHasVal = true; }
		}
		public bool FestivalMonsterEndSpecified { get { return FestivalMonsterEndHasVal; } }

		/// <summary>
		/// This is the first festival drop window. Further drop windows at tags 126 to 129 and 130
		/// to 133 are each followed by two int ids, while this one has no ids next to it.
		/// </summary>
		private bool FestivalDropStartHasVal;
		public long _FestivalDropStart;
		[global::ProtoBuf.ProtoMember(48, IsRequired = false)]
		public long FestivalDropStart
		{
			get { return _FestivalDropStart; }
			set { _FestivalDropStart = value; FestivalDropStartHasVal = true; }
		}
		public bool FestivalDropStartSpecified { get { return FestivalDropStartHasVal; } }

		/// <summary>
		/// The numbered later drop sets are separate members, so a message may carry set 2 while
		/// this set is left unsent.
		/// </summary>
		private bool FestivalDropEndHasVal;
		public long _FestivalDropEnd;
		[global::ProtoBuf.ProtoMember(49, IsRequired = false)]
		public long FestivalDropEnd
		{
			get { return _FestivalDropEnd; }
			set { _FestivalDropEnd = value; FestivalDropEndHasVal = true; }
		}
		public bool FestivalDropEndSpecified { get { return FestivalDropEndHasVal; } }

		/// <summary>
		/// This is the first festival shop window. Sets 2 and 3 follow at tags 120 to 122 and 123
		/// to 125, each with a long id after its times.
		/// </summary>
		private bool FestivalShopStartHasVal;
		public long _FestivalShopStart;
		[global::ProtoBuf.ProtoMember(50, IsRequired = false)]
		public long FestivalShopStart
		{
			get { return _FestivalShopStart; }
			set { _FestivalShopStart = value; FestivalShopStartHasVal = true; }
		}
		public bool FestivalShopStartSpecified { get { return FestivalShopStartHasVal; } }

		/// <summary>
		/// The three shop sets share no storage, so reading one tells nothing about the others.
		/// </summary>
		private bool FestivalShopEndHasVal;
		public long _FestivalShopEnd;
		[global::ProtoBuf.ProtoMember(51, IsRequired = false)]
		public long FestivalShopEnd
		{
			get { return _FestivalShopEnd; }
			set { _FestivalShopEnd = value; FestivalShopEndHasVal = true; }
		}
		public bool FestivalShopEndSpecified { get { return FestivalShopEndHasVal; } }

		/// <summary>
		/// TreasurePlace has a start and end pair followed by two ints, TreasurePlaceNumOfIndex and
		/// a world level, at tags 52 to 55.
		/// </summary>
		private bool TreasurePlaceStartTimeHasVal;
		public long _TreasurePlaceStartTime;
		[global::ProtoBuf.ProtoMember(52, IsRequired = false)]
		public long TreasurePlaceStartTime
		{
			get { return _TreasurePlaceStartTime; }
			set { _TreasurePlaceStartTime = value; TreasurePlaceStartTimeHasVal = true; }
		}
		public bool TreasurePlaceStartTimeSpecified { get { return TreasurePlaceStartTimeHasVal; } }

		/// <summary>
		/// A 10-day TreasurePlace window spans 8,640,000,000,000 ticks.
		/// </summary>
		private bool TreasurePlaceEndTimeHasVal;
		public long _TreasurePlaceEndTime;
		[global::ProtoBuf.ProtoMember(53, IsRequired = false)]
		public long TreasurePlaceEndTime
		{
			get { return _TreasurePlaceEndTime; }
			set { _TreasurePlaceEndTime = value; TreasurePlaceEndTimeHasVal = true; }
		}
		public bool TreasurePlaceEndTimeSpecified { get { return TreasurePlaceEndTimeHasVal; } }

		/// <summary>
		/// Sent as 0 or absent, this int reads 0 either way; only TreasurePlaceNumOfIndexSpecified
		/// tells the two apart.
		/// </summary>
		private bool TreasurePlaceNumOfIndexHasVal;
		public int _TreasurePlaceNumOfIndex;
		[global::ProtoBuf.ProtoMember(54, IsRequired = false)]
		public int TreasurePlaceNumOfIndex
		{
			get { return _TreasurePlaceNumOfIndex; }
			set { _TreasurePlaceNumOfIndex = value; TreasurePlaceNumOfIndexHasVal = true; }
		}
		public bool TreasurePlaceNumOfIndexSpecified { get { return TreasurePlaceNumOfIndexHasVal; } }

		/// <summary>
		/// A world level of 128 is the first value that needs two varint bytes (0x80 0x01).
		/// </summary>
		private bool TreasurePlaceWorldLvlHasVal;
		public int _TreasurePlaceWorldLvl;
		[global::ProtoBuf.ProtoMember(55, IsRequired = false)]
		public int TreasurePlaceWorldLvl
		{
			get { return _TreasurePlaceWorldLvl; }
			set { _TreasurePlaceWorldLvl = value; TreasurePlaceWorldLvlHasVal = true; }
		}
		public bool TreasurePlaceWorldLvlSpecified { get { return TreasurePlaceWorldLvlHasVal; } }

		/// <summary>
		/// Tags 56 to 58 are three int ids with boss, drop and exchange in their names; each stands
		/// alone and reads 0 when absent.
		/// </summary>
		private bool ActivityIdBossHasVal;
		public int _ActivityIdBoss;
		[global::ProtoBuf.ProtoMember(56, IsRequired = false)]
		public int ActivityIdBoss
		{
			get { return _ActivityIdBoss; }
			set { _ActivityIdBoss = value; ActivityIdBossHasVal = true; }
		}
		public bool ActivityIdBossSpecified { get { return ActivityIdBossHasVal; } }

		/// <summary>
		/// ActivityIdDrop2 and ActivityIdDrop3, at tags 128 and 132, are separate members with
		/// their own flags.
		/// </summary>
		private bool ActivityIdDropHasVal;
		public int _ActivityIdDrop;
		[global::ProtoBuf.ProtoMember(57, IsRequired = false)]
		public int ActivityIdDrop
		{
			get { return _ActivityIdDrop; }
			set { _ActivityIdDrop = value; ActivityIdDropHasVal = true; }
		}
		public bool ActivityIdDropSpecified { get { return ActivityIdDropHasVal; } }

		/// <summary>
		/// As a varint int, any id up to 2,097,151 fits in three bytes (21 bits).
		/// </summary>
		private bool ActivityIdExchangeHasVal;
		public int _ActivityIdExchange;
		[global::ProtoBuf.ProtoMember(58, IsRequired = false)]
		public int ActivityIdExchange
		{
			get { return _ActivityIdExchange; }
			set { _ActivityIdExchange = value; ActivityIdExchangeHasVal = true; }
		}
		public bool ActivityIdExchangeSpecified { get { return ActivityIdExchangeHasVal; } }

		/// <summary>
		/// ADDLExpClinetParam and ADDLExpClinetParam2 are two plain ints at tags 59 and 60; nothing
		/// in this class links them.
		/// </summary>
		private bool ADDLExpClinetParamHasVal;
		public int _ADDLExpClinetParam;
		[global::ProtoBuf.ProtoMember(59, IsRequired = false)]
		public int ADDLExpClinetParam
		{
			get { return _ADDLExpClinetParam; }
			set { _ADDLExpClinetParam = value; ADDLExpClinetParamHasVal = true; }
		}
		public bool ADDLExpClinetParamSpecified { get { return ADDLExpClinetParamHasVal; } }

		/// <summary>
		/// Sending 0 raises this flag just as any other value does.
		/// </summary>
		private bool ADDLExpClinetParam2HasVal;
		public int _ADDLExpClinetParam2;
		[global::ProtoBuf.ProtoMember(60, IsRequired = false)]
		public int ADDLExpClinetParam2
		{
			get { return _ADDLExpClinetParam2; }
			set { _ADDLExpClinetParam2 = value; ADDLExpClinetParam2HasVal = true; }
		}
		public bool ADDLExpClinetParam2Specified { get { return ADDLExpClinetParam2HasVal; } }

		/// <summary>
		/// A member named MergeActivityIdSignIn sits separately at tag 104, with its own flag.
		/// </summary>
		private bool ActivityIdSignInHasVal;
		public int _ActivityIdSignIn;
		[global::ProtoBuf.ProtoMember(61, IsRequired = false)]
		public int ActivityIdSignIn
		{
			get { return _ActivityIdSignIn; }
			set { _ActivityIdSignIn = value; ActivityIdSignInHasVal = true; }
		}
		public bool ActivityIdSignInSpecified { get { return ActivityIdSignInHasVal; } }

		/// <summary>
		/// ActivityId1 is a lone int under tag 62, and no other member of the class refers to it.
		/// </summary>
		private bool ActivityId1HasVal;
		public int _ActivityId1;
		[global::ProtoBuf.ProtoMember(62, IsRequired = false)]
		public int ActivityId1
		{
			get { return _ActivityId1; }
			set { _ActivityId1 = value; ActivityId1HasVal = true; }
		}
		public bool ActivityId1Specified { get { return ActivityId1HasVal; } }

		/// <summary>
		/// WorldCup carries five long times at tags 63 to 67: begin, end, point-shop end,
		/// not-active and rank-reward. Only the first two form a start and end pair by name.
		/// </summary>
		private bool WorldCupBeginTimeHasVal;
		public long _WorldCupBeginTime;
		[global::ProtoBuf.ProtoMember(63, IsRequired = false)]
		public long WorldCupBeginTime
		{
			get { return _WorldCupBeginTime; }
			set { _WorldCupBeginTime = value; WorldCupBeginTimeHasVal = true; }
		}
		public bool WorldCupBeginTimeSpecified { get { return WorldCupBeginTimeHasVal; } }

		/// <summary>
		/// Every varint byte except the last has 0x80 added, so the key for tag 64 (512) is written
		/// 0x80 0x04.
		/// </summary>
		private bool WorldCupEndTimeHasVal;
		public long _WorldCupEndTime;
		[global::ProtoBuf.ProtoMember(64, IsRequired = false)]
		public long WorldCupEndTime
		{
			get { return _WorldCupEndTime; }
			set { _WorldCupEndTime = value; WorldCupEndTimeHasVal = true; }
		}
		public bool WorldCupEndTimeSpecified { get { return WorldCupEndTimeHasVal; } }

		/// <summary>
		/// Like all the longs here, this third WorldCup time has its own flag and may arrive alone.
		/// </summary>
		private bool WorldCupPointShopEndTimeHasVal;
		public long _WorldCupPointShopEndTime;
		[global::ProtoBuf.ProtoMember(65, IsRequired = false)]
		public long WorldCupPointShopEndTime
		{
			get { return _WorldCupPointShopEndTime; }
			set { _WorldCupPointShopEndTime = value; WorldCupPointShopEndTimeHasVal = true; }
		}
		public bool WorldCupPointShopEndTimeSpecified { get { return WorldCupPointShopEndTimeHasVal; } }

		/// <summary>
		/// The tick count of midnight on any day is a multiple of 864,000,000,000, so value %
		/// TimeSpan.TicksPerDay gives the time of day.
		/// </summary>
		private bool WorldCupNotActiveTimeHasVal;
		public long _WorldCupNotActiveTime;
		[global::ProtoBuf.ProtoMember(66, IsRequired = false)]
		public long WorldCupNotActiveTime
		{
			get { return _WorldCupNotActiveTime; }
			set { _WorldCupNotActiveTime = value; WorldCupNotActiveTimeHasVal = true; }
		}
		public bool WorldCupNotActiveTimeSpecified { get { return WorldCupNotActiveTimeHasVal; } }

		/// <summary>
		/// This is the last WorldCup member. An absent value reads 0, and new DateTime(0) lands on
		/// DateTime.MinValue rather than failing.
		/// </summary>
		private bool WorldCupRankRewardTimeHasVal;
		public long _WorldCupRankRewardTime;
		[global::ProtoBuf.ProtoMember(67, IsRequired = false)]
		public long WorldCupRankRewardTime
		{
			get { return _WorldCupRankRewardTime; }
			set { _WorldCupRankRewardTime = value; WorldCupRankRewardTimeHasVal = true; }
		}
		public bool WorldCupRankRewardTimeSpecified { get { return WorldCupRankRewardTimeHasVal; } }

		/// <summary>
		/// PlayMethodBroadcastLimit is an int placed between the WorldCup times and the id block;
		/// its flag alone says whether the server set it.
		/// </summary>
		private bool PlayMethodBroadcastLimitHasVal;
		public int _PlayMethodBroadcastLimit;
		[global::ProtoBuf.ProtoMember(68, IsRequired = false)]
		public int PlayMethodBroadcastLimit
		{
			get { return _PlayMethodBroadcastLimit; }
			set { _PlayMethodBroadcastLimit = value; PlayMethodBroadcastLimitHasVal = true; }
		}
		public bool PlayMethodBroadcastLimitSpecified { get { return PlayMethodBroadcastLimitHasVal; } }

		/// <summary>
		/// Tags 69 to 83 are fifteen int ids. Their names echo the groups above, but nothing in
		/// this class ties any of them to those start and end times.
		/// </summary>
		private bool RechargeActivityBaseIdHasVal;
		public int _RechargeActivityBaseId;
		[global::ProtoBuf.ProtoMember(69, IsRequired = false)]
		public int RechargeActivityBaseId
		{
			get { return _RechargeActivityBaseId; }
			set { _RechargeActivityBaseId = value; RechargeActivityBaseIdHasVal = true; }
		}
		public bool RechargeActivityBaseIdSpecified { get { return RechargeActivityBaseIdHasVal; } }

		/// <summary>
		/// This id reads 0 when absent, so 0 can be told from unsent only through
		/// FireWorkActivityBaseIdSpecified.
		/// </summary>
		private bool FireWorkActivityBaseIdHasVal;
		public int _FireWorkActivityBaseId;
		[global::ProtoBuf.ProtoMember(70, IsRequired = false)]
		public int FireWorkActivityBaseId
		{
			get { return _FireWorkActivityBaseId; }
			set { _FireWorkActivityBaseId = value; FireWorkActivityBaseIdHasVal = true; }
		}
		public bool FireWorkActivityBaseIdSpecified { get { return FireWorkActivityBaseIdHasVal; } }

		/// <summary>
		/// Like each id here, this member is written only after the setter has run on the sending
		/// side.
		/// </summary>
		private bool AllPeopleActivityBaseIdHasVal;
		public int _AllPeopleActivityBaseId;
		[global::ProtoBuf.ProtoMember(71, IsRequired = false)]
		public int AllPeopleActivityBaseId
		{
			get { return _AllPeopleActivityBaseId; }
			set { _AllPeopleActivityBaseId = value; AllPeopleActivityBaseIdHasVal = true; }
		}
		public bool AllPeopleActivityBaseIdSpecified { get { return AllPeopleActivityBaseIdHasVal; } }

		/// <summary>
		/// Setting the property twice keeps the last value; the flag stays true either way.
		/// </summary>
		private bool RankActivityBaseIdHasVal;
		public int _RankActivityBaseId;
		[global::ProtoBuf.ProtoMember(72, IsRequired = false)]
		public int RankActivityBaseId
		{
			get { return _RankActivityBaseId; }
			set { _RankActivityBaseId = value; RankActivityBaseIdHasVal = true; }
		}
		public bool RankActivityBaseIdSpecified { get { return RankActivityBaseIdHasVal; } }

		/// <summary>
		/// No time pair anywhere in the message carries the JiuTian name.
		/// </summary>
		private bool JiuTianActivityBaseIdHasVal;
		public int _JiuTianActivityBaseId;
		[global::ProtoBuf.ProtoMember(73, IsRequired = false)]
		public int JiuTianActivityBaseId
		{
			get { return _JiuTianActivityBaseId; }
			set { _JiuTianActivityBaseId = value; JiuTianActivityBaseIdHasVal = true; }
		}
		public bool JiuTianActivityBaseIdSpecified { get { return JiuTianActivityBaseIdHasVal; } }

		/// <summary>
		/// The int ids use the same varint width as the world levels: 1 to 5 bytes when
		/// non-negative.
		/// </summary>
		private bool OneRechargeActivityBaseIdHasVal;
		public int _OneRechargeActivityBaseId;
		[global::ProtoBuf.ProtoMember(74, IsRequired = false)]
		public int OneRechargeActivityBaseId
		{
			get { return _OneRechargeActivityBaseId; }
			set { _OneRechargeActivityBaseId = value; OneRechargeActivityBaseIdHasVal = true; }
		}
		public bool OneRechargeActivityBaseIdSpecified { get { return OneRechargeActivityBaseIdHasVal; } }

		/// <summary>
		/// The class keeps no check that this id arrives together with the one-consume times.
		/// </summary>
		private bool OneConsumeActivityBaseIdHasVal;
		public int _OneConsumeActivityBaseId;
		[global::ProtoBuf.ProtoMember(75, IsRequired = false)]
		public int OneConsumeActivityBaseId
		{
			get { return _OneConsumeActivityBaseId; }
			set { _OneConsumeActivityBaseId = value; OneConsumeActivityBaseIdHasVal = true; }
		}
		public bool OneConsumeActivityBaseIdSpecified { get { return OneConsumeActivityBaseIdHasVal; } }

		/// <summary>
		/// An id of 16,384 is the smallest value that needs three varint bytes.
		/// </summary>
		private bool TotalRechargeActivityBaseIdHasVal;
		public int _TotalRechargeActivityBaseId;
		[global::ProtoBuf.ProtoMember(76, IsRequired = false)]
		public int TotalRechargeActivityBaseId
		{
			get { return _TotalRechargeActivityBaseId; }
			set { _TotalRechargeActivityBaseId = value; TotalRechargeActivityBaseIdHasVal = true; }
		}
		public bool TotalRechargeActivityBaseIdSpecified { get { return TotalRechargeActivityBaseIdHasVal; } }

		/// <summary>
		/// If a parsed message holds tag 77 twice, the last value wins, as protobuf does for
		/// repeated occurrences of a scalar field.
		/// </summary>
		private bool TotalConsumeActivityBaseIdHasVal;
		public int _TotalConsumeActivityBaseId;
		[global::ProtoBuf.ProtoMember(77, IsRequired = false)]
		public int TotalConsumeActivityBaseId
		{
			get { return _TotalConsumeActivityBaseId; }
			set { _TotalConsumeActivityBaseId = value; TotalConsumeActivityBaseIdHasVal = true; }
		}
		public bool TotalConsumeActivityBaseIdSpecified { get { return TotalConsumeActivityBaseIdHasVal; } }

		/// <summary>
		/// The TianXingBaoGe times sit at tags 30 and 31, in end-first order.
		/// </summary>
		private bool TianXingActivityBaseIdHasVal;
		public int _TianXingActivityBaseId;
		[global::ProtoBuf.ProtoMember(78, IsRequired = false)]
		public int TianXingActivityBaseId
		{
			get { return _TianXingActivityBaseId; }
			set { _TianXingActivityBaseId = value; TianXingActivityBaseIdHasVal = true; }
		}
		public bool TianXingActivityBaseIdSpecified { get { return TianXingActivityBaseIdHasVal; } }

		/// <summary>
		/// MergeXianShiQiangGouActBaseId, at tag 97, is a separate member with a similar name.
		/// </summary>
		private bool XianShiActivityBaseIdHasVal;
		public int _XianShiActivityBaseId;
		[global::ProtoBuf.ProtoMember(79, IsRequired = false)]
		public int XianShiActivityBaseId
		{
			get { return _XianShiActivityBaseId; }
			set { _XianShiActivityBaseId = value; XianShiActivityBaseIdHasVal = true; }
		}
		public bool XianShiActivityBaseIdSpecified { get { return XianShiActivityBaseIdHasVal; } }

		/// <summary>
		/// This id is an int, while SignInActivityBaseId2 at tag 119 is declared long.
		/// </summary>
		private bool SignInActivityBaseIdHasVal;
		public int _SignInActivityBaseId;
		[global::ProtoBuf.ProtoMember(80, IsRequired = false)]
		public int SignInActivityBaseId
		{
			get { return _SignInActivityBaseId; }
			set { _SignInActivityBaseId = value; SignInActivityBaseIdHasVal = true; }
		}
		public bool SignInActivityBaseIdSpecified { get { return SignInActivityBaseIdHasVal; } }

		/// <summary>
		/// The FestivalMonster times at 46 and 47 have no second or third set, unlike sign-in, shop
		/// and drop.
		/// </summary>
		private bool FesMonsterActivityBaseIdHasVal;
		public int _FesMonsterActivityBaseId;
		[global::ProtoBuf.ProtoMember(81, IsRequired = false)]
		public int FesMonsterActivityBaseId
		{
			get { return _FesMonsterActivityBaseId; }
			set { _FesMonsterActivityBaseId = value; FesMonsterActivityBaseIdHasVal = true; }
		}
		public bool FesMonsterActivityBaseIdSpecified { get { return FesMonsterActivityBaseIdHasVal; } }

		/// <summary>
		/// FesDropActivityBaseId2 and FesDropActivityBaseId3, at tags 129 and 133, are ints as
		/// well.
		/// </summary>
		private bool FesDropActivityBaseIdHasVal;
		public int _FesDropActivityBaseId;
		[global::ProtoBuf.ProtoMember(82, IsRequired = false)]
		public int FesDropActivityBaseId
		{
			get { return _FesDropActivityBaseId; }
			set { _FesDropActivityBaseId = value; FesDropActivityBaseIdHasVal = true; }
		}
		public bool FesDropActivityBaseIdSpecified { get { return FesDropActivityBaseIdHasVal; } }

		/// <summary>
		/// This id is an int, while FesShopActivityBaseId2 and 3 at tags 122 and 125 are long.
		/// Copying those into an int needs an explicit cast, which in an unchecked context keeps
		/// only the low 32 bits.
		/// </summary>
		private bool FesShopActivityBaseIdHasVal;
		public int _FesShopActivityBaseId;
		[global::ProtoBuf.ProtoMember(83, IsRequired = false)]
		public int FesShopActivityBaseId
		{
			get { return _FesShopActivityBaseId; }
			set { _FesShopActivityBaseId = value; FesShopActivityBaseIdHasVal = true; }
		}
		public bool FesShopActivityBaseIdSpecified { get { return FesShopActivityBaseIdHasVal; } }

		/// <summary>
		/// For a string, Specified also requires a non-null value. Assigning null through the
		/// setter raises the flag but keeps tag 84 off the wire. An empty string is non-null and is
		/// sent as the key plus a zero length byte.
		/// </summary>
		private bool WorldServerHostHasVal;
		public string _WorldServerHost;
		[global::ProtoBuf.ProtoMember(84, IsRequired = false)]
		public string WorldServerHost
		{
			get { return _WorldServerHost; }
			set { _WorldServerHost = value; WorldServerHostHasVal = true; }
		}
		/// <summary>
		/// This checks the field before the flag; if _WorldServerHost is set directly to text but
		/// the setter never ran, it still returns false.
		/// </summary>
		public bool WorldServerHostSpecified { get { return _WorldServerHost != null && WorldServerHostHasVal; } }

		/// <summary>
		/// Follows the same null rule as WorldServerHost. Strings go out as UTF-8 with a varint
		/// length prefix, so 13 ASCII characters take 13 bytes plus one length byte after the key.
		/// </summary>
		private bool InternalServerIpHasVal;
		public string _InternalServerIp;
		[global::ProtoBuf.ProtoMember(85, IsRequired = false)]
		public string InternalServerIp
		{
			get { return _InternalServerIp; }
			set { _InternalServerIp = value; InternalServerIpHasVal = true; }
		}
		public bool InternalServerIpSpecified { get { return _InternalServerIp != null && InternalServerIpHasVal; } }

		/// <summary>
		/// The DailyRecharge start and end use tags 86 and 87, followed by an int type at 88; a
		/// 24-hour window differs by exactly TimeSpan.TicksPerDay.
		/// </summary>
		private bool DailyRechargeStartHasVal;
		public long _DailyRechargeStart;
		[global::ProtoBuf.ProtoMember(86, IsRequired = false)]
		public long DailyRechargeStart
		{
			get { return _DailyRechargeStart; }
			set { _DailyRechargeStart = value; DailyRechargeStartHasVal = true; }
		}
		public bool DailyRechargeStartSpecified { get { return DailyRechargeStartHasVal; } }

		/// <summary>
		/// With the start present, the count of whole days is (end - start) / 864,000,000,000, so
		/// 1,728,000,000,000 ticks gives 2.
		/// </summary>
		private bool DailyRechargeEndHasVal;
		public long _DailyRechargeEnd;
		[global::ProtoBuf.ProtoMember(87, IsRequired = false)]
		public long DailyRechargeEnd
		{
			get { return _DailyRechargeEnd; }
			set { _DailyRechargeEnd = value; DailyRechargeEndHasVal = true; }
		}
		public bool DailyRechargeEndSpecified { get { return DailyRechargeEndHasVal; } }

		/// <summary>
		/// DailyRechargeActType is an int code with no named values in the class; unsent, it reads
		/// 0.
		/// </summary>
		private bool DailyRechargeActTypeHasVal;
		public int _DailyRechargeActType;
		[global::ProtoBuf.ProtoMember(88, IsRequired = false)]
		public int DailyRechargeActType
		{
			get { return _DailyRechargeActType; }
			set { _DailyRechargeActType = value; DailyRechargeActTypeHasVal = true; }
		}
		public bool DailyRechargeActTypeSpecified { get { return DailyRechargeActTypeHasVal; } }

		/// <summary>
		/// Tags 89 to 108 hold the Merge members: recharge, sign-in, exp-add, MergeXianShiQiangGou,
		/// MergeTouZi and total-recharge windows, then five ints.
		/// </summary>
		private bool MergeReChargeStartTimeHasVal;
		public long _MergeReChargeStartTime;
		[global::ProtoBuf.ProtoMember(89, IsRequired = false)]
		public long MergeReChargeStartTime
		{
			get { return _MergeReChargeStartTime; }
			set { _MergeReChargeStartTime = value; MergeReChargeStartTimeHasVal = true; }
		}
		public bool MergeReChargeStartTimeSpecified { get { return MergeReChargeStartTimeHasVal; } }

		/// <summary>
		/// The ReCharge capitalisation differs from the other recharge names, which matters to code
		/// and reflection but not to the wire.
		/// </summary>
		private bool MergeReChargeEndTimeHasVal;
		public long _MergeReChargeEndTime;
		[global::ProtoBuf.ProtoMember(90, IsRequired = false)]
		public long MergeReChargeEndTime
		{
			get { return _MergeReChargeEndTime; }
			set { _MergeReChargeEndTime = value; MergeReChargeEndTimeHasVal = true; }
		}
		public bool MergeReChargeEndTimeSpecified { get { return MergeReChargeEndTimeHasVal; } }

		/// <summary>
		/// The Merge sign-in window uses tags 91 and 92; its flags are independent of the sign-in
		/// windows at tags 44, 45, 117 and 118.
		/// </summary>
		private bool MergeSignInStartTimeHasVal;
		public long _MergeSignInStartTime;
		[global::ProtoBuf.ProtoMember(91, IsRequired = false)]
		public long MergeSignInStartTime
		{
			get { return _MergeSignInStartTime; }
			set { _MergeSignInStartTime = value; MergeSignInStartTimeHasVal = true; }
		}
		public bool MergeSignInStartTimeSpecified { get { return MergeSignInStartTimeHasVal; } }

		/// <summary>
		/// A window of 7 days and 12 hours spans 6,480,000,000,000 ticks.
		/// </summary>
		private bool MergeSignInEndTimeHasVal;
		public long _MergeSignInEndTime;
		[global::ProtoBuf.ProtoMember(92, IsRequired = false)]
		public long MergeSignInEndTime
		{
			get { return _MergeSignInEndTime; }
			set { _MergeSignInEndTime = value; MergeSignInEndTimeHasVal = true; }
		}
		public bool MergeSignInEndTimeSpecified { get { return MergeSignInEndTimeHasVal; } }

		/// <summary>
		/// The Merge exp-add window uses tags 93 and 94; the other exp-add windows sit at tags 109
		/// and 110 and at 134 and 135.
		/// </summary>
		private bool MergeExpAddStartTimeHasVal;
		public long _MergeExpAddStartTime;
		[global::ProtoBuf.ProtoMember(93, IsRequired = false)]
		public long MergeExpAddStartTime
		{
			get { return _MergeExpAddStartTime; }
			set { _MergeExpAddStartTime = value; MergeExpAddStartTimeHasVal = true; }
		}
		public bool MergeExpAddStartTimeSpecified { get { return MergeExpAddStartTimeHasVal; } }

		/// <summary>
		/// MergeExpAddActivityId, at tag 115, is a long stored apart from these times.
		/// </summary>
		private bool MergeExpAddEndTimeHasVal;
		public long _MergeExpAddEndTime;
		[global::ProtoBuf.ProtoMember(94, IsRequired = false)]
		public long MergeExpAddEndTime
		{
			get { return _MergeExpAddEndTime; }
			set { _MergeExpAddEndTime = value; MergeExpAddEndTimeHasVal = true; }
		}
		public bool MergeExpAddEndTimeSpecified { get { return MergeExpAddEndTimeHasVal; } }

		/// <summary>
		/// Tags 95 to 97 put a start, an end and an int id together; MergeTouZi (98 to 100) and
		/// MergeTotalRecharge (101 to 103) repeat that layout.
		/// </summary>
		private bool MergeXianShiQiangGouStartTimeHasVal;
		public long _MergeXianShiQiangGouStartTime;
		[global::ProtoBuf.ProtoMember(95, IsRequired = false)]
		public long MergeXianShiQiangGouStartTime
		{
			get { return _MergeXianShiQiangGouStartTime; }
			set { _MergeXianShiQiangGouStartTime = value; MergeXianShiQiangGouStartTimeHasVal = true; }
		}
		public bool MergeXianShiQiangGouStartTimeSpecified { get { return MergeXianShiQiangGouStartTimeHasVal; } }

		/// <summary>
		/// Unlike the XianShiQiangGou pair (end at 32, start at 33), this start comes first at 95
		/// and the end follows at 96.
		/// </summary>
		private bool MergeXianShiQiangGouEndTimeHasVal;
		public long _MergeXianShiQiangGouEndTime;
		[global::ProtoBuf.ProtoMember(96, IsRequired = false)]
		public long MergeXianShiQiangGouEndTime
		{
			get { return _MergeXianShiQiangGouEndTime; }
			set { _MergeXianShiQiangGouEndTime = value; MergeXianShiQiangGouEndTimeHasVal = true; }
		}
		public bool MergeXianShiQiangGouEndTimeSpecified { get { return MergeXianShiQiangGouEndTimeHasVal; } }

		/// <summary>
		/// This int reads 0 when absent; three varint bytes after its key cover ids up to
		/// 2,097,151.
		/// </summary>
		private bool MergeXianShiQiangGouActBaseIdHasVal;
		public int _MergeXianShiQiangGouActBaseId;
		[global::ProtoBuf.ProtoMember(97, IsRequired = false)]
		public int MergeXianShiQiangGouActBaseId
		{
			get { return _MergeXianShiQiangGouActBaseId; }
			set { _MergeXianShiQiangGouActBaseId = value; MergeXianShiQiangGouActBaseIdHasVal = true; }
		}
		public bool MergeXianShiQiangGouActBaseIdSpecified { get { return MergeXianShiQiangGouActBaseIdHasVal; } }

		/// <summary>
		/// The TouZi name stands as given and appears nowhere else in the message.
		/// </summary>
		private bool MergeTouZiStartTimeHasVal;
		public long _MergeTouZiStartTime;
		[global::ProtoBuf.ProtoMember(98, IsRequired = false)]
		public long MergeTouZiStartTime
		{
			get { return _MergeTouZiStartTime; }
			set { _MergeTouZiStartTime = value; MergeTouZiStartTimeHasVal = true; }
		}
		public bool MergeTouZiStartTimeSpecified { get { return MergeTouZiStartTimeHasVal; } }

		/// <summary>
		/// The key for tag 99 is 792, written 0x98 0x06.
		/// </summary>
		private bool MergeTouZiEndTimeHasVal;
		public long _MergeTouZiEndTime;
		[global::ProtoBuf.ProtoMember(99, IsRequired = false)]
		public long MergeTouZiEndTime
		{
			get { return _MergeTouZiEndTime; }
			set { _MergeTouZiEndTime = value; MergeTouZiEndTimeHasVal = true; }
		}
		public bool MergeTouZiEndTimeSpecified { get { return MergeTouZiEndTimeHasVal; } }

		/// <summary>
		/// Tag 100 is the first three-digit tag. Keys stay at two bytes up to tag 2047, whose key
		/// of 16,376 still fits in 14 bits.
		/// </summary>
		private bool MergeTouZiActBaseIdHasVal;
		public int _MergeTouZiActBaseId;
		[global::ProtoBuf.ProtoMember(100, IsRequired = false)]
		public int MergeTouZiActBaseId
		{
			get { return _MergeTouZiActBaseId; }
			set { _MergeTouZiActBaseId = value; MergeTouZiActBaseIdHasVal = true; }
		}
		public bool MergeTouZiActBaseIdSpecified { get { return MergeTouZiActBaseIdHasVal; } }

		/// <summary>
		/// The MergeTotalRecharge window uses tags 101 and 102, with its int id at 103; the other
		/// total-recharge pair sits at tags 26 and 27.
		/// </summary>
		private bool MergeTotalRechargeStartTimeHasVal;
		public long _MergeTotalRechargeStartTime;
		[global::ProtoBuf.ProtoMember(101, IsRequired = false)]
		public long MergeTotalRechargeStartTime
		{
			get { return _MergeTotalRechargeStartTime; }
			set { _MergeTotalRechargeStartTime = value; MergeTotalRechargeStartTimeHasVal = true; }
		}
		public bool MergeTotalRechargeStartTimeSpecified { get { return MergeTotalRechargeStartTimeHasVal; } }

		/// <summary>
		/// An end equal to its start describes an empty window of 0 ticks.
		/// </summary>
		private bool MergeTotalRechargeEndTimeHasVal;
		public long _MergeTotalRechargeEndTime;
		[global::ProtoBuf.ProtoMember(102, IsRequired = false)]
		public long MergeTotalRechargeEndTime
		{
			get { return _MergeTotalRechargeEndTime; }
			set { _MergeTotalRechargeEndTime = value; MergeTotalRechargeEndTimeHasVal = true; }
		}
		public bool MergeTotalRechargeEndTimeSpecified { get { return MergeTotalRechargeEndTimeHasVal; } }

		/// <summary>
		/// This closes the last of the three start, end, id triples among the Merge members.
		/// </summary>
		private bool MergeTotalRechargeActBaseIdHasVal;
		public int _MergeTotalRechargeActBaseId;
		[global::ProtoBuf.ProtoMember(103, IsRequired = false)]
		public int MergeTotalRechargeActBaseId
		{
			get { return _MergeTotalRechargeActBaseId; }
			set { _MergeTotalRechargeActBaseId = value; MergeTotalRechargeActBaseIdHasVal = true; }
		}
		public bool MergeTotalRechargeActBaseIdSpecified { get { return MergeTotalRechargeActBaseIdHasVal; } }

		/// <summary>
		/// The Merge sign-in times sit at tags 91 and 92, apart from this id.
		/// </summary>
		private bool MergeActivityIdSignInHasVal;
		public int _MergeActivityIdSignIn;
		[global::ProtoBuf.ProtoMember(104, IsRequired = false)]
		public int MergeActivityIdSignIn
		{
			get { return _MergeActivityIdSignIn; }
			set { _MergeActivityIdSignIn = value; MergeActivityIdSignInHasVal = true; }
		}
		public bool MergeActivityIdSignInSpecified { get { return MergeActivityIdSignInHasVal; } }

		/// <summary>
		/// MergeRechageIndex keeps the spelling Rechage; renaming it in code is wire-safe as long
		/// as tag 105 stays.
		/// </summary>
		private bool MergeRechageIndexHasVal;
		public int _MergeRechageIndex;
		[global::ProtoBuf.ProtoMember(105, IsRequired = false)]
		public int MergeRechageIndex
		{
			get { return _MergeRechageIndex; }
			set { _MergeRechageIndex = value; MergeRechageIndexHasVal = true; }
		}
		public bool MergeRechageIndexSpecified { get { return MergeRechageIndexHasVal; } }

		/// <summary>
		/// This id is an int, while MergeExpAddActivityId at tag 115 is a long.
		/// </summary>
		private bool MergeRechargeActivityIdHasVal;
		public int _MergeRechargeActivityId;
		[global::ProtoBuf.ProtoMember(106, IsRequired = false)]
		public int MergeRechargeActivityId
		{
			get { return _MergeRechargeActivityId; }
			set { _MergeRechargeActivityId = value; MergeRechargeActivityIdHasVal = true; }
		}
		public bool MergeRechargeActivityIdSpecified { get { return MergeRechargeActivityIdHasVal; } }

		/// <summary>
		/// Like the world levels of the first four groups, this is a plain int varint.
		/// </summary>
		private bool MergeReChargeWorldLvlHasVal;
		public int _MergeReChargeWorldLvl;
		[global::ProtoBuf.ProtoMember(107, IsRequired = false)]
		public int MergeReChargeWorldLvl
		{
			get { return _MergeReChargeWorldLvl; }
			set { _MergeReChargeWorldLvl = value; MergeReChargeWorldLvlHasVal = true; }
		}
		public bool MergeReChargeWorldLvlSpecified { get { return MergeReChargeWorldLvlHasVal; } }

		/// <summary>
		/// This closes the Merge members; the next tags, 109 and 110, hold the other exp-add
		/// window.
		/// </summary>
		private bool MergeWorldLvlSignInHasVal;
		public int _MergeWorldLvlSignIn;
		[global::ProtoBuf.ProtoMember(108, IsRequired = false)]
		public int MergeWorldLvlSignIn
		{
			get { return _MergeWorldLvlSignIn; }
			set { _MergeWorldLvlSignIn = value; MergeWorldLvlSignInHasVal = true; }
		}
		public bool MergeWorldLvlSignInSpecified { get { return MergeWorldLvlSignInHasVal; } }

		/// <summary>
		/// This is the first exp-add window outside the Merge members. A second one comes at 134
		/// and 135 with an int id at 136, while this window's id at 116 is a long.
		/// </summary>
		private bool ExpAddStartTimeHasVal;
		public long _ExpAddStartTime;
		[global::ProtoBuf.ProtoMember(109, IsRequired = false)]
		public long ExpAddStartTime
		{
			get { return _ExpAddStartTime; }
			set { _ExpAddStartTime = value; ExpAddStartTimeHasVal = true; }
		}
		public bool ExpAddStartTimeSpecified { get { return ExpAddStartTimeHasVal; } }

		/// <summary>
		/// A 2-hour exp-add window is 72,000,000,000 ticks.
		/// </summary>
		private bool ExpAddEndTimeHasVal;
		public long _ExpAddEndTime;
		[global::ProtoBuf.ProtoMember(110, IsRequired = false)]
		public long ExpAddEndTime
		{
			get { return _ExpAddEndTime; }
			set { _ExpAddEndTime = value; ExpAddEndTimeHasVal = true; }
		}
		public bool ExpAddEndTimeSpecified { get { return ExpAddEndTimeHasVal; } }

		/// <summary>
		/// FesCarnivalActivityBaseId is a long, while most ids here are int. On the wire both are
		/// varints, but copying this value into an int needs an explicit cast, which in an
		/// unchecked context keeps only the low 32 bits.
		/// </summary>
		private bool FesCarnivalActivityBaseIdHasVal;
		public long _FesCarnivalActivityBaseId;
		[global::ProtoBuf.ProtoMember(111, IsRequired = false)]
		public long FesCarnivalActivityBaseId
		{
			get { return _FesCarnivalActivityBaseId; }
			set { _FesCarnivalActivityBaseId = value; FesCarnivalActivityBaseIdHasVal = true; }
		}
		public bool FesCarnivalActivityBaseIdSpecified { get { return FesCarnivalActivityBaseIdHasVal; } }

		/// <summary>
		/// LevelSealOneHalfRate and LevelSealDoubleRate are two longs at tags 112 and 113, each
		/// with its own flag; absent, either reads 0.
		/// </summary>
		private bool LevelSealOneHalfRateHasVal;
		public long _LevelSealOneHalfRate;
		[global::ProtoBuf.ProtoMember(112, IsRequired = false)]
		public long LevelSealOneHalfRate
		{
			get { return _LevelSealOneHalfRate; }
			set { _LevelSealOneHalfRate = value; LevelSealOneHalfRateHasVal = true; }
		}
		public bool LevelSealOneHalfRateSpecified { get { return LevelSealOneHalfRateHasVal; } }

		/// <summary>
		/// A negative long is written as ten varint bytes; a value from 0 to 127 takes one.
		/// </summary>
		private bool LevelSealDoubleRateHasVal;
		public long _LevelSealDoubleRate;
		[global::ProtoBuf.ProtoMember(113, IsRequired = false)]
		public long LevelSealDoubleRate
		{
			get { return _LevelSealDoubleRate; }
			set { _LevelSealDoubleRate = value; LevelSealDoubleRateHasVal = true; }
		}
		public bool LevelSealDoubleRateSpecified { get { return LevelSealDoubleRateHasVal; } }

		/// <summary>
		/// This id is a long; the FesRandomShop times are at tags 42 and 43.
		/// </summary>
		private bool FesRandomShopActivityBaseIdHasVal;
		public long _FesRandomShopActivityBaseId;
		[global::ProtoBuf.ProtoMember(114, IsRequired = false)]
		public long FesRandomShopActivityBaseId
		{
			get { return _FesRandomShopActivityBaseId; }
			set { _FesRandomShopActivityBaseId = value; FesRandomShopActivityBaseIdHasVal = true; }
		}
		public bool FesRandomShopActivityBaseIdSpecified { get { return FesRandomShopActivityBaseIdHasVal; } }

		/// <summary>
		/// A long id between 0 and 2^31 - 1 takes the same bytes on the wire as an int would.
		/// </summary>
		private bool MergeExpAddActivityIdHasVal;
		public long _MergeExpAddActivityId;
		[global::ProtoBuf.ProtoMember(115, IsRequired = false)]
		public long MergeExpAddActivityId
		{
			get { return _MergeExpAddActivityId; }
			set { _MergeExpAddActivityId = value; MergeExpAddActivityIdHasVal = true; }
		}
		public bool MergeExpAddActivityIdSpecified { get { return MergeExpAddActivityIdHasVal; } }

		/// <summary>
		/// This id is a long, while ExpAddActivityId2 at tag 136 is an int, so the ids next to the
		/// two exp-add windows differ in type.
		/// </summary>
		private bool ExpAddActivityIdHasVal;
		public long _ExpAddActivityId;
		[global::ProtoBuf.ProtoMember(116, IsRequired = false)]
		public long ExpAddActivityId
		{
			get { return _ExpAddActivityId; }
			set { _ExpAddActivityId = value; ExpAddActivityIdHasVal = true; }
		}
		public bool ExpAddActivityIdSpecified { get { return ExpAddActivityIdHasVal; } }

		/// <summary>
		/// The second festival sign-in window uses tags 117 and 118, followed by a long id at 119;
		/// the first window sits at tags 44 and 45.
		/// </summary>
		private bool FestivalSignInStart2HasVal;
		public long _FestivalSignInStart2;
		[global::ProtoBuf.ProtoMember(117, IsRequired = false)]
		public long FestivalSignInStart2
		{
			get { return _FestivalSignInStart2; }
			set { _FestivalSignInStart2 = value; FestivalSignInStart2HasVal = true; }
		}
		public bool FestivalSignInStart2Specified { get { return FestivalSignInStart2HasVal; } }

		/// <summary>
		/// If this end is absent while the start is present, it reads 0, so end - start comes out
		/// negative.
		/// </summary>
		private bool FestivalSignInEnd2HasVal;
		public long _FestivalSignInEnd2;
		[global::ProtoBuf.ProtoMember(118, IsRequired = false)]
		public long FestivalSignInEnd2
		{
			get { return _FestivalSignInEnd2; }
			set { _FestivalSignInEnd2 = value; FestivalSignInEnd2HasVal = true; }
		}
		public bool FestivalSignInEnd2Specified { get { return FestivalSignInEnd2HasVal; } }

		/// <summary>
		/// This id is a long, while SignInActivityBaseId at tag 80 is an int.
		/// </summary>
		private bool SignInActivityBaseId2HasVal;
		public long _SignInActivityBaseId2;
		[global::ProtoBuf.ProtoMember(119, IsRequired = false)]
		public long SignInActivityBaseId2
		{
			get { return _SignInActivityBaseId2; }
			set { _SignInActivityBaseId2 = value; SignInActivityBaseId2HasVal = true; }
		}
		public bool SignInActivityBaseId2Specified { get { return SignInActivityBaseId2HasVal; } }

		/// <summary>
		/// Festival shop set 2 holds a start, an end and a long id at tags 120 to 122; set 3
		/// repeats this layout at 123 to 125.
		/// </summary>
		private bool FestivalShopStart2HasVal;
		public long _FestivalShopStart2;
		[global::ProtoBuf.ProtoMember(120, IsRequired = false)]
		public long FestivalShopStart2
		{
			get { return _FestivalShopStart2; }
			set { _FestivalShopStart2 = value; FestivalShopStart2HasVal = true; }
		}
		public bool FestivalShopStart2Specified { get { return FestivalShopStart2HasVal; } }

		/// <summary>
		/// A 30-day window is 25,920,000,000,000 ticks.
		/// </summary>
		private bool FestivalShopEnd2HasVal;
		public long _FestivalShopEnd2;
		[global::ProtoBuf.ProtoMember(121, IsRequired = false)]
		public long FestivalShopEnd2
		{
			get { return _FestivalShopEnd2; }
			set { _FestivalShopEnd2 = value; FestivalShopEnd2HasVal = true; }
		}
		public bool FestivalShopEnd2Specified { get { return FestivalShopEnd2HasVal; } }

		/// <summary>
		/// This id is a long, unlike the int FesShopActivityBaseId at tag 83.
		/// </summary>
		private bool FesShopActivityBaseId2HasVal;
		public long _FesShopActivityBaseId2;
		[global::ProtoBuf.ProtoMember(122, IsRequired = false)]
		public long FesShopActivityBaseId2
		{
			get { return _FesShopActivityBaseId2; }
			set { _FesShopActivityBaseId2 = value; FesShopActivityBaseId2HasVal = true; }
		}
		public bool FesShopActivityBaseId2Specified { get { return FesShopActivityBaseId2HasVal; } }

		/// <summary>
		/// Festival shop set 3 uses tags 123 to 125; FesShopActivityRefreshType3 sits far off at
		/// tag 155.
		/// </summary>
		private bool FestivalShopStart3HasVal;
		public long _FestivalShopStart3;
		[global::ProtoBuf.ProtoMember(123, IsRequired = false)]
		public long FestivalShopStart3
		{
			get { return _FestivalShopStart3; }
			set { _FestivalShopStart3 = value; FestivalShopStart3HasVal = true; }
		}
		public bool FestivalShopStart3Specified { get { return FestivalShopStart3HasVal; } }

		/// <summary>
		/// Like each long here, an assigned 0 is written as a one-byte 0 after the key.
		/// </summary>
		private bool FestivalShopEnd3HasVal;
		public long _FestivalShopEnd3;
		[global::ProtoBuf.ProtoMember(124, IsRequired = false)]
		public long FestivalShopEnd3
		{
			get { return _FestivalShopEnd3; }
			set { _FestivalShopEnd3 = value; FestivalShopEnd3HasVal = true; }
		}
		public bool FestivalShopEnd3Specified { get { return FestivalShopEnd3HasVal; } }

		/// <summary>
		/// The three shop sets give three independent ids, none shared.
		/// </summary>
		private bool FesShopActivityBaseId3HasVal;
		public long _FesShopActivityBaseId3;
		[global::ProtoBuf.ProtoMember(125, IsRequired = false)]
		public long FesShopActivityBaseId3
		{
			get { return _FesShopActivityBaseId3; }
			set { _FesShopActivityBaseId3 = value; FesShopActivityBaseId3HasVal = true; }
		}
		public bool FesShopActivityBaseId3Specified { get { return FesShopActivityBaseId3HasVal; } }

		/// <summary>
		/// Festival drop set 2 holds start and end longs, then two int ids, at tags 126 to 129; set
		/// 3 repeats this layout at 130 to 133.
		/// </summary>
		private bool FestivalDropStart2HasVal;
		public long _FestivalDropStart2;
		[global::ProtoBuf.ProtoMember(126, IsRequired = false)]
		public long FestivalDropStart2
		{
			get { return _FestivalDropStart2; }
			set { _FestivalDropStart2 = value; FestivalDropStart2HasVal = true; }
		}
		public bool FestivalDropStart2Specified { get { return FestivalDropStart2HasVal; } }

		/// <summary>
		/// The key for tag 127 is 1016, written 0xF8 0x07.
		/// </summary>
		private bool FestivalDropEnd2HasVal;
		public long _FestivalDropEnd2;
		[global::ProtoBuf.ProtoMember(127, IsRequired = false)]
		public long FestivalDropEnd2
		{
			get { return _FestivalDropEnd2; }
			set { _FestivalDropEnd2 = value; FestivalDropEnd2HasVal = true; }
		}
		public bool FestivalDropEnd2Specified { get { return FestivalDropEnd2HasVal; } }

		/// <summary>
		/// This int id has the same type as ActivityIdDrop at tag 57.
		/// </summary>
		private bool ActivityIdDrop2HasVal;
		public int _ActivityIdDrop2;
		[global::ProtoBuf.ProtoMember(128, IsRequired = false)]
		public int ActivityIdDrop2
		{
			get { return _ActivityIdDrop2; }
			set { _ActivityIdDrop2 = value; ActivityIdDrop2HasVal = true; }
		}
		public bool ActivityIdDrop2Specified { get { return ActivityIdDrop2HasVal; } }

		/// <summary>
		/// The drop ids stay int in all three sets, while the shop ids of sets 2 and 3 are long.
		/// </summary>
		private bool FesDropActivityBaseId2HasVal;
		public int _FesDropActivityBaseId2;
		[global::ProtoBuf.ProtoMember(129, IsRequired = false)]
		public int FesDropActivityBaseId2
		{
			get { return _FesDropActivityBaseId2; }
			set { _FesDropActivityBaseId2 = value; FesDropActivityBaseId2HasVal = true; }
		}
		public bool FesDropActivityBaseId2Specified { get { return FesDropActivityBaseId2HasVal; } }

		/// <summary>
		/// Drop set 3 mirrors set 2, four tags higher.
		/// </summary>
		private bool FestivalDropStart3HasVal;
		public long _FestivalDropStart3;
		[global::ProtoBuf.ProtoMember(130, IsRequired = false)]
		public long FestivalDropStart3
		{
			get { return _FestivalDropStart3; }
			set { _FestivalDropStart3 = value; FestivalDropStart3HasVal = true; }
		}
		public bool FestivalDropStart3Specified { get { return FestivalDropStart3HasVal; } }

		/// <summary>
		/// Three drop sets may be live in one message, each read only through its own members.
		/// </summary>
		private bool FestivalDropEnd3HasVal;
		public long _FestivalDropEnd3;
		[global::ProtoBuf.ProtoMember(131, IsRequired = false)]
		public long FestivalDropEnd3
		{
			get { return _FestivalDropEnd3; }
			set { _FestivalDropEnd3 = value; FestivalDropEnd3HasVal = true; }
		}
		public bool FestivalDropEnd3Specified { get { return FestivalDropEnd3HasVal; } }

		/// <summary>
		/// Setting this id while leaving the set 3 times unassigned sends the id alone.
		/// </summary>
		private bool ActivityIdDrop3HasVal;
		public int _ActivityIdDrop3;
		[global::ProtoBuf.ProtoMember(132, IsRequired = false)]
		public int ActivityIdDrop3
		{
			get { return _ActivityIdDrop3; }
			set { _ActivityIdDrop3 = value; ActivityIdDrop3HasVal = true; }
		}
		public bool ActivityIdDrop3Specified { get { return ActivityIdDrop3HasVal; } }

		/// <summary>
		/// This is the last member of the three drop sets.
		/// </summary>
		private bool FesDropActivityBaseId3HasVal;
		public int _FesDropActivityBaseId3;
		[global::ProtoBuf.ProtoMember(133, IsRequired = false)]
		public int FesDropActivityBaseId3
		{
			get { return _FesDropActivityBaseId3; }
			set { _FesDropActivityBaseId3 = value; FesDropActivityBaseId3HasVal = true; }
		}
		public bool FesDropActivityBaseId3Specified { get { return FesDropActivityBaseId3HasVal; } }

		/// <summary>
		/// The second exp-add window uses tags 134 and 135, with an int id at 136; the first window
		/// and its long id sit at 109, 110 and 116.
		/// </summary>
		private bool ExpAddStartTime2HasVal;
		public long _ExpAddStartTime2;
		[global::ProtoBuf.ProtoMember(134, IsRequired = false)]
		public long ExpAddStartTime2
		{
			get { return _ExpAddStartTime2; }
			set { _ExpAddStartTime2 = value; ExpAddStartTime2HasVal = true; }
		}
		public bool ExpAddStartTime2Specified { get { return ExpAddStartTime2HasVal; } }

		/// <summary>
		/// A 90-minute window is 54,000,000,000 ticks.
		/// </summary>
		private bool ExpAddEndTime2HasVal;
		public long _ExpAddEndTime2;
		[global::ProtoBuf.ProtoMember(135, IsRequired = false)]
		public long ExpAddEndTime2
		{
			get { return _ExpAddEndTime2; }
			set { _ExpAddEndTime2 = value; ExpAddEndTime2HasVal = true; }
		}
		public bool ExpAddEndTime2Specified { get { return ExpAddEndTime2HasVal; } }

		/// <summary>
		/// Copying the long ExpAddActivityId into this int needs a cast.
		/// </summary>
		private bool ExpAddActivityId2HasVal;
		public int _ExpAddActivityId2;
		[global::ProtoBuf.ProtoMember(136, IsRequired = false)]
		public int ExpAddActivityId2
		{
			get { return _ExpAddActivityId2; }
			set { _ExpAddActivityId2 = value; ExpAddActivityId2HasVal = true; }
		}
		public bool ExpAddActivityId2Specified { get { return ExpAddActivityId2HasVal; } }

		/// <summary>
		/// A bool is written as a varint of 0 or 1. False is also the default, so only
		/// IsXianYuOpenSpecified tells a sent false from an unsent member.
		/// </summary>
		private bool IsXianYuOpenHasVal;
		public bool _IsXianYuOpen;
		[global::ProtoBuf.ProtoMember(137, IsRequired = false)]
		public bool IsXianYuOpen
		{
			get { return _IsXianYuOpen; }
			set { _IsXianYuOpen = value; IsXianYuOpenHasVal = true; }
		}
		public bool IsXianYuOpenSpecified { get { return IsXianYuOpenHasVal; } }

		/// <summary>
		/// Tags 138 and 139 hold two ints, a day-named start and a day-named duration, not tick
		/// counts; each has its own flag.
		/// </summary>
		private bool LingYuanGouStartDayHasVal;
		public int _LingYuanGouStartDay;
		[global::ProtoBuf.ProtoMember(138, IsRequired = false)]
		public int LingYuanGouStartDay
		{
			get { return _LingYuanGouStartDay; }
			set { _LingYuanGouStartDay = value; LingYuanGouStartDayHasVal = true; }
		}
		public bool LingYuanGouStartDaySpecified { get { return LingYuanGouStartDayHasVal; } }

		/// <summary>
		/// Passed to TimeSpan.FromDays, a value of 7 gives a TimeSpan of 6,048,000,000,000 ticks.
		/// </summary>
		private bool LingYuanGouDayDurationHasVal;
		public int _LingYuanGouDayDuration;
		[global::ProtoBuf.ProtoMember(139, IsRequired = false)]
		public int LingYuanGouDayDuration
		{
			get { return _LingYuanGouDayDuration; }
			set { _LingYuanGouDayDuration = value; LingYuanGouDayDurationHasVal = true; }
		}
		public bool LingYuanGouDayDurationSpecified { get { return LingYuanGouDayDurationHasVal; } }

		/// <summary>
		/// The class names no values for ShenYuCamp; absent, it reads 0.
		/// </summary>
		private bool ShenYuCampHasVal;
		public int _ShenYuCamp;
		[global::ProtoBuf.ProtoMember(140, IsRequired = false)]
		public int ShenYuCamp
		{
			get { return _ShenYuCamp; }
			set { _ShenYuCamp = value; ShenYuCampHasVal = true; }
		}
		public bool ShenYuCampSpecified { get { return ShenYuCampHasVal; } }

		/// <summary>
		/// This time is an int, so it cannot hold the tick counts the long times carry;
		/// int.MaxValue ticks is under four minutes.
		/// </summary>
		private bool ShenYuMatchTimeHasVal;
		public int _ShenYuMatchTime;
		[global::ProtoBuf.ProtoMember(141, IsRequired = false)]
		public int ShenYuMatchTime
		{
			get { return _ShenYuMatchTime; }
			set { _ShenYuMatchTime = value; ShenYuMatchTimeHasVal = true; }
		}
		public bool ShenYuMatchTimeSpecified { get { return ShenYuMatchTimeHasVal; } }

		/// <summary>
		/// The LevelReward start day and duration are two ints at tags 142 and 143, in the same
		/// shape as the LingYuanGou pair.
		/// </summary>
		private bool LevelRewardStartDayHasVal;
		public int _LevelRewardStartDay;
		[global::ProtoBuf.ProtoMember(142, IsRequired = false)]
		public int LevelRewardStartDay
		{
			get { return _LevelRewardStartDay; }
			set { _LevelRewardStartDay = value; LevelRewardStartDayHasVal = true; }
		}
		public bool LevelRewardStartDaySpecified { get { return LevelRewardStartDayHasVal; } }

		/// <summary>
		/// Check both flags when using the start and duration together, since either one may arrive
		/// without the other.
		/// </summary>
		private bool LevelRewardDurationHasVal;
		public int _LevelRewardDuration;
		[global::ProtoBuf.ProtoMember(143, IsRequired = false)]
		public int LevelRewardDuration
		{
			get { return _LevelRewardDuration; }
			set { _LevelRewardDuration = value; LevelRewardDurationHasVal = true; }
		}
		public bool LevelRewardDurationSpecified { get { return LevelRewardDurationHasVal; } }

		/// <summary>
		/// LuckyRoll holds a start, an end named SetLuckyRollEndTime, an int id and an int refresh
		/// type, at tags 144 to 147.
		/// </summary>
		private bool LuckyRollStartTimeHasVal;
		public long _LuckyRollStartTime;
		[global::ProtoBuf.ProtoMember(144, IsRequired = false)]
		public long LuckyRollStartTime
		{
			get { return _LuckyRollStartTime; }
			set { _LuckyRollStartTime = value; LuckyRollStartTimeHasVal = true; }
		}
		public bool LuckyRollStartTimeSpecified { get { return LuckyRollStartTimeHasVal; } }

		/// <summary>
		/// The end keeps the name SetLuckyRollEndTime. Its property is an ordinary get and set, and
		/// tag 145 decides its place on the wire.
		/// </summary>
		private bool SetLuckyRollEndTimeHasVal;
		public long _SetLuckyRollEndTime;
		[global::ProtoBuf.ProtoMember(145, IsRequired = false)]
		public long SetLuckyRollEndTime
		{
			get { return _SetLuckyRollEndTime; }
			set { _SetLuckyRollEndTime = value; SetLuckyRollEndTimeHasVal = true; }
		}
		public bool SetLuckyRollEndTimeSpecified { get { return SetLuckyRollEndTimeHasVal; } }

		/// <summary>
		/// An unsent value reads 0; a value from 128 to 16,383 takes two varint bytes.
		/// </summary>
		private bool LuckyRollABIdHasVal;
		public int _LuckyRollABId;
		[global::ProtoBuf.ProtoMember(146, IsRequired = false)]
		public int LuckyRollABId
		{
			get { return _LuckyRollABId; }
			set { _LuckyRollABId = value; LuckyRollABIdHasVal = true; }
		}
		public bool LuckyRollABIdSpecified { get { return LuckyRollABIdHasVal; } }

		/// <summary>
		/// Other refresh-type ints sit at tags 155, 212, 219 and 222, each a separate member.
		/// </summary>
		private bool LuckyRollRefreshTypeHasVal;
		public int _LuckyRollRefreshType;
		[global::ProtoBuf.ProtoMember(147, IsRequired = false)]
		public int LuckyRollRefreshType
		{
			get { return _LuckyRollRefreshType; }
			set { _LuckyRollRefreshType = value; LuckyRollRefreshTypeHasVal = true; }
		}
		public bool LuckyRollRefreshTypeSpecified { get { return LuckyRollRefreshTypeHasVal; } }

		/// <summary>
		/// The ChickenLittle start and stop use tags 148 and 149, followed by an int id at 150.
		/// </summary>
		private bool ChickenLittleStartTimeHasVal;
		public long _ChickenLittleStartTime;
		[global::ProtoBuf.ProtoMember(148, IsRequired = false)]
		public long ChickenLittleStartTime
		{
			get { return _ChickenLittleStartTime; }
			set { _ChickenLittleStartTime = value; ChickenLittleStartTimeHasVal = true; }
		}
		public bool ChickenLittleStartTimeSpecified { get { return ChickenLittleStartTimeHasVal; } }

		/// <summary>
		/// A stop 1,800,000,000 ticks after the start is 3 minutes later.
		/// </summary>
		private bool ChickenLittleStopTimeHasVal;
		public long _ChickenLittleStopTime;
		[global::ProtoBuf.ProtoMember(149, IsRequired = false)]
		public long ChickenLittleStopTime
		{
			get { return _ChickenLittleStopTime; }
			set { _ChickenLittleStopTime = value; ChickenLittleStopTimeHasVal = true; }
		}
		public bool ChickenLittleStopTimeSpecified { get { return ChickenLittleStopTimeHasVal; } }

		/// <summary>
		/// An assigned negative id would take ten bytes as a sign-extended varint.
		/// </summary>
		private bool ChickenLittleActIdHasVal;
		public int _ChickenLittleActId;
		[global::ProtoBuf.ProtoMember(150, IsRequired = false)]
		public int ChickenLittleActId
		{
			get { return _ChickenLittleActId; }
			set { _ChickenLittleActId = value; ChickenLittleActIdHasVal = true; }
		}
		public bool ChickenLittleActIdSpecified { get { return ChickenLittleActIdHasVal; } }

		/// <summary>
		/// The ZhuTianBaoLun window uses tags 151 and 152, and no id member carries that name.
		/// </summary>
		private bool ZhuTianBaoLunStartTimeHasVal;
		public long _ZhuTianBaoLunStartTime;
		[global::ProtoBuf.ProtoMember(151, IsRequired = false)]
		public long ZhuTianBaoLunStartTime
		{
			get { return _ZhuTianBaoLunStartTime; }
			set { _ZhuTianBaoLunStartTime = value; ZhuTianBaoLunStartTimeHasVal = true; }
		}
		public bool ZhuTianBaoLunStartTimeSpecified { get { return ZhuTianBaoLunStartTimeHasVal; } }

		/// <summary>
		/// One second is TimeSpan.TicksPerSecond, 10,000,000 ticks, so an end 600,000,000 ticks
		/// after the start is one minute later.
		/// </summary>
		private bool ZhuTianBaoLunEndTimeHasVal;
		public long _ZhuTianBaoLunEndTime;
		[global::ProtoBuf.ProtoMember(152, IsRequired = false)]
		public long ZhuTianBaoLunEndTime
		{
			get { return _ZhuTianBaoLunEndTime; }
			set { _ZhuTianBaoLunEndTime = value; ZhuTianBaoLunEndTimeHasVal = true; }
		}
		public bool ZhuTianBaoLunEndTimeSpecified { get { return ZhuTianBaoLunEndTimeHasVal; } }

		/// <summary>
		/// The CardXunBao window uses tags 153 and 154; the card members continue with CardRank at
		/// 156 to 158 and CardJiBan at 159 and 160.
		/// </summary>
		private bool CardXunBaoActivityStartTimeHasVal;
		public long _CardXunBaoActivityStartTime;
		[global::ProtoBuf.ProtoMember(153, IsRequired = false)]
		public long CardXunBaoActivityStartTime
		{
			get { return _CardXunBaoActivityStartTime; }
			set { _CardXunBaoActivityStartTime = value; CardXunBaoActivityStartTimeHasVal = true; }
		}
		public bool CardXunBaoActivityStartTimeSpecified { get { return CardXunBaoActivityStartTimeHasVal; } }

		/// <summary>
		/// A window counted in seconds is (end - start) / 10,000,000.
		/// </summary>
		private bool CardXunBaoActivityEndTimeHasVal;
		public long _CardXunBaoActivityEndTime;
		[global::ProtoBuf.ProtoMember(154, IsRequired = false)]
		public long CardXunBaoActivityEndTime
		{
			get { return _CardXunBaoActivityEndTime; }
			set { _CardXunBaoActivityEndTime = value; CardXunBaoActivityEndTimeHasVal = true; }
		}
		public bool CardXunBaoActivityEndTimeSpecified { get { return CardXunBaoActivityEndTimeHasVal; } }

		/// <summary>
		/// FesShopActivityRefreshType3 sits between the CardXunBao and CardRank members, far from
		/// shop set 3 at 123 to 125; tag order and grouping by name need not agree.
		/// </summary>
		private bool FesShopActivityRefreshType3HasVal;
		public int _FesShopActivityRefreshType3;
		[global::ProtoBuf.ProtoMember(155, IsRequired = false)]
		public int FesShopActivityRefreshType3
		{
			get { return _FesShopActivityRefreshType3; }
			set { _FesShopActivityRefreshType3 = value; FesShopActivityRefreshType3HasVal = true; }
		}
		public bool FesShopActivityRefreshType3Specified { get { return FesShopActivityRefreshType3HasVal; } }

		/// <summary>
		/// CardRank holds a start, an end and a third long, CardRankActivityContinueTime, at tags
		/// 156 to 158.
		/// </summary>
		private bool CardRankActivityStartTimeHasVal;
		public long _CardRankActivityStartTime;
		[global::ProtoBuf.ProtoMember(156, IsRequired = false)]
		public long CardRankActivityStartTime
		{
			get { return _CardRankActivityStartTime; }
			set { _CardRankActivityStartTime = value; CardRankActivityStartTimeHasVal = true; }
		}
		public bool CardRankActivityStartTimeSpecified { get { return CardRankActivityStartTimeHasVal; } }

		/// <summary>
		/// The end's value is independent of the continue-time member that follows.
		/// </summary>
		private bool CardRankActivityEndTimeHasVal;
		public long _CardRankActivityEndTime;
		[global::ProtoBuf.ProtoMember(157, IsRequired = false)]
		public long CardRankActivityEndTime
		{
			get { return _CardRankActivityEndTime; }
			set { _CardRankActivityEndTime = value; CardRankActivityEndTimeHasVal = true; }
		}
		public bool CardRankActivityEndTimeSpecified { get { return CardRankActivityEndTimeHasVal; } }

		/// <summary>
		/// Nothing in the class relates CardRankActivityContinueTime to the start and end above, so
		/// any arithmetic among the three is up to the reader.
		/// </summary>
		private bool CardRankActivityContinueTimeHasVal;
		public long _CardRankActivityContinueTime;
		[global::ProtoBuf.ProtoMember(158, IsRequired = false)]
		public long CardRankActivityContinueTime
		{
			get { return _CardRankActivityContinueTime; }
			set { _CardRankActivityContinueTime = value; CardRankActivityContinueTimeHasVal = true; }
		}
		public bool CardRankActivityContinueTimeSpecified { get { return CardRankActivityContinueTimeHasVal; } }

		/// <summary>
		/// The CardJiBan window uses tags 159 and 160, start then end; each has its own flag and
		/// may arrive alone.
		/// </summary>
		private bool CardJiBanActivityStartTimeHasVal;
		public long _CardJiBanActivityStartTime;
		[global::ProtoBuf.ProtoMember(159, IsRequired = false)]
		public long CardJiBanActivityStartTime
		{
			get { return _CardJiBanActivityStartTime; }
			set { _CardJiBanActivityStartTime = value; CardJiBanActivityStartTimeHasVal = true; }
		}
		public bool CardJiBanActivityStartTimeSpecified { get { return CardJiBanActivityStartTimeHasVal; } }

		/// <summary>
		/// The larger of two tick counts is the later moment, so ordering checks are plain long
		/// comparisons.
		/// </summary>
		private bool CardJiBanActivityEndTimeHasVal;
		public long _CardJiBanActivityEndTime;
		[global::ProtoBuf.ProtoMember(160, IsRequired = false)]
		public long CardJiBanActivityEndTime
		{
			get { return _CardJiBanActivityEndTime; }
			set { _CardJiBanActivityEndTime = value; CardJiBanActivityEndTimeHasVal = true; }
		}
		public bool CardJiBanActivityEndTimeSpecified { get { return CardJiBanActivityEndTimeHasVal; } }

		/// <summary>
		/// The LoveCharm window uses tags 161 and 162, followed by the int MarryActivityType at
		/// 163.
		/// </summary>
		private bool LoveCharmActivityStartTimeHasVal;
		public long _LoveCharmActivityStartTime;
		[global::ProtoBuf.ProtoMember(161, IsRequired = false)]
		public long LoveCharmActivityStartTime
		{
			get { return _LoveCharmActivityStartTime; }
			set { _LoveCharmActivityStartTime = value; LoveCharmActivityStartTimeHasVal = true; }
		}
		public bool LoveCharmActivityStartTimeSpecified { get { return LoveCharmActivityStartTimeHasVal; } }

		/// <summary>
		/// With both times present, end - start divided by 36,000,000,000 gives hours.
		/// </summary>
		private bool LoveCharmActivityEndTimeHasVal;
		public long _LoveCharmActivityEndTime;
		[global::ProtoBuf.ProtoMember(162, IsRequired = false)]
		public long LoveCharmActivityEndTime
		{
			get { return _LoveCharmActivityEndTime; }
			set { _LoveCharmActivityEndTime = value; LoveCharmActivityEndTimeHasVal = true; }
		}
		public bool LoveCharmActivityEndTimeSpecified { get { return LoveCharmActivityEndTimeHasVal; } }

		/// <summary>
		/// The class defines no values for MarryActivityType; unsent, it reads 0.
		/// </summary>
		private bool MarryActivityTypeHasVal;
		public int _MarryActivityType;
		[global::ProtoBuf.ProtoMember(163, IsRequired = false)]
		public int MarryActivityType
		{
			get { return _MarryActivityType; }
			set { _MarryActivityType = value; MarryActivityTypeHasVal = true; }
		}
		public bool MarryActivityTypeSpecified { get { return MarryActivityTypeHasVal; } }

		/// <summary>
		/// The ArcheanRelics start and stop use tags 164 and 165, and no id member carries that
		/// name.
		/// </summary>
		private bool ArcheanRelicsStartTimeHasVal;
		public long _ArcheanRelicsStartTime;
		[global::ProtoBuf.ProtoMember(164, IsRequired = false)]
		public long ArcheanRelicsStartTime
		{
			get { return _ArcheanRelicsStartTime; }
			set { _ArcheanRelicsStartTime = value; ArcheanRelicsStartTimeHasVal = true; }
		}
		public bool ArcheanRelicsStartTimeSpecified { get { return ArcheanRelicsStartTimeHasVal; } }

		/// <summary>
		/// An unsent stop reads 0, which new DateTime(0) turns into DateTime.MinValue.
		/// </summary>
		private bool ArcheanRelicsStopTimeHasVal;
		public long _ArcheanRelicsStopTime;
		[global::ProtoBuf.ProtoMember(165, IsRequired = false)]
		public long ArcheanRelicsStopTime
		{
			get { return _ArcheanRelicsStopTime; }
			set { _ArcheanRelicsStopTime = value; ArcheanRelicsStopTimeHasVal = true; }
		}
		public bool ArcheanRelicsStopTimeSpecified { get { return ArcheanRelicsStopTimeHasVal; } }

		/// <summary>
		/// StarWish groups five members at tags 166 to 170: start, end, an int id, an int world
		/// level and an int group.
		/// </summary>
		private bool StarWishStartTimeHasVal;
		public long _StarWishStartTime;
		[global::ProtoBuf.ProtoMember(166, IsRequired = false)]
		public long StarWishStartTime
		{
			get { return _StarWishStartTime; }
			set { _StarWishStartTime = value; StarWishStartTimeHasVal = true; }
		}
		public bool StarWishStartTimeSpecified { get { return StarWishStartTimeHasVal; } }

		/// <summary>
		/// A 14-day window is 12,096,000,000,000 ticks.
		/// </summary>
		private bool StarWishEndTimeHasVal;
		public long _StarWishEndTime;
		[global::ProtoBuf.ProtoMember(167, IsRequired = false)]
		public long StarWishEndTime
		{
			get { return _StarWishEndTime; }
			set { _StarWishEndTime = value; StarWishEndTimeHasVal = true; }
		}
		public bool StarWishEndTimeSpecified { get { return StarWishEndTimeHasVal; } }

		/// <summary>
		/// TianCiHongFuEffActivityBaseId (tag 173) and GreetingCardEffActivityBaseId (tag 176) use
		/// the same Eff naming.
		/// </summary>
		private bool StarWishEffActivityBaseIdHasVal;
		public int _StarWishEffActivityBaseId;
		[global::ProtoBuf.ProtoMember(168, IsRequired = false)]
		public int StarWishEffActivityBaseId
		{
			get { return _StarWishEffActivityBaseId; }
			set { _StarWishEffActivityBaseId = value; StarWishEffActivityBaseIdHasVal = true; }
		}
		public bool StarWishEffActivityBaseIdSpecified { get { return StarWishEffActivityBaseIdHasVal; } }

		/// <summary>
		/// The word Level is spelt out here where the first four groups use Lvl, which matters to
		/// code but not to the wire.
		/// </summary>
		private bool StarWishWorldLevelHasVal;
		public int _StarWishWorldLevel;
		[global::ProtoBuf.ProtoMember(169, IsRequired = false)]
		public int StarWishWorldLevel
		{
			get { return _StarWishWorldLevel; }
			set { _StarWishWorldLevel = value; StarWishWorldLevelHasVal = true; }
		}
		public bool StarWishWorldLevelSpecified { get { return StarWishWorldLevelHasVal; } }

		/// <summary>
		/// StarCraftGroup, at tag 190, is a separate member with its own flag.
		/// </summary>
		private bool StarWishGroupHasVal;
		public int _StarWishGroup;
		[global::ProtoBuf.ProtoMember(170, IsRequired = false)]
		public int StarWishGroup
		{
			get { return _StarWishGroup; }
			set { _StarWishGroup = value; StarWishGroupHasVal = true; }
		}
		public bool StarWishGroupSpecified { get { return StarWishGroupHasVal; } }

		/// <summary>
		/// The TianCiHongFu window and its Eff id use tags 171 to 173; its int TianCiHongFuactType
		/// sits at the very end, tag 234.
		/// </summary>
		private bool TianCiHongFuStartTimeHasVal;
		public long _TianCiHongFuStartTime;
		[global::ProtoBuf.ProtoMember(171, IsRequired = false)]
		public long TianCiHongFuStartTime
		{
			get { return _TianCiHongFuStartTime; }
			set { _TianCiHongFuStartTime = value; TianCiHongFuStartTimeHasVal = true; }
		}
		public bool TianCiHongFuStartTimeSpecified { get { return TianCiHongFuStartTimeHasVal; } }

		/// <summary>
		/// A 48-hour window is 1,728,000,000,000 ticks.
		/// </summary>
		private bool TianCiHongFuEndTimeHasVal;
		public long _TianCiHongFuEndTime;
		[global::ProtoBuf.ProtoMember(172, IsRequired = false)]
		public long TianCiHongFuEndTime
		{
			get { return _TianCiHongFuEndTime; }
			set { _TianCiHongFuEndTime = value; TianCiHongFuEndTimeHasVal = true; }
		}
		public bool TianCiHongFuEndTimeSpecified { get { return TianCiHongFuEndTimeHasVal; } }

		/// <summary>
		/// The property and its flag are the only state for this id.
		/// </summary>
		private bool TianCiHongFuEffActivityBaseIdHasVal;
		public int _TianCiHongFuEffActivityBaseId;
		[global::ProtoBuf.ProtoMember(173, IsRequired = false)]
		public int TianCiHongFuEffActivityBaseId
		{
			get { return _TianCiHongFuEffActivityBaseId; }
			set { _TianCiHongFuEffActivityBaseId = value; TianCiHongFuEffActivityBaseIdHasVal = true; }
		}
		public bool TianCiHongFuEffActivityBaseIdSpecified { get { return TianCiHongFuEffActivityBaseIdHasVal; } }

		/// <summary>
		/// The GreetingCard window and Eff id use tags 174 to 176, in the same start, end, id order
		/// as TianCiHongFu.
		/// </summary>
		private bool GreetingCardStartTimeHasVal;
		public long _GreetingCardStartTime;
		[global::ProtoBuf.ProtoMember(174, IsRequired = false)]
		public long GreetingCardStartTime
		{
			get { return _GreetingCardStartTime; }
			set { _GreetingCardStartTime = value; GreetingCardStartTimeHasVal = true; }
		}
		public bool GreetingCardStartTimeSpecified { get { return GreetingCardStartTimeHasVal; } }

		/// <summary>
		/// As with each long here, only the setter marks the value to be sent.
		/// </summary>
		private bool GreetingCardEndTimeHasVal;
		public long _GreetingCardEndTime;
		[global::ProtoBuf.ProtoMember(175, IsRequired = false)]
		public long GreetingCardEndTime
		{
			get { return _GreetingCardEndTime; }
			set { _GreetingCardEndTime = value; GreetingCardEndTimeHasVal = true; }
		}
		public bool GreetingCardEndTimeSpecified { get { return GreetingCardEndTimeHasVal; } }

		/// <summary>
		/// An absent id reads 0, with GreetingCardEffActivityBaseIdSpecified false.
		/// </summary>
		private bool GreetingCardEffActivityBaseIdHasVal;
		public int _GreetingCardEffActivityBaseId;
		[global::ProtoBuf.ProtoMember(176, IsRequired = false)]
		public int GreetingCardEffActivityBaseId
		{
			get { return _GreetingCardEffActivityBaseId; }
			set { _GreetingCardEffActivityBaseId = value; GreetingCardEffActivityBaseIdHasVal = true; }
		}
		public bool GreetingCardEffActivityBaseIdSpecified { get { return GreetingCardEffActivityBaseIdHasVal; } }

		/// <summary>
		/// The WnGuQiBao window uses tags 177 and 178, and no id member carries that name.
		/// </summary>
		private bool WnGuQiBaoActStartTimeHasVal;
		public long _WnGuQiBaoActStartTime;
		[global::ProtoBuf.ProtoMember(177, IsRequired = false)]
		public long WnGuQiBaoActStartTime
		{
			get { return _WnGuQiBaoActStartTime; }
			set { _WnGuQiBaoActStartTime = value; WnGuQiBaoActStartTimeHasVal = true; }
		}
		public bool WnGuQiBaoActStartTimeSpecified { get { return WnGuQiBaoActStartTimeHasVal; } }

		/// <summary>
		/// The key for tag 178 is 1424, written 0x90 0x0B.
		/// </summary>
		private bool WnGuQiBaoActEndTimeHasVal;
		public long _WnGuQiBaoActEndTime;
		[global::ProtoBuf.ProtoMember(178, IsRequired = false)]
		public long WnGuQiBaoActEndTime
		{
			get { return _WnGuQiBaoActEndTime; }
			set { _WnGuQiBaoActEndTime = value; WnGuQiBaoActEndTimeHasVal = true; }
		}
		public bool WnGuQiBaoActEndTimeSpecified { get { return WnGuQiBaoActEndTimeHasVal; } }

		/// <summary>
		/// DirectBuyGift puts its int id first at tag 179, then the start and end at 180 and 181;
		/// NewDirectBuyGift repeats that order at 182 to 184.
		/// </summary>
		private bool DirectBuyGiftActIdHasVal;
		public int _DirectBuyGiftActId;
		[global::ProtoBuf.ProtoMember(179, IsRequired = false)]
		public int DirectBuyGiftActId
		{
			get { return _DirectBuyGiftActId; }
			set { _DirectBuyGiftActId = value; DirectBuyGiftActIdHasVal = true; }
		}
		public bool DirectBuyGiftActIdSpecified { get { return DirectBuyGiftActIdHasVal; } }

		/// <summary>
		/// Assigning the property more than once keeps the last value, and the flag stays raised.
		/// </summary>
		private bool DirectBuyGiftStartTimeHasVal;
		public long _DirectBuyGiftStartTime;
		[global::ProtoBuf.ProtoMember(180, IsRequired = false)]
		public long DirectBuyGiftStartTime
		{
			get { return _DirectBuyGiftStartTime; }
			set { _DirectBuyGiftStartTime = value; DirectBuyGiftStartTimeHasVal = true; }
		}
		public bool DirectBuyGiftStartTimeSpecified { get { return DirectBuyGiftStartTimeHasVal; } }

		/// <summary>
		/// This end shares no state with the NewDirectBuyGift members below.
		/// </summary>
		private bool DirectBuyGiftEndTimeHasVal;
		public long _DirectBuyGiftEndTime;
		[global::ProtoBuf.ProtoMember(181, IsRequired = false)]
		public long DirectBuyGiftEndTime
		{
			get { return _DirectBuyGiftEndTime; }
			set { _DirectBuyGiftEndTime = value; DirectBuyGiftEndTimeHasVal = true; }
		}
		public bool DirectBuyGiftEndTimeSpecified { get { return DirectBuyGiftEndTimeHasVal; } }

		/// <summary>
		/// The id comes first here, as in the DirectBuyGift group.
		/// </summary>
		private bool NewDirectBuyGiftActIdHasVal;
		public int _NewDirectBuyGiftActId;
		[global::ProtoBuf.ProtoMember(182, IsRequired = false)]
		public int NewDirectBuyGiftActId
		{
			get { return _NewDirectBuyGiftActId; }
			set { _NewDirectBuyGiftActId = value; NewDirectBuyGiftActIdHasVal = true; }
		}
		public bool NewDirectBuyGiftActIdSpecified { get { return NewDirectBuyGiftActIdHasVal; } }

		/// <summary>
		/// An unsent start reads 0, below any sent positive end.
		/// </summary>
		private bool NewDirectBuyGiftStartTimeHasVal;
		public long _NewDirectBuyGiftStartTime;
		[global::ProtoBuf.ProtoMember(183, IsRequired = false)]
		public long NewDirectBuyGiftStartTime
		{
			get { return _NewDirectBuyGiftStartTime; }
			set { _NewDirectBuyGiftStartTime = value; NewDirectBuyGiftStartTimeHasVal = true; }
		}
		public bool NewDirectBuyGiftStartTimeSpecified { get { return NewDirectBuyGiftStartTimeHasVal; } }

		/// <summary>
		/// (end - start) / 864,000,000,000 counts whole days, so 1,296,000,000,000 ticks gives 1,
		/// with half a day left over as the remainder.
		/// </summary>
		private bool NewDirectBuyGiftEndTimeHasVal;
		public long _NewDirectBuyGiftEndTime;
		[global::ProtoBuf.ProtoMember(184, IsRequired = false)]
		public long NewDirectBuyGiftEndTime
		{
			get { return _NewDirectBuyGiftEndTime; }
			set { _NewDirectBuyGiftEndTime = value; NewDirectBuyGiftEndTimeHasVal = true; }
		}
		public bool NewDirectBuyGiftEndTimeSpecified { get { return NewDirectBuyGiftEndTimeHasVal; } }

		/// <summary>
		/// The StarCraft start and end use tags 185 and 186; its id, base id and group follow at
		/// 188 to 190, with IsShenYuOpen placed between them at 187.
		/// </summary>
		private bool StarCraftStartTimeHasVal;
		public long _StarCraftStartTime;
		[global::ProtoBuf.ProtoMember(185, IsRequired = false)]
		public long StarCraftStartTime
		{
			get { return _StarCraftStartTime; }
			set { _StarCraftStartTime = value; StarCraftStartTimeHasVal = true; }
		}
		public bool StarCraftStartTimeSpecified { get { return StarCraftStartTimeHasVal; } }

		/// <summary>
		/// This end's flag is not tied to those of the StarCraft ints that follow it.
		/// </summary>
		private bool StarCraftEndTimeHasVal;
		public long _StarCraftEndTime;
		[global::ProtoBuf.ProtoMember(186, IsRequired = false)]
		public long StarCraftEndTime
		{
			get { return _StarCraftEndTime; }
			set { _StarCraftEndTime = value; StarCraftEndTimeHasVal = true; }
		}
		public bool StarCraftEndTimeSpecified { get { return StarCraftEndTimeHasVal; } }

		/// <summary>
		/// IsShenYuOpen is a bool like IsXianYuOpen at tag 137. An unsent member reads false, the
		/// same as a sent false, so IsShenYuOpenSpecified separates the two.
		/// </summary>
		private bool IsShenYuOpenHasVal;
		public bool _IsShenYuOpen;
		[global::ProtoBuf.ProtoMember(187, IsRequired = false)]
		public bool IsShenYuOpen
		{
			get { return _IsShenYuOpen; }
			set { _IsShenYuOpen = value; IsShenYuOpenHasVal = true; }
		}
		public bool IsShenYuOpenSpecified { get { return IsShenYuOpenHasVal; } }

		/// <summary>
		/// StarCraftActivityId and StarCraftBaseId are two separate ints at tags 188 and 189; the
		/// class does not relate one to the other.
		/// </summary>
		private bool StarCraftActivityIdHasVal;
		public int _StarCraftActivityId;
		[global::ProtoBuf.ProtoMember(188, IsRequired = false)]
		public int StarCraftActivityId
		{
			get { return _StarCraftActivityId; }
			set { _StarCraftActivityId = value; StarCraftActivityIdHasVal = true; }
		}
		public bool StarCraftActivityIdSpecified { get { return StarCraftActivityIdHasVal; } }

		/// <summary>
		/// A base id of 0 sent through the setter is still written, one byte after the key.
		/// </summary>
		private bool StarCraftBaseIdHasVal;
		public int _StarCraftBaseId;
		[global::ProtoBuf.ProtoMember(189, IsRequired = false)]
		public int StarCraftBaseId
		{
			get { return _StarCraftBaseId; }
			set { _StarCraftBaseId = value; StarCraftBaseIdHasVal = true; }
		}
		public bool StarCraftBaseIdSpecified { get { return StarCraftBaseIdHasVal; } }

		/// <summary>
		/// StarCraftGroup closes the StarCraft members; as with StarWishGroup, an absent value
		/// reads 0.
		/// </summary>
		private bool StarCraftGroupHasVal;
		public int _StarCraftGroup;
		[global::ProtoBuf.ProtoMember(190, IsRequired = false)]
		public int StarCraftGroup
		{
			get { return _StarCraftGroup; }
			set { _StarCraftGroup = value; StarCraftGroupHasVal = true; }
		}
		public bool StarCraftGroupSpecified { get { return StarCraftGroupHasVal; } }

		/// <summary>
		/// Start and end are the only TreasureHunt members; TreasurePlace at tags 52 to 55 is a
		/// separate group.
		/// </summary>
		private bool TreasureHuntStartTimeHasVal;
		public long _TreasureHuntStartTime;
		[global::ProtoBuf.ProtoMember(191, IsRequired = false)]
		public long TreasureHuntStartTime
		{
			get { return _TreasureHuntStartTime; }
			set { _TreasureHuntStartTime = value; TreasureHuntStartTimeHasVal = true; }
		}
		public bool TreasureHuntStartTimeSpecified { get { return TreasureHuntStartTimeHasVal; } }

		/// <summary>
		/// A 6-hour window is 216,000,000,000 ticks.
		/// </summary>
		private bool TreasureHuntEndTimeHasVal;
		public long _TreasureHuntEndTime;
		[global::ProtoBuf.ProtoMember(192, IsRequired = false)]
		public long TreasureHuntEndTime
		{
			get { return _TreasureHuntEndTime; }
			set { _TreasureHuntEndTime = value; TreasureHuntEndTimeHasVal = true; }
		}
		public bool TreasureHuntEndTimeSpecified { get { return TreasureHuntEndTimeHasVal; } }

		/// <summary>
		/// The QiYuanBaoGe start, end and int id use tags 193 to 195; its refresh type sits apart
		/// at tag 212.
		/// </summary>
		private bool QiYuanBaoGeStartTimeHasVal;
		public long _QiYuanBaoGeStartTime;
		[global::ProtoBuf.ProtoMember(193, IsRequired = false)]
		public long QiYuanBaoGeStartTime
		{
			get { return _QiYuanBaoGeStartTime; }
			set { _QiYuanBaoGeStartTime = value; QiYuanBaoGeStartTimeHasVal = true; }
		}
		public bool QiYuanBaoGeStartTimeSpecified { get { return QiYuanBaoGeStartTimeHasVal; } }

		/// <summary>
		/// Unsent, this end reads 0 and QiYuanBaoGeEndTimeSpecified stays false.
		/// </summary>
		private bool QiYuanBaoGeEndTimeHasVal;
		public long _QiYuanBaoGeEndTime;
		[global::ProtoBuf.ProtoMember(194, IsRequired = false)]
		public long QiYuanBaoGeEndTime
		{
			get { return _QiYuanBaoGeEndTime; }
			set { _QiYuanBaoGeEndTime = value; QiYuanBaoGeEndTimeHasVal = true; }
		}
		public bool QiYuanBaoGeEndTimeSpecified { get { return QiYuanBaoGeEndTimeHasVal; } }

		/// <summary>
		/// The name drops BaoGe, but tag order places this id right after the QiYuanBaoGe times.
		/// </summary>
		private bool QiYuanActivityBaseIdHasVal;
		public int _QiYuanActivityBaseId;
		[global::ProtoBuf.ProtoMember(195, IsRequired = false)]
		public int QiYuanActivityBaseId
		{
			get { return _QiYuanActivityBaseId; }
			set { _QiYuanActivityBaseId = value; QiYuanActivityBaseIdHasVal = true; }
		}
		public bool QiYuanActivityBaseIdSpecified { get { return QiYuanActivityBaseIdHasVal; } }

		/// <summary>
		/// JuBaoPen, MiJuanShop, MiBaoShop and XinWuExchange each hold a start, an end and an int
		/// id in that order, at tags 196 to 207.
		/// </summary>
		private bool JuBaoPenStartTimeHasVal;
		public long _JuBaoPenStartTime;
		[global::ProtoBuf.ProtoMember(196, IsRequired = false)]
		public long JuBaoPenStartTime
		{
			get { return _JuBaoPenStartTime; }
			set { _JuBaoPenStartTime = value; JuBaoPenStartTimeHasVal = true; }
		}
		public bool JuBaoPenStartTimeSpecified { get { return JuBaoPenStartTimeHasVal; } }

		/// <summary>
		/// A four-day window spans 3,456,000,000,000 ticks.
		/// </summary>
		private bool JuBaoPenEndTimeHasVal;
		public long _JuBaoPenEndTime;
		[global::ProtoBuf.ProtoMember(197, IsRequired = false)]
		public long JuBaoPenEndTime
		{
			get { return _JuBaoPenEndTime; }
			set { _JuBaoPenEndTime = value; JuBaoPenEndTimeHasVal = true; }
		}
		public bool JuBaoPenEndTimeSpecified { get { return JuBaoPenEndTimeHasVal; } }

		/// <summary>
		/// JuBaoFuDai, at tag 224, is a separate nested-message member.
		/// </summary>
		private bool JuBaoPenActivityBaseIdHasVal;
		public int _JuBaoPenActivityBaseId;
		[global::ProtoBuf.ProtoMember(198, IsRequired = false)]
		public int JuBaoPenActivityBaseId
		{
			get { return _JuBaoPenActivityBaseId; }
			set { _JuBaoPenActivityBaseId = value; JuBaoPenActivityBaseIdHasVal = true; }
		}
		public bool JuBaoPenActivityBaseIdSpecified { get { return JuBaoPenActivityBaseIdHasVal; } }

		/// <summary>
		/// The next two tags, 200 and 201, complete the MiJuanShop triple.
		/// </summary>
		private bool MiJuanShopStartTimeHasVal;
		public long _MiJuanShopStartTime;
		[global::ProtoBuf.ProtoMember(199, IsRequired = false)]
		public long MiJuanShopStartTime
		{
			get { return _MiJuanShopStartTime; }
			set { _MiJuanShopStartTime = value; MiJuanShopStartTimeHasVal = true; }
		}
		public bool MiJuanShopStartTimeSpecified { get { return MiJuanShopStartTimeHasVal; } }

		/// <summary>
		/// Like every end here, this one may arrive without its start.
		/// </summary>
		private bool MiJuanShopEndTimeHasVal;
		public long _MiJuanShopEndTime;
		[global::ProtoBuf.ProtoMember(200, IsRequired = false)]
		public long MiJuanShopEndTime
		{
			get { return _MiJuanShopEndTime; }
			set { _MiJuanShopEndTime = value; MiJuanShopEndTimeHasVal = true; }
		}
		public bool MiJuanShopEndTimeSpecified { get { return MiJuanShopEndTimeHasVal; } }

		/// <summary>
		/// The setter enforces no range on this value.
		/// </summary>
		private bool MiJuanShopActivityBaseIdHasVal;
		public int _MiJuanShopActivityBaseId;
		[global::ProtoBuf.ProtoMember(201, IsRequired = false)]
		public int MiJuanShopActivityBaseId
		{
			get { return _MiJuanShopActivityBaseId; }
			set { _MiJuanShopActivityBaseId = value; MiJuanShopActivityBaseIdHasVal = true; }
		}
		public bool MiJuanShopActivityBaseIdSpecified { get { return MiJuanShopActivityBaseIdHasVal; } }

		/// <summary>
		/// The MiBaoShop triple at tags 202 to 204 is laid out like MiJuanShop, and the two shops
		/// share no member.
		/// </summary>
		private bool MiBaoShopStartTimeHasVal;
		public long _MiBaoShopStartTime;
		[global::ProtoBuf.ProtoMember(202, IsRequired = false)]
		public long MiBaoShopStartTime
		{
			get { return _MiBaoShopStartTime; }
			set { _MiBaoShopStartTime = value; MiBaoShopStartTimeHasVal = true; }
		}
		public bool MiBaoShopStartTimeSpecified { get { return MiBaoShopStartTimeHasVal; } }

		/// <summary>
		/// end - start divided by TimeSpan.TicksPerMinute (600,000,000) gives minutes, so
		/// 36,000,000,000 ticks is 60.
		/// </summary>
		private bool MiBaoShopEndTimeHasVal;
		public long _MiBaoShopEndTime;
		[global::ProtoBuf.ProtoMember(203, IsRequired = false)]
		public long MiBaoShopEndTime
		{
			get { return _MiBaoShopEndTime; }
			set { _MiBaoShopEndTime = value; MiBaoShopEndTimeHasVal = true; }
		}
		public bool MiBaoShopEndTimeSpecified { get { return MiBaoShopEndTimeHasVal; } }

		/// <summary>
		/// Sending 0 and not sending both read 0 on the receiving side.
		/// </summary>
		private bool MiBaoShopActivityBaseIdHasVal;
		public int _MiBaoShopActivityBaseId;
		[global::ProtoBuf.ProtoMember(204, IsRequired = false)]
		public int MiBaoShopActivityBaseId
		{
			get { return _MiBaoShopActivityBaseId; }
			set { _MiBaoShopActivityBaseId = value; MiBaoShopActivityBaseIdHasVal = true; }
		}
		public bool MiBaoShopActivityBaseIdSpecified { get { return MiBaoShopActivityBaseIdHasVal; } }

		/// <summary>
		/// The XinWuExchange triple at tags 205 to 207 is the last of the four start, end, id
		/// triples in this stretch.
		/// </summary>
		private bool XinWuExchangeStartTimeHasVal;
		public long _XinWuExchangeStartTime;
		[global::ProtoBuf.ProtoMember(205, IsRequired = false)]
		public long XinWuExchangeStartTime
		{
			get { return _XinWuExchangeStartTime; }
			set { _XinWuExchangeStartTime = value; XinWuExchangeStartTimeHasVal = true; }
		}
		public bool XinWuExchangeStartTimeSpecified { get { return XinWuExchangeStartTimeHasVal; } }

		/// <summary>
		/// The key for tag 206 is 1648, written 0xF0 0x0C.
		/// </summary>
		private bool XinWuExchangeEndTimeHasVal;
		public long _XinWuExchangeEndTime;
		[global::ProtoBuf.ProtoMember(206, IsRequired = false)]
		public long XinWuExchangeEndTime
		{
			get { return _XinWuExchangeEndTime; }
			set { _XinWuExchangeEndTime = value; XinWuExchangeEndTimeHasVal = true; }
		}
		public bool XinWuExchangeEndTimeSpecified { get { return XinWuExchangeEndTimeHasVal; } }

		/// <summary>
		/// Each triple's id is an int, unlike the long ids of shop sets 2 and 3.
		/// </summary>
		private bool XinWuExchangeActivityBaseIdHasVal;
		public int _XinWuExchangeActivityBaseId;
		[global::ProtoBuf.ProtoMember(207, IsRequired = false)]
		public int XinWuExchangeActivityBaseId
		{
			get { return _XinWuExchangeActivityBaseId; }
			set { _XinWuExchangeActivityBaseId = value; XinWuExchangeActivityBaseIdHasVal = true; }
		}
		public bool XinWuExchangeActivityBaseIdSpecified { get { return XinWuExchangeActivityBaseIdHasVal; } }

		/// <summary>
		/// BlackCard has two windows with no id member: ticket at tags 208 and 209, and bonus at
		/// 210 and 211.
		/// </summary>
		private bool BlackCardTicketStartTimeHasVal;
		public long _BlackCardTicketStartTime;
		[global::ProtoBuf.ProtoMember(208, IsRequired = false)]
		public long BlackCardTicketStartTime
		{
			get { return _BlackCardTicketStartTime; }
			set { _BlackCardTicketStartTime = value; BlackCardTicketStartTimeHasVal = true; }
		}
		public bool BlackCardTicketStartTimeSpecified { get { return BlackCardTicketStartTimeHasVal; } }

		/// <summary>
		/// This end is independent of the bonus pair, so either window can be sent alone.
		/// </summary>
		private bool BlackCardTicketEndTimeHasVal;
		public long _BlackCardTicketEndTime;
		[global::ProtoBuf.ProtoMember(209, IsRequired = false)]
		public long BlackCardTicketEndTime
		{
			get { return _BlackCardTicketEndTime; }
			set { _BlackCardTicketEndTime = value; BlackCardTicketEndTimeHasVal = true; }
		}
		public bool BlackCardTicketEndTimeSpecified { get { return BlackCardTicketEndTimeHasVal; } }

		/// <summary>
		/// The two BlackCard pairs share no state despite their common prefix.
		/// </summary>
		private bool BlackCardBonusStartTimeHasVal;
		public long _BlackCardBonusStartTime;
		[global::ProtoBuf.ProtoMember(210, IsRequired = false)]
		public long BlackCardBonusStartTime
		{
			get { return _BlackCardBonusStartTime; }
			set { _BlackCardBonusStartTime = value; BlackCardBonusStartTimeHasVal = true; }
		}
		public bool BlackCardBonusStartTimeSpecified { get { return BlackCardBonusStartTimeHasVal; } }

		/// <summary>
		/// This is the last plain start and end pair before the lists at tags 213 to 216.
		/// </summary>
		private bool BlackCardBonusEndTimeHasVal;
		public long _BlackCardBonusEndTime;
		[global::ProtoBuf.ProtoMember(211, IsRequired = false)]
		public long BlackCardBonusEndTime
		{
			get { return _BlackCardBonusEndTime; }
			set { _BlackCardBonusEndTime = value; BlackCardBonusEndTimeHasVal = true; }
		}
		public bool BlackCardBonusEndTimeSpecified { get { return BlackCardBonusEndTimeHasVal; } }

		/// <summary>
		/// This int sits after the BlackCard pairs, apart from the QiYuanBaoGe triple at tags 193
		/// to 195.
		/// </summary>
		private bool QiYuanBaoGeRefreshTypeHasVal;
		public int _QiYuanBaoGeRefreshType;
		[global::ProtoBuf.ProtoMember(212, IsRequired = false)]
		public int QiYuanBaoGeRefreshType
		{
			get { return _QiYuanBaoGeRefreshType; }
			set { _QiYuanBaoGeRefreshType = value; QiYuanBaoGeRefreshTypeHasVal = true; }
		}
		public bool QiYuanBaoGeRefreshTypeSpecified { get { return QiYuanBaoGeRefreshTypeHasVal; } }

		/// <summary>
		/// A repeated field: each SMDActivityTrigger in the list goes out as its own
		/// length-prefixed tag-213 entry, and parsing appends each entry to the list the field
		/// already holds. The list starts empty and has no Specified flag, so an empty list writes
		/// nothing and a freshly parsed message holds exactly the entries sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(213, TypeName = "Shark.SMDActivityTrigger")]
		public List<SMDActivityTrigger> DirectPurchaseActivities = new List<SMDActivityTrigger>();

		/// <summary>
		/// Like the other lists, this one is created with the instance, so code can add to it
		/// without a null check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(214, TypeName = "Shark.SMDActivityTrigger")]
		public List<SMDActivityTrigger> DirectBuyActivitys = new List<SMDActivityTrigger>();

		/// <summary>
		/// Parsing a second message into the same instance would add to the entries already here
		/// rather than replace them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(215, TypeName = "Shark.SMDActivityTrigger")]
		public List<SMDActivityTrigger> RechargeActivitys = new List<SMDActivityTrigger>();

		/// <summary>
		/// Three entries in this list become three tag-216 fields, each holding one
		/// SMDActivityTrigger.
		/// </summary>
		[global::ProtoBuf.ProtoMember(216, TypeName = "Shark.SMDActivityTrigger")]
		public List<SMDActivityTrigger> MergeRankActivitys = new List<SMDActivityTrigger>();

		/// <summary>
		/// BaiWan has two windows, each a start, an end and an int refresh type: tags 217 to 219
		/// and 220 to 222.
		/// </summary>
		private bool BaiWanActivityStartTimeHasVal;
		public long _BaiWanActivityStartTime;
		[global::ProtoBuf.ProtoMember(217, IsRequired = false)]
		public long BaiWanActivityStartTime
		{
			get { return _BaiWanActivityStartTime; }
			set { _BaiWanActivityStartTime = value; BaiWanActivityStartTimeHasVal = true; }
		}
		public bool BaiWanActivityStartTimeSpecified { get { return BaiWanActivityStartTimeHasVal; } }

		/// <summary>
		/// A 10-minute window is 6,000,000,000 ticks.
		/// </summary>
		private bool BaiWanActivityEndTimeHasVal;
		public long _BaiWanActivityEndTime;
		[global::ProtoBuf.ProtoMember(218, IsRequired = false)]
		public long BaiWanActivityEndTime
		{
			get { return _BaiWanActivityEndTime; }
			set { _BaiWanActivityEndTime = value; BaiWanActivityEndTimeHasVal = true; }
		}
		public bool BaiWanActivityEndTimeSpecified { get { return BaiWanActivityEndTimeHasVal; } }

		/// <summary>
		/// BaiWanJiJieRefreshType stands as named, and the class defines no values for it.
		/// </summary>
		private bool BaiWanJiJieRefreshTypeHasVal;
		public int _BaiWanJiJieRefreshType;
		[global::ProtoBuf.ProtoMember(219, IsRequired = false)]
		public int BaiWanJiJieRefreshType
		{
			get { return _BaiWanJiJieRefreshType; }
			set { _BaiWanJiJieRefreshType = value; BaiWanJiJieRefreshTypeHasVal = true; }
		}
		public bool BaiWanJiJieRefreshTypeSpecified { get { return BaiWanJiJieRefreshTypeHasVal; } }

		/// <summary>
		/// The second BaiWan window mirrors the first three tags lower, with 2 added to each name.
		/// </summary>
		private bool BaiWanActivityStartTime2HasVal;
		public long _BaiWanActivityStartTime2;
		[global::ProtoBuf.ProtoMember(220, IsRequired = false)]
		public long BaiWanActivityStartTime2
		{
			get { return _BaiWanActivityStartTime2; }
			set { _BaiWanActivityStartTime2 = value; BaiWanActivityStartTime2HasVal = true; }
		}
		public bool BaiWanActivityStartTime2Specified { get { return BaiWanActivityStartTime2HasVal; } }

		/// <summary>
		/// This end reads 0 when unsent and is independent of set 1's end at tag 218.
		/// </summary>
		private bool BaiWanActivityEndTime2HasVal;
		public long _BaiWanActivityEndTime2;
		[global::ProtoBuf.ProtoMember(221, IsRequired = false)]
		public long BaiWanActivityEndTime2
		{
			get { return _BaiWanActivityEndTime2; }
			set { _BaiWanActivityEndTime2 = value; BaiWanActivityEndTime2HasVal = true; }
		}
		public bool BaiWanActivityEndTime2Specified { get { return BaiWanActivityEndTime2HasVal; } }

		/// <summary>
		/// This is the last scalar before the nested SMDActivityTrigger members.
		/// </summary>
		private bool BaiWanJiJieRefreshType2HasVal;
		public int _BaiWanJiJieRefreshType2;
		[global::ProtoBuf.ProtoMember(222, IsRequired = false)]
		public int BaiWanJiJieRefreshType2
		{
			get { return _BaiWanJiJieRefreshType2; }
			set { _BaiWanJiJieRefreshType2 = value; BaiWanJiJieRefreshType2HasVal = true; }
		}
		public bool BaiWanJiJieRefreshType2Specified { get { return BaiWanJiJieRefreshType2HasVal; } }

		/// <summary>
		/// For a nested SMDActivityTrigger, Specified needs both the flag and a non-null object, so
		/// assigning null through the setter keeps tag 223 off the wire. Parsing tag 223 stores the
		/// object through the setter and raises the flag.
		/// </summary>
		private bool ChongJiGiftActivityHasVal;
		public SMDActivityTrigger _ChongJiGiftActivity;
		[global::ProtoBuf.ProtoMember(223, IsRequired = false)]
		public SMDActivityTrigger ChongJiGiftActivity
		{
			get { return _ChongJiGiftActivity; }
			set { _ChongJiGiftActivity = value; ChongJiGiftActivityHasVal = true; }
		}
		/// <summary>
		/// If the field is set directly to an object but the setter never ran, this stays false and
		/// the object is not sent.
		/// </summary>
		public bool ChongJiGiftActivitySpecified { get { return _ChongJiGiftActivity != null && ChongJiGiftActivityHasVal; } }

		/// <summary>
		/// JuBaoFuDai follows the same null-and-flag rule as ChongJiGiftActivity.
		/// </summary>
		private bool JuBaoFuDaiHasVal;
		public SMDActivityTrigger _JuBaoFuDai;
		[global::ProtoBuf.ProtoMember(224, IsRequired = false)]
		public SMDActivityTrigger JuBaoFuDai
		{
			get { return _JuBaoFuDai; }
			set { _JuBaoFuDai = value; JuBaoFuDaiHasVal = true; }
		}
		public bool JuBaoFuDaiSpecified { get { return _JuBaoFuDai != null && JuBaoFuDaiHasVal; } }

		/// <summary>
		/// This is a distinct member from JuBaoFuDai; if both held the same object, its content
		/// would be written twice, once under each tag.
		/// </summary>
		private bool JuBaoFuDaiLotteryHasVal;
		public SMDActivityTrigger _JuBaoFuDaiLottery;
		[global::ProtoBuf.ProtoMember(225, IsRequired = false)]
		public SMDActivityTrigger JuBaoFuDaiLottery
		{
			get { return _JuBaoFuDaiLottery; }
			set { _JuBaoFuDaiLottery = value; JuBaoFuDaiLotteryHasVal = true; }
		}
		public bool JuBaoFuDaiLotterySpecified { get { return _JuBaoFuDaiLottery != null && JuBaoFuDaiLotteryHasVal; } }

		/// <summary>
		/// ActivityPray is the last single nested member; the lists at tags 213 to 216 and 233 hold
		/// the other SMDActivityTrigger values.
		/// </summary>
		private bool ActivityPrayHasVal;
		public SMDActivityTrigger _ActivityPray;
		[global::ProtoBuf.ProtoMember(226, IsRequired = false)]
		public SMDActivityTrigger ActivityPray
		{
			get { return _ActivityPray; }
			set { _ActivityPray = value; ActivityPrayHasVal = true; }
		}
		public bool ActivityPraySpecified { get { return _ActivityPray != null && ActivityPrayHasVal; } }

		/// <summary>
		/// JianActivityBaseId comes first at tag 227, followed by the JianBaoGe start and end at
		/// 228 and 229.
		/// </summary>
		private bool JianActivityBaseIdHasVal;
		public int _JianActivityBaseId;
		[global::ProtoBuf.ProtoMember(227, IsRequired = false)]
		public int JianActivityBaseId
		{
			get { return _JianActivityBaseId; }
			set { _JianActivityBaseId = value; JianActivityBaseIdHasVal = true; }
		}
		public bool JianActivityBaseIdSpecified { get { return JianActivityBaseIdHasVal; } }

		/// <summary>
		/// The id before this start is named without BaoGe, but tag order puts the three together.
		/// </summary>
		private bool JianBaoGeStartTimeHasVal;
		public long _JianBaoGeStartTime;
		[global::ProtoBuf.ProtoMember(228, IsRequired = false)]
		public long JianBaoGeStartTime
		{
			get { return _JianBaoGeStartTime; }
			set { _JianBaoGeStartTime = value; JianBaoGeStartTimeHasVal = true; }
		}
		public bool JianBaoGeStartTimeSpecified { get { return JianBaoGeStartTimeHasVal; } }

		/// <summary>
		/// (end - start) / 10,000,000 gives seconds, so 36,000,000,000 ticks is 3,600.
		/// </summary>
		private bool JianBaoGeEndTimeHasVal;
		public long _JianBaoGeEndTime;
		[global::ProtoBuf.ProtoMember(229, IsRequired = false)]
		public long JianBaoGeEndTime
		{
			get { return _JianBaoGeEndTime; }
			set { _JianBaoGeEndTime = value; JianBaoGeEndTimeHasVal = true; }
		}
		public bool JianBaoGeEndTimeSpecified { get { return JianBaoGeEndTimeHasVal; } }

		/// <summary>
		/// NiuDanJi repeats the id-first order: an int id at tag 230, then the start and end at 231
		/// and 232.
		/// </summary>
		private bool NiuDanJiActivityBaseIdHasVal;
		public int _NiuDanJiActivityBaseId;
		[global::ProtoBuf.ProtoMember(230, IsRequired = false)]
		public int NiuDanJiActivityBaseId
		{
			get { return _NiuDanJiActivityBaseId; }
			set { _NiuDanJiActivityBaseId = value; NiuDanJiActivityBaseIdHasVal = true; }
		}
		public bool NiuDanJiActivityBaseIdSpecified { get { return NiuDanJiActivityBaseIdHasVal; } }

		/// <summary>
		/// An unsent start reads 0, while the id may still be present.
		/// </summary>
		private bool NiuDanJiStartTimeHasVal;
		public long _NiuDanJiStartTime;
		[global::ProtoBuf.ProtoMember(231, IsRequired = false)]
		public long NiuDanJiStartTime
		{
			get { return _NiuDanJiStartTime; }
			set { _NiuDanJiStartTime = value; NiuDanJiStartTimeHasVal = true; }
		}
		public bool NiuDanJiStartTimeSpecified { get { return NiuDanJiStartTimeHasVal; } }

		/// <summary>
		/// The key for tag 232 is 1856, written 0xC0 0x0E.
		/// </summary>
		private bool NiuDanJiEndTimeHasVal;
		public long _NiuDanJiEndTime;
		[global::ProtoBuf.ProtoMember(232, IsRequired = false)]
		public long NiuDanJiEndTime
		{
			get { return _NiuDanJiEndTime; }
			set { _NiuDanJiEndTime = value; NiuDanJiEndTimeHasVal = true; }
		}
		public bool NiuDanJiEndTimeSpecified { get { return NiuDanJiEndTimeHasVal; } }

		/// <summary>
		/// The fifth SMDActivityTrigger list; like the others, it starts empty and grows by one
		/// element for each tag-233 entry read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(233, TypeName = "Shark.SMDActivityTrigger")]
		public List<SMDActivityTrigger> ZaDanActivitys = new List<SMDActivityTrigger>();

		/// <summary>
		/// TianCiHongFuactType takes the last tag, 234, far from the TianCiHongFu members at 171 to
		/// 173. protobuf-net writes fields in tag order and a reader accepts them in any order, so
		/// the distance costs nothing.
		/// </summary>
		private bool TianCiHongFuactTypeHasVal;
		public int _TianCiHongFuactType;
		[global::ProtoBuf.ProtoMember(234, IsRequired = false)]
		public int TianCiHongFuactType
		{
			get { return _TianCiHongFuactType; }
			set { _TianCiHongFuactType = value; TianCiHongFuactTypeHasVal = true; }
		}
		/// <summary>
		/// A false result keeps tag 234 out of the output; a reader that finds no tag 234 sees 0.
		/// </summary>
		public bool TianCiHongFuactTypeSpecified { get { return TianCiHongFuactTypeHasVal; } }
	}
}
