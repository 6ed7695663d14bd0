/// <summary>A row of the LingGangBase table.</summary>
public class Tab_LingGangBase : TabRow
{
}
