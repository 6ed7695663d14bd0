/// <summary>A row of the ActivityDaZhiGouShow table.</summary>
public class Tab_ActivityDaZhiGouShow : TabRow
{
}
