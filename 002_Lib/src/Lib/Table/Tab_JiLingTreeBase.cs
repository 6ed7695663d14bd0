/// <summary>A row of the JiLingTreeBase table.</summary>
public class Tab_JiLingTreeBase : TabRow
{
}
