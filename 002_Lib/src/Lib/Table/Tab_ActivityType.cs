/// <summary>A row of the ActivityType table.</summary>
public class Tab_ActivityType : TabRow
{
}
