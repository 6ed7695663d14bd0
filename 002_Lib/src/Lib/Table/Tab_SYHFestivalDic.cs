/// <summary>A row of the SYHFestivalDic table.</summary>
public class Tab_SYHFestivalDic : TabRow
{
}
