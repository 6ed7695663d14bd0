/// <summary>A row of the KneadFaceOfPrefab table.</summary>
public class Tab_KneadFaceOfPrefab : TabRow
{
}
