/// <summary>A row of the MountBindPoint table.</summary>
public class Tab_MountBindPoint : TabRow
{
}
