/// <summary>A row of the AutoBindBase table.</summary>
public class Tab_AutoBindBase : TabRow
{
}
