/// <summary>A row of the CharXingHun table.</summary>
public class Tab_CharXingHun : TabRow
{
}
