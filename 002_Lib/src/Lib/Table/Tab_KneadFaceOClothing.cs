/// <summary>A row of the KneadFaceOClothing table.</summary>
public class Tab_KneadFaceOClothing : TabRow
{
}
