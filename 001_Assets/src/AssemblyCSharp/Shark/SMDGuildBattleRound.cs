/*
 * Describes one round between two guilds as a protobuf-net contract, holding the long RedGuild and
 * BlueGuild, an int Win, and the optional Level, IsRedExit and IsBlueExit. Each setter stores its
 * value and raises a private flag that the Specified property returns. This lets a reader tell an
 * assigned zero or false from a field that was never set.
 */
using ProtoBuf;

namespace Shark
{
    [Message(1913)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDGuildBattleRound
    {
        public SMDGuildBattleRound()
        {
        }
		
		private bool RedGuildHasVal;
		public long _RedGuild;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long RedGuild
		{
			get { return _RedGuild; }
			set 
			{
				_RedGuild = value;
				RedGuildHasVal = true;
			}
		}
		public bool RedGuildSpecified { get { var val = RedGuild;
return RedGuildHasVal; } }
		
		private bool BlueGuildHasVal;
		public long _BlueGuild;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public long BlueGuild
		{
			get { return _BlueGuild; }
			set 
			{
				_BlueGuild = value;
				BlueGuildHasVal = true;
			}
		}
		public bool BlueGuildSpecified { get { var val = BlueGuild;
return BlueGuildHasVal; } }
		
		private bool WinHasVal;
		public int _Win;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Win
		{
			get { return _Win; }
			set 
			{
				_Win = value;
				WinHasVal = true;
			}
		}
		public bool WinSpecified { get { var val = Win;
return WinHasVal; } }
		
		private bool LevelHasVal;
		public int _Level;
		/// <summary>
		/// Tags 4 to 6 are not marked required, so when one is missing from the incoming data its
		/// setter never runs and LevelSpecified stays false; check that flag before trusting a
		/// Level of 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int Level
		{
			get { return _Level; }
			set 
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified { get { var val = Level;
return LevelHasVal; } }
		
		private bool IsRedExitHasVal;
		public bool _IsRedExit;
		/// <summary>
		/// The same rule applies here: IsRedExit reads false both when it was sent as false and
		/// when it was absent, and only IsRedExitSpecified separates the two cases.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public bool IsRedExit
		{
			get { return _IsRedExit; }
			set 
			{
				_IsRedExit = value;
				IsRedExitHasVal = true;
			}
		}
		public bool IsRedExitSpecified { get { var val = IsRedExit;
return IsRedExitHasVal; } }
		
		private bool IsBlueExitHasVal;
		public bool _IsBlueExit;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public bool IsBlueExit
		{
			get { return _IsBlueExit; }
			set 
			{
				_IsBlueExit = value;
				IsBlueExitHasVal = true;
			}
		}
		public bool IsBlueExitSpecified { get { var val = IsBlueExit;
return IsBlueExitHasVal; } }
    }
}
