/// <summary>A row of the ChangeJob6ItemBase table.</summary>
public class Tab_ChangeJob6ItemBase : TabRow
{
}
