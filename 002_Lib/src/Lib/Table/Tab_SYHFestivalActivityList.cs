/// <summary>A row of the SYHFestivalActivityList table.</summary>
public class Tab_SYHFestivalActivityList : TabRow
{
}
