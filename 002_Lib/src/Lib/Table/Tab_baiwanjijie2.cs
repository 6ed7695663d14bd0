/// <summary>A row of the baiwanjijie2 table.</summary>
public class Tab_baiwanjijie2 : TabRow
{
}
