/// <summary>A row of the GuideCollectBase table.</summary>
public class Tab_GuideCollectBase : TabRow
{
}
