/// <summary>A row of the CurrencyBase table.</summary>
public class Tab_CurrencyBase : TabRow
{
}
