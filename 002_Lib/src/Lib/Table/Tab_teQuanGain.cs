/// <summary>A row of the teQuanGain table.</summary>
public class Tab_teQuanGain : TabRow
{
}
