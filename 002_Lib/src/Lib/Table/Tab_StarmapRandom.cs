/// <summary>A row of the StarmapRandom table.</summary>
public class Tab_StarmapRandom : TabRow
{
}
