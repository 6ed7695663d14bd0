/// <summary>A row of the TeamPostion table.</summary>
public class Tab_TeamPostion : TabRow
{
}
