/// <summary>A row of the SoulPowerJieUp table.</summary>
public class Tab_SoulPowerJieUp : TabRow
{
}
