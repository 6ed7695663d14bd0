/// <summary>A row of the WitCompete table.</summary>
public class Tab_WitCompete : TabRow
{
}
