/// <summary>A row of the CharAnimEffect table.</summary>
public class Tab_CharAnimEffect : TabRow
{
}
