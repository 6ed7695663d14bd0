/// <summary>A row of the MergeRecharge table.</summary>
public class Tab_MergeRecharge : TabRow
{
}
