using Shark;

/// <summary>
/// The lost battle realm (遺落戰境) tab of the god domain and world server panels: its world bosses (YiLuoBoss).
/// </summary>
public class YiLuoZhanJingUILogic : WorldBossClassPanel
{
	protected override WorldBossClass BossClass
	{
		get { return WorldBossClass.YiLuoBoss; }
	}
}
