using Shark;

/// <summary>
/// The primordial mine (太初古礦) tab of the god domain and world server panels: its world bosses (TaiChuGuKuang).
/// </summary>
public class TaiChuGuKuang : WorldBossClassPanel
{
	protected override WorldBossClass BossClass
	{
		get { return WorldBossClass.TaiChuGuKuang; }
	}
}
