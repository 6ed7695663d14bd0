/// <summary>A row of the CameraEffect table.</summary>
public class Tab_CameraEffect : TabRow
{
}
