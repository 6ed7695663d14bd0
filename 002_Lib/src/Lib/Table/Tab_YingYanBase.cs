/// <summary>A row of the YingYanBase table.</summary>
public class Tab_YingYanBase : TabRow
{
}
