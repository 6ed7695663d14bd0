/// <summary>A row of the JiLingJingJie table.</summary>
public class Tab_JiLingJingJie : TabRow
{
}
