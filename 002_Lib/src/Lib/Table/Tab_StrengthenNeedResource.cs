/// <summary>A row of the StrengthenNeedResource table.</summary>
public class Tab_StrengthenNeedResource : TabRow
{
}
