/// <summary>A row of the JieSoulStone table.</summary>
public class Tab_JieSoulStone : TabRow
{
}
