/// <summary>A row of the ShenYuPointAddition table.</summary>
public class Tab_ShenYuPointAddition : TabRow
{
}
