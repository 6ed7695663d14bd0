/// <summary>A row of the ItemGiftBase table.</summary>
public class Tab_ItemGiftBase : TabRow
{
}
