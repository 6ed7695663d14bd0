/// <summary>A row of the JiLingWuHunNingHun table.</summary>
public class Tab_JiLingWuHunNingHun : TabRow
{
}
