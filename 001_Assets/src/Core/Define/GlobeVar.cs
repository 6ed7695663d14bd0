namespace Games.GlobeDefine
{
	/// <summary>
	/// Globe values of the client: the colours of the UI as StrDictionary ids (ColorManager reads each id's text, a hex
	/// colour, and keeps it as an NGUI colour tag), and what a player name must not hold.
	/// The ids sit in the colour block 3700-3760 of the dictionary, beside the ones ColorManager names itself
	/// (3701-3713, 3719, 3720, 3722, 3733).
	/// </summary>
	public static class GlobeVar
	{
		// by item quality: 0 none, 1 white, 2 green, 3 blue, 4 purple, 5 orange, 6 red, 7 gold, 8 colourful
		public static readonly int[] ItemQualityColor = { 3700, 3701, 3702, 3703, 3704, 3705, 3706, 3707, 3708 };

		// the same qualities in chat links
		public static readonly int[] ChatItemQualityColor = { 3740, 3741, 3742, 3743, 3744, 3745, 3746, 3747, 3748 };

		// a price: 0 enough money, 1 not enough
		public static readonly int[] UINeedGoldColor = { 3714, 3715 };

		// an item count: 0 enough, 1 not enough
		public static readonly int[] UIItemNumColor = { 3716, 3718 };

		// chat links: 0 item, 1 position
		public static readonly int[] ChatURLColor = { 3721, 3723 };

		// general UI texts: 0 normal, 1 title, 2 highlight, 3 grey, 4 good, 5 bad
		public static readonly int[] UITextColor = { 3724, 3725, 3726, 3727, 3728, 3729 };

		// chat channels: 0 world, 1 team, 2 guild, 3 private, 4 system, 5 near, 6 camp
		public static readonly int[] ChannalColor = { 3750, 3751, 3752, 3753, 3754, 3755, 3756 };

		// chat player names: 0 others, 1 the main player, 2 GM
		public static readonly int[] ChatNameColor = { 3730, 3731, 3732 };

		// guild battle camps: 0 own, 1 enemy, 2 neutral
		public static readonly int[] GuildBattleCampColor = { 3734, 3735, 3736 };

		// characters that a player or guild name may not hold
		public static readonly string[] SpecialSymbol =
		{
			" ", "\t", "\n", "\r", "[", "]", "{", "}", "<", ">", "#", "%", "&", "\\", "/", "'", "\"", "|", "@", "^", "*", "~", "`",
		};

		// text that could break the chat or NGUI markup ([ff0000], [b], [url=...]) or the server's #{id} references
		public static readonly string DangerousPattern = @"\[[0-9a-fA-F]{6}\]|\[-\]|\[/?[bius]\]|\[/?url|#\{\d+\}";
	}
}
