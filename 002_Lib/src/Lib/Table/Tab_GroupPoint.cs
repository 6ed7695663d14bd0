/// <summary>A row of the GroupPoint table.</summary>
public class Tab_GroupPoint : TabRow
{
}
