/// <summary>A row of the RevivePrice table.</summary>
public class Tab_RevivePrice : TabRow
{
}
