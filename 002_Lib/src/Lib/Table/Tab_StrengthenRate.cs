/// <summary>A row of the StrengthenRate table.</summary>
public class Tab_StrengthenRate : TabRow
{
}
