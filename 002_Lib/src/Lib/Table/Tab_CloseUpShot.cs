/// <summary>A row of the CloseUpShot table.</summary>
public class Tab_CloseUpShot : TabRow
{
}
