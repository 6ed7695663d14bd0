/// <summary>A row of the MergeTouZi table.</summary>
public class Tab_MergeTouZi : TabRow
{
}
