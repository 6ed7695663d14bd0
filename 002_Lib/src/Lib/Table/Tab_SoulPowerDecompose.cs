/// <summary>A row of the SoulPowerDecompose table.</summary>
public class Tab_SoulPowerDecompose : TabRow
{
}
