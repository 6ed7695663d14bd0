/// <summary>A row of the ShieldingSymbol table.</summary>
public class Tab_ShieldingSymbol : TabRow
{
}
