/// <summary>A row of the YueKa table.</summary>
public class Tab_YueKa : TabRow
{
}
