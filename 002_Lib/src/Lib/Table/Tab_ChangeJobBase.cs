/// <summary>A row of the ChangeJobBase table.</summary>
public class Tab_ChangeJobBase : TabRow
{
}
