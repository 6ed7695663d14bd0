/// <summary>A row of the ChatWordExpression table.</summary>
public class Tab_ChatWordExpression : TabRow
{
}
