/// <summary>A row of the OptionType table.</summary>
public class Tab_OptionType : TabRow
{
}
