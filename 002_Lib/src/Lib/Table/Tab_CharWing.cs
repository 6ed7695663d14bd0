/// <summary>A row of the CharWing table.</summary>
public class Tab_CharWing : TabRow
{
}
