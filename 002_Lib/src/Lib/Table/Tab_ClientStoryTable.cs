/// <summary>A row of the ClientStoryTable table.</summary>
public class Tab_ClientStoryTable : TabRow
{
}
