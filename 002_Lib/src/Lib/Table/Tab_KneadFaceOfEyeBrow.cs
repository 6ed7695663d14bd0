/// <summary>A row of the KneadFaceOfEyeBrow table.</summary>
public class Tab_KneadFaceOfEyeBrow : TabRow
{
}
