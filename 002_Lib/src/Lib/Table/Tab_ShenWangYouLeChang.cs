/// <summary>A row of the ShenWangYouLeChang table.</summary>
public class Tab_ShenWangYouLeChang : TabRow
{
}
