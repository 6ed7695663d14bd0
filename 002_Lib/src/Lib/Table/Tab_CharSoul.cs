/// <summary>A row of the CharSoul table.</summary>
public class Tab_CharSoul : TabRow
{
}
