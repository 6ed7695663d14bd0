/// <summary>A row of the PeiShiCompoundType table.</summary>
public class Tab_PeiShiCompoundType : TabRow
{
}
