/// <summary>A row of the StarSoulPaoPao table.</summary>
public class Tab_StarSoulPaoPao : TabRow
{
}
