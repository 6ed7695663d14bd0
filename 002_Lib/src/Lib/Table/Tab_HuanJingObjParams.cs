/// <summary>A row of the HuanJingObjParams table.</summary>
public class Tab_HuanJingObjParams : TabRow
{
}
