/// <summary>A row of the Animation table.</summary>
public class Tab_Animation : TabRow
{
}
