/// <summary>A row of the ActivityObjectivesList table.</summary>
public class Tab_ActivityObjectivesList : TabRow
{
}
