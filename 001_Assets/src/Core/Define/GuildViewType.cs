/// <summary>
/// 帮会数据请求的查看方式：GuildManager.GetCurGuildDataMsg(guildId, stage) 的 stage（默认 0 即普通查看）。
/// </summary>
public static class GuildViewType
{
	public const int normal = 0;
}
