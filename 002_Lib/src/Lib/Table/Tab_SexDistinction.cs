/// <summary>A row of the SexDistinction table.</summary>
public class Tab_SexDistinction : TabRow
{
}
