/// <summary>A row of the SYHJuBaoPen table.</summary>
public class Tab_SYHJuBaoPen : TabRow
{
}
