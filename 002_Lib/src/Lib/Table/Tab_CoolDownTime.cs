/// <summary>A row of the CoolDownTime table.</summary>
public class Tab_CoolDownTime : TabRow
{
}
