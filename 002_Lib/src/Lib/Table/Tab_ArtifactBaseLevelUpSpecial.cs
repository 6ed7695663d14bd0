/// <summary>A row of the ArtifactBaseLevelUpSpecial table.</summary>
public class Tab_ArtifactBaseLevelUpSpecial : TabRow
{
}
