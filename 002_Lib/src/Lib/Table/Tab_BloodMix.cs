/// <summary>A row of the BloodMix table.</summary>
public class Tab_BloodMix : TabRow
{
}
