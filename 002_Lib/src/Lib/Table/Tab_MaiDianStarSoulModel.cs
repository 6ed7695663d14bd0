/// <summary>A row of the MaiDianStarSoulModel table.</summary>
public class Tab_MaiDianStarSoulModel : TabRow
{
}
