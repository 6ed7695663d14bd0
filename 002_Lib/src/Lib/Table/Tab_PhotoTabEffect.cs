/// <summary>A row of the PhotoTabEffect table.</summary>
public class Tab_PhotoTabEffect : TabRow
{
}
