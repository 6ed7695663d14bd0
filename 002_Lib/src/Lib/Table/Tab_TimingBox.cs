/// <summary>A row of the TimingBox table.</summary>
public class Tab_TimingBox : TabRow
{
}
