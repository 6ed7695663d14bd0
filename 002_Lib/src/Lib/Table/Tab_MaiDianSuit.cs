/// <summary>A row of the MaiDianSuit table.</summary>
public class Tab_MaiDianSuit : TabRow
{
}
