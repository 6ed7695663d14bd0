/// <summary>A row of the QQDaWanKaPrivilege table.</summary>
public class Tab_QQDaWanKaPrivilege : TabRow
{
}
