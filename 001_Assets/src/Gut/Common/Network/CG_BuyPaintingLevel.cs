/*
 * Message body with a single optional int Level. It counts as present only once the Level setter
 * has run, including when it is set to zero.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1495)]
	[ProtoContract]
	public class CG_BuyPaintingLevel
	{
		private bool LevelHasVal = false;
		public int _Level;
		[ProtoMember(1, IsRequired = false)]
		public int Level
		{
			get { return _Level; }
			set { _Level = value;LevelHasVal = true; }
		}
		public bool LevelSpecified { get { int __dummy = this.Level;return LevelHasVal; } }
	}
}
