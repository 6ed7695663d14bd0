/// <summary>A row of the ItemCompoundBase table.</summary>
public class Tab_ItemCompoundBase : TabRow
{
}
