/// <summary>A row of the CopySceneShop table.</summary>
public class Tab_CopySceneShop : TabRow
{
}
