/// <summary>A row of the ActivityShowLevel table.</summary>
public class Tab_ActivityShowLevel : TabRow
{
}
