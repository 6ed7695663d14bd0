/// <summary>A row of the ShenWangZhanJiaPaintingMiss table.</summary>
public class Tab_ShenWangZhanJiaPaintingMiss : TabRow
{
}
