/// <summary>A row of the MaiDianPart table.</summary>
public class Tab_MaiDianPart : TabRow
{
}
