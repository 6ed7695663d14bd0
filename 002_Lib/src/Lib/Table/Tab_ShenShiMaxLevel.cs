/// <summary>A row of the ShenShiMaxLevel table.</summary>
public class Tab_ShenShiMaxLevel : TabRow
{
}
