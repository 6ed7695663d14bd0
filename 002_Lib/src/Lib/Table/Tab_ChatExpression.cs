/// <summary>A row of the ChatExpression table.</summary>
public class Tab_ChatExpression : TabRow
{
}
