/// <summary>A row of the JiLingDecompose table.</summary>
public class Tab_JiLingDecompose : TabRow
{
}
