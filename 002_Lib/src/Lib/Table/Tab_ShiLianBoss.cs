/// <summary>A row of the ShiLianBoss table.</summary>
public class Tab_ShiLianBoss : TabRow
{
}
