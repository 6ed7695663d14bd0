/// <summary>A row of the LingBaoType table.</summary>
public class Tab_LingBaoType : TabRow
{
}
