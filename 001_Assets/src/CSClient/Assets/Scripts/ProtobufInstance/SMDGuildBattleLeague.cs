/*
 * Groups a Level with a list of long guild guids as proto fields 1 and 2. SMDGuildBattle holds
 * these in LeagueList.
 */
using System.Collections.Generic;
using ProtoBuf;
using Shark;
//SMDGuildBattle


namespace Shark
{
	[Message(1911)]
	[ProtoContract]
		public class SMDGuildBattleLeague 
	{
			
		
		private bool LevelHasVal = false;
		public int _Level = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int Level
		{
			get {  return _Level; }
			set { _Level = value; LevelHasVal=true;}
		}
							
		public bool LevelSpecified
		{
			get { var __val = Level; return LevelHasVal; }
		}
		

		/// <summary>
		/// Despite the singular name this is a list, and it is empty on a new instance.
		/// </summary>
		[ProtoMember(2, TypeName="Shark.long")]
		public List<long> GuildGuid = new List<long>();
		
	}

}
