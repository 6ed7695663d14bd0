/// <summary>A row of the JiLingQiLingBase table.</summary>
public class Tab_JiLingQiLingBase : TabRow
{
}
