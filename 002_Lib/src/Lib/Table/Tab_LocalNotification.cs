/// <summary>A row of the LocalNotification table.</summary>
public class Tab_LocalNotification : TabRow
{
}
