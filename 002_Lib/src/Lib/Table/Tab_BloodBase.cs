/// <summary>A row of the BloodBase table.</summary>
public class Tab_BloodBase : TabRow
{
}
