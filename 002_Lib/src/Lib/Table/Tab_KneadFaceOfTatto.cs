/// <summary>A row of the KneadFaceOfTatto table.</summary>
public class Tab_KneadFaceOfTatto : TabRow
{
}
