/// <summary>A row of the AttributeLess table.</summary>
public class Tab_AttributeLess : TabRow
{
}
