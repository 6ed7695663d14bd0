/// <summary>A row of the GuideCollectBossTips table.</summary>
public class Tab_GuideCollectBossTips : TabRow
{
}
