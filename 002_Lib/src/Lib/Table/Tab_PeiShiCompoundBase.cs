/// <summary>A row of the PeiShiCompoundBase table.</summary>
public class Tab_PeiShiCompoundBase : TabRow
{
}
