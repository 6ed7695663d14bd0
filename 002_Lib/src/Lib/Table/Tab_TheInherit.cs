/// <summary>A row of the TheInherit table.</summary>
public class Tab_TheInherit : TabRow
{
}
