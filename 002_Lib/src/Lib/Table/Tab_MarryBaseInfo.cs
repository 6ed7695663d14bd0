/// <summary>A row of the MarryBaseInfo table.</summary>
public class Tab_MarryBaseInfo : TabRow
{
}
