/// <summary>A row of the DorveraKunDuoBaoBase table.</summary>
public class Tab_DorveraKunDuoBaoBase : TabRow
{
}
