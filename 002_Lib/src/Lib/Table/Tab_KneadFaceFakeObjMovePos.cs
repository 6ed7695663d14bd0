/// <summary>A row of the KneadFaceFakeObjMovePos table.</summary>
public class Tab_KneadFaceFakeObjMovePos : TabRow
{
}
