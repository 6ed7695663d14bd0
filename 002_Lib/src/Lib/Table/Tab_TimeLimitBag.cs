/// <summary>A row of the TimeLimitBag table.</summary>
public class Tab_TimeLimitBag : TabRow
{
}
