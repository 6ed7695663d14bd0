/// <summary>A row of the ActivityBase table.</summary>
public class Tab_ActivityBase : TabRow
{
}
