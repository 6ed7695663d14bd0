/// <summary>A row of the DorveraKunDuoBaoGetIntegral table.</summary>
public class Tab_DorveraKunDuoBaoGetIntegral : TabRow
{
}
