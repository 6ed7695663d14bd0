/// <summary>A row of the OldGodItemBase table.</summary>
public class Tab_OldGodItemBase : TabRow
{
}
