/// <summary>A row of the ProgressBase table.</summary>
public class Tab_ProgressBase : TabRow
{
}
