/// <summary>A row of the JuLingCSbase table.</summary>
public class Tab_JuLingCSbase : TabRow
{
}
