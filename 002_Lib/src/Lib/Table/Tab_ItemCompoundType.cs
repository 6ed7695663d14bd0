/// <summary>A row of the ItemCompoundType table.</summary>
public class Tab_ItemCompoundType : TabRow
{
}
