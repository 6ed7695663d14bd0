/// <summary>A row of the JuBaoPenTreasure table.</summary>
public class Tab_JuBaoPenTreasure : TabRow
{
}
