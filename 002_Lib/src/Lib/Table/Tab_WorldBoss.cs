/// <summary>A row of the WorldBoss table.</summary>
public class Tab_WorldBoss : TabRow
{
}
