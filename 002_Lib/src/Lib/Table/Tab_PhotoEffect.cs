/// <summary>A row of the PhotoEffect table.</summary>
public class Tab_PhotoEffect : TabRow
{
}
