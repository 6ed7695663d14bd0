/// <summary>A row of the ActivityShowBase table.</summary>
public class Tab_ActivityShowBase : TabRow
{
}
