/// <summary>A row of the DestinyCultureLevelUp table.</summary>
public class Tab_DestinyCultureLevelUp : TabRow
{
}
