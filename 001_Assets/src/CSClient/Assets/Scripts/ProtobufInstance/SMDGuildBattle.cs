/*
 * Guild battle snapshot: a list of SMDGuildBattleLeague entries, an int GuildBattleState and a
 * nested SMDGuildBattleChampion, as proto fields 1 to 3.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;
//SMDGuildBattleLeague


namespace Shark
{
	[Message(1910)]
	[ProtoContract]
		public class SMDGuildBattle 
	{
			

		[ProtoMember(1, TypeName="Shark.SMDGuildBattleLeague")]
		public List<SMDGuildBattleLeague> LeagueList = new List<SMDGuildBattleLeague>();
		
		private bool GuildBattleStateHasVal = false;
		/// <summary>
		/// Kept as a raw int. No states are named or checked here.
		/// </summary>
		public int _GuildBattleState = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int GuildBattleState
		{
			get {  return _GuildBattleState; }
			set { _GuildBattleState = value; GuildBattleStateHasVal=true;}
		}
							
		public bool GuildBattleStateSpecified
		{
			get { var __val = GuildBattleState; return GuildBattleStateHasVal; }
		}
		
		
		private bool ChampionHasVal = false;
		public SMDGuildBattleChampion _Champion = null;
		[ProtoMember(3, IsRequired = true)]
		public SMDGuildBattleChampion Champion
		{
			get {  return _Champion; }
			set { _Champion = value; ChampionHasVal=true;}
		}
							
		public bool ChampionSpecified
		{
			// Reports false while Champion is null, so a battle with no champion assigned reads as
			// unspecified.
			get { return Champion != null && ChampionHasVal; }
		}
		
	}

}
