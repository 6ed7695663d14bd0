/// <summary>A row of the JiYiBase table.</summary>
public class Tab_JiYiBase : TabRow
{
}
