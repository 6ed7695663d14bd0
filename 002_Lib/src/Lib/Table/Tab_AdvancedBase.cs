/// <summary>A row of the AdvancedBase table.</summary>
public class Tab_AdvancedBase : TabRow
{
}
