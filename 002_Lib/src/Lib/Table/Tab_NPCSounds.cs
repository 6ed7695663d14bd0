/// <summary>A row of the NPCSounds table.</summary>
public class Tab_NPCSounds : TabRow
{
}
