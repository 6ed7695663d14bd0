/// <summary>A row of the CharModel table.</summary>
public class Tab_CharModel : TabRow
{
}
