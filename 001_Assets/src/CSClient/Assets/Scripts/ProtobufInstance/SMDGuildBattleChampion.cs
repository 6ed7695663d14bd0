/*
 * Describes a champion guild: its GuildGuid, win count, server level, a list of item ids, the
 * leader's SMDKingAvatarData and an optional SMDQQGameData. The tag numbers are 1 and 9 to 13, so
 * 2 to 8 are unused. The declaration order does not follow the tags, because the tag, not the
 * position, identifies each field on the wire.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1912)]
	[ProtoContract]
		public class SMDGuildBattleChampion 
	{
			
		
		private bool GuildGuidHasVal = false;
		public long _GuildGuid = default(long);
		[ProtoMember(1, IsRequired = true)]
		public long GuildGuid
		{
			get {  return _GuildGuid; }
			set { _GuildGuid = value; GuildGuidHasVal=true;}
		}
							
		public bool GuildGuidSpecified
		{
			get { var __val = GuildGuid; return GuildGuidHasVal; }
		}
		

		/// <summary>
		/// Its tag is 11 even though it is declared second. The tag number, not this position, must
		/// stay stable for data already encoded.
		/// </summary>
		[ProtoMember(11, TypeName="Shark.int")]
		public List<int> ItemIdList = new List<int>();
		
		private bool WinCountHasVal = false;
		public int _WinCount = default(int);
		[ProtoMember(9, IsRequired = true)]
		public int WinCount
		{
			get {  return _WinCount; }
			set { _WinCount = value; WinCountHasVal=true;}
		}
							
		public bool WinCountSpecified
		{
			get { var __val = WinCount; return WinCountHasVal; }
		}
		
		
		private bool ServerLevelHasVal = false;
		public int _ServerLevel = default(int);
		[ProtoMember(10, IsRequired = true)]
		public int ServerLevel
		{
			get {  return _ServerLevel; }
			set { _ServerLevel = value; ServerLevelHasVal=true;}
		}
							
		public bool ServerLevelSpecified
		{
			get { var __val = ServerLevel; return ServerLevelHasVal; }
		}
		
		
		private bool LeaderAvatarDataHasVal = false;
		public SMDKingAvatarData _LeaderAvatarData = null;
		[ProtoMember(12, IsRequired = true)]
		public SMDKingAvatarData LeaderAvatarData
		{
			get {  return _LeaderAvatarData; }
			set { _LeaderAvatarData = value; LeaderAvatarDataHasVal=true;}
		}
							
		public bool LeaderAvatarDataSpecified
		{
			get { return LeaderAvatarData != null && LeaderAvatarDataHasVal; }
		}
		
		
		private bool QQDataHasVal = false;
		public SMDQQGameData _QQData = null;
		/// <summary>
		/// The only member in this type with IsRequired = false. Its Specified check still needs
		/// both a non-null value and an assignment.
		/// </summary>
		[ProtoMember(13, IsRequired = false)]
		public SMDQQGameData QQData
		{
			get {  return _QQData; }
			set { _QQData = value; QQDataHasVal=true;}
		}
							
		public bool QQDataSpecified
		{
			get { return QQData != null && QQDataHasVal; }
		}
		
	}

}
