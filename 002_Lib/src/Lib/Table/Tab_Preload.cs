/// <summary>A row of the Preload table.</summary>
public class Tab_Preload : TabRow
{
}
