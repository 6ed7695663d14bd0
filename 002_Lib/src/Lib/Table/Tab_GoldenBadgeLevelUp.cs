/// <summary>A row of the GoldenBadgeLevelUp table.</summary>
public class Tab_GoldenBadgeLevelUp : TabRow
{
}
