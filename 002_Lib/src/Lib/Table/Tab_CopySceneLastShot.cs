/// <summary>A row of the CopySceneLastShot table.</summary>
public class Tab_CopySceneLastShot : TabRow
{
}
