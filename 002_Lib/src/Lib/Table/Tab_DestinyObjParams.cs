/// <summary>A row of the DestinyObjParams table.</summary>
public class Tab_DestinyObjParams : TabRow
{
}
