/// <summary>A row of the KneadFaceOfLip table.</summary>
public class Tab_KneadFaceOfLip : TabRow
{
}
