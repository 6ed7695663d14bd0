/// <summary>A row of the SYHXianYuQmlh table.</summary>
public class Tab_SYHXianYuQmlh : TabRow
{
}
