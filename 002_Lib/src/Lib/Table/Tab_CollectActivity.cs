/// <summary>A row of the CollectActivity table.</summary>
public class Tab_CollectActivity : TabRow
{
}
