/// <summary>A row of the NpcDialog table.</summary>
public class Tab_NpcDialog : TabRow
{
}
