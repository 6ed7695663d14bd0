/// <summary>A row of the CreatePlayer table.</summary>
public class Tab_CreatePlayer : TabRow
{
}
