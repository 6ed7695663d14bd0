/// <summary>A row of the StrengthenBase table.</summary>
public class Tab_StrengthenBase : TabRow
{
}
