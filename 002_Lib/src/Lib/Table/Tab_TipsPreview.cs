/// <summary>A row of the TipsPreview table.</summary>
public class Tab_TipsPreview : TabRow
{
}
