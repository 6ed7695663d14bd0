/// <summary>A row of the ShengLingCopyScene table.</summary>
public class Tab_ShengLingCopyScene : TabRow
{
}
