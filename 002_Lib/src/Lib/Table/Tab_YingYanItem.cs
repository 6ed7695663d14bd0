/// <summary>A row of the YingYanItem table.</summary>
public class Tab_YingYanItem : TabRow
{
}
