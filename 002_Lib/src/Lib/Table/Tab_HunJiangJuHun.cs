/// <summary>A row of the HunJiangJuHun table.</summary>
public class Tab_HunJiangJuHun : TabRow
{
}
