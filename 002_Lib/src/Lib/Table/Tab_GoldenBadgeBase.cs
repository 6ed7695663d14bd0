/// <summary>A row of the GoldenBadgeBase table.</summary>
public class Tab_GoldenBadgeBase : TabRow
{
}
