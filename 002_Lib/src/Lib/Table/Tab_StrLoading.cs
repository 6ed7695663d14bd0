/// <summary>A row of the StrLoading table.</summary>
public class Tab_StrLoading : TabRow
{
}
