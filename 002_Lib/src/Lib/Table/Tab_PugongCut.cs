/// <summary>A row of the PugongCut table.</summary>
public class Tab_PugongCut : TabRow
{
}
