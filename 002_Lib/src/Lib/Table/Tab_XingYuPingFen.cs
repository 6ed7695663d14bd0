/// <summary>A row of the XingYuPingFen table.</summary>
public class Tab_XingYuPingFen : TabRow
{
}
