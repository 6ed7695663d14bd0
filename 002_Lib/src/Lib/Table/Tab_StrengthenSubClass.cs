/// <summary>A row of the StrengthenSubClass table.</summary>
public class Tab_StrengthenSubClass : TabRow
{
}
