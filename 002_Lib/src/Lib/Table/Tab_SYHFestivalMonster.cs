/// <summary>A row of the SYHFestivalMonster table.</summary>
public class Tab_SYHFestivalMonster : TabRow
{
}
