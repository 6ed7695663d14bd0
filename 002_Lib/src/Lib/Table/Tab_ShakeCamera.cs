/// <summary>A row of the ShakeCamera table.</summary>
public class Tab_ShakeCamera : TabRow
{
}
