/// <summary>A row of the AllActivity table.</summary>
public class Tab_AllActivity : TabRow
{
}
