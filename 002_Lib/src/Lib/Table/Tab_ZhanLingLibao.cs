/// <summary>A row of the ZhanLingLibao table.</summary>
public class Tab_ZhanLingLibao : TabRow
{
}
