/// <summary>A row of the MergeTouZiType table.</summary>
public class Tab_MergeTouZiType : TabRow
{
}
