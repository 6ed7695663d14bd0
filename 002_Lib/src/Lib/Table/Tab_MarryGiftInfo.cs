/// <summary>A row of the MarryGiftInfo table.</summary>
public class Tab_MarryGiftInfo : TabRow
{
}
