/// <summary>A row of the ArtifactBaseLevelUp table.</summary>
public class Tab_ArtifactBaseLevelUp : TabRow
{
}
