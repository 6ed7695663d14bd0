/// <summary>A row of the ActivityPray table.</summary>
public class Tab_ActivityPray : TabRow
{
}
