/// <summary>A row of the ActivityPoint table.</summary>
public class Tab_ActivityPoint : TabRow
{
}
