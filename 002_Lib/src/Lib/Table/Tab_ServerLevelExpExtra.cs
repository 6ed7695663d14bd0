/// <summary>A row of the ServerLevelExpExtra table.</summary>
public class Tab_ServerLevelExpExtra : TabRow
{
}
