/// <summary>A row of the NPCPaoPao table.</summary>
public class Tab_NPCPaoPao : TabRow
{
}
