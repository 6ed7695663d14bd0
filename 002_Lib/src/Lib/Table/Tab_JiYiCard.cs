/// <summary>A row of the JiYiCard table.</summary>
public class Tab_JiYiCard : TabRow
{
}
