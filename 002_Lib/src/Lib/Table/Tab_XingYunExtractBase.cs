/// <summary>A row of the XingYunExtractBase table.</summary>
public class Tab_XingYunExtractBase : TabRow
{
}
