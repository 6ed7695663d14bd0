/// <summary>A row of the TitleClass table.</summary>
public class Tab_TitleClass : TabRow
{
}
