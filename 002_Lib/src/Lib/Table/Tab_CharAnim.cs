/// <summary>A row of the CharAnim table.</summary>
public class Tab_CharAnim : TabRow
{
}
