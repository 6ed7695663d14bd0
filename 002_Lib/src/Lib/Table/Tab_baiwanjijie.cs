/// <summary>A row of the baiwanjijie table.</summary>
public class Tab_baiwanjijie : TabRow
{
}
