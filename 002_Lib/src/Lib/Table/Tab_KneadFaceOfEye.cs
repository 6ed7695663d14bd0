/// <summary>A row of the KneadFaceOfEye table.</summary>
public class Tab_KneadFaceOfEye : TabRow
{
}
