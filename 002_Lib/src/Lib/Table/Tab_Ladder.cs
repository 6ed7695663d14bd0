/// <summary>A row of the Ladder table.</summary>
public class Tab_Ladder : TabRow
{
}
