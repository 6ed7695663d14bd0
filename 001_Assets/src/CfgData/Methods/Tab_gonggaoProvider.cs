/// <summary>
/// Typed store of Tab_gonggao rows that adds no members of its own to DataInstance.
/// </summary>
public class Tab_gonggaoProvider : DataInstance<Tab_gonggao>
{
}
