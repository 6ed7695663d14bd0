/*
 * Message body, declared as class GC_AddGuild, with one optional GuildName string that is written
 * only when assigned and non-null.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1488)]
	[ProtoContract]
	public class GC_AddGuild
	{
		private bool GuildNameHasVal = false;
		public string _GuildName;
		[ProtoMember(1, IsRequired = false)]
		public string GuildName
		{
			get { return _GuildName; }
			set { _GuildName = value;GuildNameHasVal = true; }
		}
		public bool GuildNameSpecified { get { return GuildName != null && GuildNameHasVal;} }
	}
}
