/// <summary>A row of the ItemCompoundTypeSetting table.</summary>
public class Tab_ItemCompoundTypeSetting : TabRow
{
}
