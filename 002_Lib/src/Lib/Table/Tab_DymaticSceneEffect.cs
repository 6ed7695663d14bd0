/// <summary>A row of the DymaticSceneEffect table.</summary>
public class Tab_DymaticSceneEffect : TabRow
{
}
