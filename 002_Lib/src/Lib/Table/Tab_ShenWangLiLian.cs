/// <summary>A row of the ShenWangLiLian table.</summary>
public class Tab_ShenWangLiLian : TabRow
{
}
