/// <summary>A row of the WorldBossLike table.</summary>
public class Tab_WorldBossLike : TabRow
{
}
