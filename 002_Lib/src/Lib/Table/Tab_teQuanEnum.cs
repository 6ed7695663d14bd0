/// <summary>A row of the teQuanEnum table.</summary>
public class Tab_teQuanEnum : TabRow
{
}
