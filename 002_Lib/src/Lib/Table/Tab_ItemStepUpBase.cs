/// <summary>A row of the ItemStepUpBase table.</summary>
public class Tab_ItemStepUpBase : TabRow
{
}
