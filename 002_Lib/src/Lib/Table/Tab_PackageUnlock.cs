/// <summary>A row of the PackageUnlock table.</summary>
public class Tab_PackageUnlock : TabRow
{
}
