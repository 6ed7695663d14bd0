/// <summary>A row of the ArtifactBase table.</summary>
public class Tab_ArtifactBase : TabRow
{
}
