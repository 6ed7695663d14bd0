/// <summary>A row of the ActivityPrayShow table.</summary>
public class Tab_ActivityPrayShow : TabRow
{
}
