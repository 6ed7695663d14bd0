/// <summary>A row of the QQDaWanKa table.</summary>
public class Tab_QQDaWanKa : TabRow
{
}
