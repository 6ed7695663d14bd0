/// <summary>A row of the MarrySceneInfo table.</summary>
public class Tab_MarrySceneInfo : TabRow
{
}
